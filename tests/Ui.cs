using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>Drives forms as a user would: pumps messages, answers modal dialogs and message boxes, reaches private handlers.</summary>
	public static class Ui
	{
		/// <summary>Every modal dialog seen, as "Type: text" (a message box's text is its message).</summary>
		public static readonly List<string> Dialogs = new List<string>();
		/// <summary>How the next dialogs are answered; OK by default.</summary>
		public static Func<Form, DialogResult> Answer = f => DialogResult.OK;
		static readonly HashSet<Form> Seen = new HashSet<Form>();

		static Ui()
		{
			new Thread(Watch) { IsBackground = true }.Start();
		}

		public static void Reset()
		{
			lock (Dialogs) {
				Dialogs.Clear();
			}
			Answer = f => DialogResult.OK;
			Clipboard.Clear();
		}

		public static string[] DialogsSeen()
		{
			lock (Dialogs) {
				return Dialogs.ToArray();
			}
		}

		static void Watch()
		{
			while (true) {
				Thread.Sleep(100);
				Form[] open;
				try {
					open = Application.OpenForms.Cast<Form>().ToArray();
				} catch (InvalidOperationException) {
					continue;
				}
				Form[] shown;
				lock (Seen) {
					shown = open.Where(f => f.Modal && f.IsHandleCreated && Seen.Add(f)).ToArray();
				}
				foreach (var form in shown) {
					var f = form;
					f.BeginInvoke(new Action(() => {
						var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						lock (Dialogs) {
							Dialogs.Add(f.GetType().Name + ": " + (text != null ? text.GetValue(f) : f.Text));
						}
						// A dialog shown again (one form reused, as Mono's folder dialog is) is answered again.
						EventHandler hidden = null;
						hidden = (sender, e) => {
							f.VisibleChanged -= hidden;
							lock (Seen) {
								Seen.Remove(f);
							}
						};
						f.VisibleChanged += hidden;
						f.DialogResult = Answer(f);
					}));
				}
			}
		}

		/// <summary>Processes messages until the condition holds; fails after the timeout.</summary>
		public static void Until(Func<bool> condition, string what, int timeoutMs = 15000)
		{
			Assert.True(Pump(condition, timeoutMs), "timed out waiting for " + what + "; dialogs: " + string.Join(" | ", DialogsSeen()));
		}

		/// <summary>Runs a real message loop, as the program's own (keys pass the controls' preprocessing, which
		/// DoEvents skips), until the condition holds; fails after the timeout.</summary>
		public static void Loop(Func<bool> condition, string what, int timeoutMs = 15000)
		{
			var context = new ApplicationContext();
			var end = DateTime.Now.AddMilliseconds(timeoutMs);
			var timer = new System.Windows.Forms.Timer { Interval = 20 };
			timer.Tick += (sender, e) => {
				if (condition() || DateTime.Now > end) {
					timer.Stop();
					context.ExitThread();
				}
			};
			timer.Start();
			Application.Run(context);
			Assert.True(condition(), "timed out waiting for " + what + "; dialogs: " + string.Join(" | ", DialogsSeen()));
		}

		/// <summary>Processes messages for a while, for what must not happen.</summary>
		public static void Settle(int ms = 1500)
		{
			Pump(() => false, ms);
		}

		static bool Pump(Func<bool> condition, int ms)
		{
			var end = DateTime.Now.AddMilliseconds(ms);
			while (!condition()) {
				if (DateTime.Now > end) {
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return true;
		}

		/// <summary>The first open form of the type, once there is one.</summary>
		public static T OpenForm<T>() where T : Form
		{
			T form = null;
			Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault()) != null, typeof(T).Name);
			return form;
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		/// <summary>Reads a property of an object whose type the tests can't name.</summary>
		public static object Get(object target, string name)
		{
			return target.GetType().GetProperty(name).GetValue(target);
		}

		public static void Set(object target, string name, object value)
		{
			target.GetType().GetProperty(name).SetValue(target, value);
		}

		/// <summary>Calls a private handler or method of the form, as its event would.</summary>
		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
				.Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
		}
	}
}
