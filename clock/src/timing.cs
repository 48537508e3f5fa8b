/*
 * Keeps scheduled tasks in a JSON file and runs them when due. Load reads the file, creating an
 * empty list if there is none, rolls overdue tasks forward or drops them, and saves. It then
 * starts a background thread that polls the shared items list and runs each task whose time string
 * matches now, raising OnTaskCompletedEvent with the task and its index. A task shows a reminder,
 * shuts down or suspends after a one-minute warning, or launches a program. Close aborts that
 * thread, so Load must have run first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.IO;
using Newtonsoft.Json;
using System.Threading;
using System.Diagnostics;

namespace clock
{
	/// <summary>
	/// type picks the action (0 remind, 1 shutdown, 2 suspend, 3 open program), repeat the period
	/// (0 once, 1 day, 2 week, 3 month, 4 year); notime marks a date-only task whose timestr holds
	/// just a short date.
	/// </summary>
	class TaskJson
	{
		public int type { get; set; }
		public string typestr { get; set; }
		public int repeat { get; set; }
        public string repeatstr { get; set; }
		public string name { get; set; }
		public RemindJson obj_remindsettings { get; set; }
		public OpenProgram obj_openprogramsettings { get; set; }
		public bool notime { get; set; }
		public string timestr { get; set; }
	}
	class RemindJson
	{
		public int type { get; set; }
		public string message { get; set; }
		public string musicpath { get; set; }
	}
	class OpenProgram
	{
		public string path { get; set; }
		public string param { get; set; }
	}
    
    static class TimingTask
    {
        public delegate void TaskCompletedEventHandler(TaskJson task,int num);
        public static event TaskCompletedEventHandler OnTaskCompletedEvent;
		  public static List<TaskJson> items {
            get { return _items; }
        }
        /// <summary>
        /// Set during the one-minute wait in Shutdown to skip that shutdown; cleared once used.
        /// </summary>
        public static bool isCancelShutdown { get; set; }
        public static void Load()
        {
			items.Clear();
			if(!System.IO.File.Exists(FilePath._taskJsonFilePath))
			{
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath._taskJsonFilePath));
				System.IO.File.WriteAllText(FilePath._taskJsonFilePath, "[]",System.Text.Encoding.Default);
			}
			
			string text=System.IO.File.ReadAllText(FilePath._taskJsonFilePath, System.Text.Encoding.Default);
			TaskJson[] tasks;
			try{
				// Bad JSON, or JSON null whose AddRange throws, ends Load here with an empty list,
				// no save and no polling thread.
				tasks=Newtonsoft.Json.JsonConvert.DeserializeObject<TaskJson[]>(text);
				items.AddRange(tasks);
			}catch{
                return;
            }

			int count=items.Count;
			// Walks from the end so removing a once-only task does not shift the indexes still to
			// visit.
			for (int i = 0; i < count; i++) {
				TaskJson item = items[count-i-1];
				DateTime dt=Convert.ToDateTime(item.timestr);
				// A timed task is overdue once now passes it, a date-only task only from the next
				// day; a daily task three days late is advanced until it lies ahead, while a
				// once-only one is removed and the loop left.
				while (item.notime == false && System.DateTime.Now > dt || item.notime == true && System.DateTime.Now.Date > dt.Date) {
					ProcessingExpiredTasks(count-i-1);
					if (item.repeat==0)
						break;
					dt=Convert.ToDateTime(items[count-i-1].timestr);
				}
			}
			Save();
			_thread=new Thread(Thread_Function);
			_thread.IsBackground=true;
			_thread.Start();
        }
        static void Thread_Function()
        {
			
            while (true)
            {
            	// Polls every 10 s, every 1 s from second 49 and every 250 ms from second 58, so
            	// checks crowd around the turn of the minute.
            	int sleepTime=10000;
            	DateTime now=System.DateTime.Now;
            	if(now.Second>=58)
            	{
            		sleepTime=250;
            	}
            	else if(System.DateTime.Now.Second>=49)
            	{
            		sleepTime=1000;
            	}
				int count=items.Count;
				for (int i = 0; i < count; i++) {
					if(RunTask(items[count-i-1])){
						if(OnTaskCompletedEvent!=null)
							OnTaskCompletedEvent(items[count-i-1],count-i-1);
					}
				}
            	Thread.Sleep(sleepTime);
			}
        }
       	/// <summary>
       	/// Advances a task by its period and stores the new time back in timestr, or deletes it if
       	/// it never repeats; AddMonths keeps month ends valid, so Jan 31 becomes Feb 28 or 29.
       	/// </summary>
       	public static void ProcessingExpiredTasks(int index)
        {
			DateTime time=Convert.ToDateTime(items[index].timestr);
			switch(items[index].repeat){
				case 0:
					items.Remove(items[index]);
					return;
				case 1:
					time=time.AddDays(1);
					break;
				case 2:
					time=time.AddDays(7);
					break;
				case 3:
					time=time.AddMonths(1);
					break;
				case 4:
					time=time.AddYears(1);
					break;
			}
            if(items[index].notime){
            	// Date-only tasks keep the short date form, matching the comparison in RunTask.
            	items[index].timestr=time.ToShortDateString();
            }
            else{
            	items[index].timestr=time.ToString();
            }
		}
		static bool RunTask(TaskJson task)
		{
			bool isDue=false;
			if(task.notime==false){
            	DateTime now=System.DateTime.Now;
            	// Due only when the current time string, to the second in the current culture's
            	// format, equals timestr.
            	if(now.ToString()==task.timestr)
            		isDue=true;
			}
			if(task.notime==true && System.DateTime.Now.ToShortDateString()==task.timestr)
				isDue=true;
			if(isDue)
			{
				switch(task.type){
					case 0:
						Task_Remind(task.obj_remindsettings);
						break;
					case 1:
						new Thread(Shutdown){IsBackground=true}.Start(0);
						break;
					case 2:
						Thread sleep=new Thread(Shutdown);
						// Unlike the shutdown thread this one is foreground, so it keeps the
						// process alive through its wait.
						sleep.Start(1);
						break;
					case 3:
						try{
							Process.Start(task.obj_openprogramsettings.path,task.obj_openprogramsettings.param);
						}
						catch (System.ComponentModel.Win32Exception ex)
						{
							MainWindow.Addinclass.SpeakInsert(ex.Message,false);
						}
						break;
				}
				return true;
				
			}
			return false;
		}
		/// <summary>
		/// Plays the warning asynchronously, waits one minute, then, unless cancelled, runs type 0
		/// as a forced immediate shutdown or type 1 as a suspend.
		/// </summary>
		static void Shutdown(object type)
		{
			Player.PlayFile(true,FilePath._shutdownSoundPath);
			Thread.Sleep(60000);
			if(isCancelShutdown)
			{
				isCancelShutdown=false;
				return;
			}
			switch((int)type){
				case 0:
					System.Diagnostics.Process.Start("shutdown","/s /t 0 /f");
					break;
				case 1:
					System.Diagnostics.Process.Start("rundll32.exe", "powrProf.dll,SetSuspendState");
					break;
			}
		}
		static void Task_Remind(RemindJson task)
		{
			switch(task.type){
				case 0:
				case 3:
				case 4:
					// Each window runs its own message loop on its own background thread.
					new Thread(() => Application.Run(new RemindWindow(task.type,task.message,task.musicpath))){IsBackground=true}.Start();
					break;
				case 1:
					MainWindow.Addinclass.SpeakInsert(task.message,false);
					break;
				case 2:
					string musicPath=task.musicpath=="默认"?FilePath._musicFilePath:task.musicpath;
					Player.PlayFile(musicPath);
					break;
			}
		}
		public static void Save()
        {
			Newtonsoft.Json.JsonSerializerSettings setting=new  Newtonsoft.Json.JsonSerializerSettings();
			// Null fields are left out of the file, so a task lacking remind or program settings
			// has no such key.
			setting.NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore;
			string jsonText=JsonConvert.SerializeObject(items,setting);
			System.IO.File.WriteAllText(FilePath._taskJsonFilePath, jsonText,System.Text.Encoding.Default);
        }
        private static List<TaskJson> _items = new List<TaskJson>();
        public static void Close()
        {
			_thread.Abort();
		}

        private static Thread _thread;
    }

	
	
}
