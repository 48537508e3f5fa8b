// Stand-in for the screen reader's add-in host: the example start for add-ins.
// Usage: AddInHost ASSEMBLY.dll [startType] [args]
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ZDCloudAddInInterface;

namespace AddInHost
{
	public static class Program
	{
		/// <summary>Creates the add-in's main form as the host does: (AddInClass, startType, args).</summary>
		public static Form CreateForm(Assembly assembly, AddInClass addin, int startType, string args)
		{
			var type = assembly.GetTypes().First(t => typeof(Form).IsAssignableFrom(t)
				&& t.GetConstructor(new[] { typeof(AddInClass), typeof(int), typeof(string) }) != null);
			return (Form)Activator.CreateInstance(type, addin, startType, args);
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			var assembly = Assembly.LoadFrom(args[0]);
			int startType = args.Length > 1 ? int.Parse(args[1]) : 0;
			Application.Run(CreateForm(assembly, new AddInClass(), startType, args.Length > 2 ? args[2] : ""));
			// The real host keeps running after an add-in's window closes: the work the add-in left on pool threads
			// (a download it is asking for) is finished before the stand-in exits.
			int idle, ports, all;
			ThreadPool.GetMaxThreads(out all, out ports);
			do {
				Thread.Sleep(100);
				ThreadPool.GetAvailableThreads(out idle, out ports);
			} while (idle < all);
		}
	}
}
