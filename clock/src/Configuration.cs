/*
 * Holds the clock's settings in static fields and moves them to and from an ini file, all under
 * the section "clock". Read parses each key and puts out-of-range values back to fixed defaults.
 * It then picks the voice package from what TalkingWatch.CheckVoicePackage reports, and last
 * starts or stops _autotalkingwatchtimer, so that timer must be assigned before Read runs. Save
 * writes the fields back as their ToString() text, which the parses in Read accept. The property
 * setters apply the same ranges as Read, while Read writes most fields directly.
 */
using System;
using System.Windows.Forms;

namespace clock
{
	static class Configuration
	{
		/// <summary>
		/// Every read and write goes to this one file under the user's Personal folder.
		/// </summary>
		static private string _inipath=Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\my_bradelin\\zdcloud\\zdcloud.ini";
		static private bool _integrity;
		static private string _voicename;
		static private string _voicesuffix;
		static private int _notalkingwatchstart;
		static private int _notalkingwatchend;
		static private int _autotalkingwatchtype;
		static private int _talkingwatchsound;
		static private int _talkingwatchvoicepackage;
		static private int _countdownhour;
		static private int _countdownminute;
		static private int _countdownremind;
		static private int _countdownremindtype;
		/// <summary>
		/// Not created here; Read calls Start or Stop on it, so a null timer there throws.
		/// </summary>
		static public Timer _autotalkingwatchtimer;
		
		
		static public bool _autotalkingwatch=false;
		static public bool _usetwentyfour=false;
		static public bool _notalkingwatchtime=false;
		
		/// <summary>
		/// An hour outside 0–23 becomes 0, not the nearest bound: 24 gives 0.
		/// </summary>
		static public int Notalkingwatchstart
		{
			get{return _notalkingwatchstart;}
			set{
				if(value<0 || value>23){
					_notalkingwatchstart=0;
				}else{
					_notalkingwatchstart=value;
				}
					
			}
		}
		static public int Notalkingwatchend
		{
			get{return _notalkingwatchend;}
			set{
				if(value<0 || value>23){
					_notalkingwatchend=0;
				}else{
					_notalkingwatchend=value;
				}
				
			}
		}
		static public int Autotalkingwatchtype
		{
			get{return _autotalkingwatchtype;}
			set{
				if(value<0 || value>5){
					_autotalkingwatchtype=0;
				}else{
					_autotalkingwatchtype=value;
				}
					
			}
		}
		static public bool _usetalkingwatchlabel=false;
		/// <summary>
		/// Only 0 and 1 are kept; any other value becomes 0.
		/// </summary>
		static public int Talkingwatchsound
		{
			get{return _talkingwatchsound;}
			set{
				if(value!=0 && value!=1){
					_talkingwatchsound=0;
				}else{
					_talkingwatchsound=value;
				}
					
			}
		}
		/// <summary>
		/// No check here; Read fits the value to the packages actually found.
		/// </summary>
		static public int Talkingwatchvoicepackage
		{
			get{return _talkingwatchvoicepackage;}
			set{
				_talkingwatchvoicepackage=value;
			}
		}
		static public string Voicename
		{
			get{return _voicename;}
		}
		static public string Voicesuffix
		{
			get{return _voicesuffix;}
		}
		static public bool Integrity
		{
			get{return _integrity;}
		}
		
		/// <summary>
		/// An hour outside 0–23 falls back to 1, unlike Notalkingwatchstart and Notalkingwatchend,
		/// which use 0.
		/// </summary>
		static public int Countdownhour
		{
			get{return _countdownhour;}
			set{
				if(value>23 || value<0){
					_countdownhour=1;
				}else{
					_countdownhour=value;
				}
					
			}
		}
		static public int Countdownminute
		{
			get{return _countdownminute;}
			set{
				if(value>59 || value<0){
					_countdownminute=0;
				}else{
					_countdownminute=value;
				}
					
			}
		}
		/// <summary>
		/// The bound is the countdown length in minutes, built from the current hour and minute, so
		/// set those first: with 1 h 30 min, 90 is kept and 91 becomes 10.
		/// </summary>
		static public int Countdownremind
		{
			get{return _countdownremind;}
			set{
				if(value>Countdownminute+Countdownhour*60){
					_countdownremind=10;
				}else{
					_countdownremind=value;
				}
					
			}
		}
		/// <summary>
		/// Unchecked here; Read limits the stored value to 0–2.
		/// </summary>
		static public int Countdownremindtype
		{
			get{return _countdownremindtype;}
			set{
				
				_countdownremindtype=value;
			}
		}
		static public bool _countdownagain=false;
		/// <summary>
		/// Voice name, suffix and integrity are not written; Read derives them again from the
		/// package index.
		/// </summary>
		static public void Save()
		{
			ini.ini.Write("clock","autotalkingwatch",_autotalkingwatch.ToString(),_inipath);
			ini.ini.Write("clock","usetwentyfour",_usetwentyfour.ToString(),_inipath);
			ini.ini.Write("clock","notalkingwatchtime",_notalkingwatchtime.ToString(),_inipath);
			ini.ini.Write("clock","notalkingwatchstart",_notalkingwatchstart.ToString(),_inipath);
			ini.ini.Write("clock","notalkingwatchend",_notalkingwatchend.ToString(),_inipath);
			ini.ini.Write("clock","autotalkingwatchtype",_autotalkingwatchtype.ToString(),_inipath);
			ini.ini.Write("clock","usetalkingwatchlabel",_usetalkingwatchlabel.ToString(),_inipath);
			ini.ini.Write("clock","talkingwatchsound",_talkingwatchsound.ToString(),_inipath);
			ini.ini.Write("clock","talkingwatchvoicepackage",_talkingwatchvoicepackage.ToString(),_inipath);
			ini.ini.Write("clock","countdownhour",_countdownhour.ToString(),_inipath);
			ini.ini.Write("clock","countdownminute",_countdownminute.ToString(),_inipath);
			ini.ini.Write("clock","countdownremind",_countdownremind.ToString(),_inipath);
			ini.ini.Write("clock","countdownremindtype",_countdownremindtype.ToString(),_inipath);
			ini.ini.Write("clock","countdownagain",_countdownagain.ToString(),_inipath);
		}
		static public void Read()
		{
			// A value that is present but will not parse leaves the field at false or 0, since
			// TryParse sets its out value that way on failure, not at the string default given
			// here.
			bool.TryParse(ini.ini.Read("clock","autotalkingwatch","True",_inipath),out _autotalkingwatch);
			bool.TryParse(ini.ini.Read("clock","usetwentyfour","True",_inipath),out _usetwentyfour);
			
			bool.TryParse(ini.ini.Read("clock","notalkingwatchtime","False",_inipath),out _notalkingwatchtime);
			int.TryParse(ini.ini.Read("clock","notalkingwatchstart","21",_inipath),out _notalkingwatchstart);
			if(_notalkingwatchstart>23 || _notalkingwatchstart<0)
			{
				_notalkingwatchstart=0;
			}
			int.TryParse(ini.ini.Read("clock","notalkingwatchend","7",_inipath),out _notalkingwatchend);
			if(_notalkingwatchend>23 || _notalkingwatchend<0)
			{
				_notalkingwatchend=0;
			}
			// Equal start and end are not kept: two out-of-range hours both become 0, match, and
			// end up as 21 and 7.
			if(_notalkingwatchstart==_notalkingwatchend){
				_notalkingwatchstart=21;
				_notalkingwatchend=7;
			}
            
			int.TryParse(ini.ini.Read("clock","autotalkingwatchtype","0",_inipath),out _autotalkingwatchtype);
			if(_autotalkingwatchtype>5 || _autotalkingwatchtype<0)
			{
				_autotalkingwatchtype=0;
			}
			bool.TryParse(ini.ini.Read("clock","usetalkingwatchlabel","False",_inipath),out _usetalkingwatchlabel);
			int.TryParse(ini.ini.Read("clock","talkingwatchsound","0",_inipath),out _talkingwatchsound);
			if(_talkingwatchsound>1 || _talkingwatchsound<0)
			{
				_talkingwatchsound=0;
			}
			int.TryParse(ini.ini.Read("clock","talkingwatchvoicepackage","0",_inipath),out _talkingwatchvoicepackage);
			
			string[] voicenames,voicesuffixs;
			bool[] integritys;
			
			// The three arrays are parallel, one entry per voice package, indexed by
			// Talkingwatchvoicepackage.
			TalkingWatch.CheckVoicePackage(out voicenames,out voicesuffixs,out integritys);
			
			// With no package found, sound is forced to 1 and the index to -1, and the voice name,
			// suffix and integrity keep whatever values they had before.
			if(voicenames.Length==0){
				Talkingwatchsound=1;
				Talkingwatchvoicepackage=-1;
			}else{
				// A stale index, e.g. 3 when only two packages exist, falls back to the first
				// package before its entries are copied out.
				if(Talkingwatchvoicepackage>=voicenames.Length
				   || Talkingwatchvoicepackage<0){
					Talkingwatchvoicepackage=0;
				}
				_voicename=voicenames[Talkingwatchvoicepackage];
				_voicesuffix=voicesuffixs[Talkingwatchvoicepackage];
				_integrity=integritys[Talkingwatchvoicepackage];
			}
			
            
			
			// Hour and minute are read before the remind value because its upper bound is built
			// from them.
			int.TryParse(ini.ini.Read("clock","countdownhour","1",_inipath),out _countdownhour);
			if(_countdownhour<0 || _countdownhour>23)
			{
				_countdownhour=1;
			}
			int.TryParse(ini.ini.Read("clock","countdownminute","0",_inipath),out _countdownminute);
			if(_countdownminute<0 || _countdownminute>59)
			{
				_countdownminute=0;
			}
			// A zero-length countdown becomes one hour.
			if(_countdownminute==0 && _countdownhour==0){
				_countdownminute=0;
				_countdownhour=1;
			}
			int.TryParse(ini.ini.Read("clock","countdownremind","10",_inipath),out _countdownremind);
			// Remind may not be negative or exceed the countdown length in minutes: with 1 h 0
			// min, 75 is replaced by 10.
			if(_countdownremind>(_countdownminute+_countdownhour*60) || _countdownremind<0)
			{
				_countdownremind=10;
			}
			int.TryParse(ini.ini.Read("clock","countdownremindtype","0",_inipath),out _countdownremindtype);
			if(_countdownremindtype>2 || _countdownremindtype<0)
			{
				_countdownremindtype=0;
			}
			bool.TryParse(ini.ini.Read("clock","countdownagain","False",_inipath),out _countdownagain);
			// The timer follows the loaded flag only after every other setting is in place.
			if(_autotalkingwatch==true)
			{
				_autotalkingwatchtimer.Start();
			}else{
				_autotalkingwatchtimer.Stop();
			}
		}
	}
}
