/*
 * Every 15 ms, reads the last event's timestamp through App.DAUtil. It republishes that timestamp
 * as a date string and an hours-and-minutes time string, along with the whole hours and minutes
 * elapsed since then.
 */
using System;
using Xamarin.Forms;

namespace AndonApp
{
	class EventViewModel : ViewModelBase
	{
		int hours, minutes;
		string leDate, leTime;
		DateTime remoteTime = DateTime.Now;
		DateTime now = DateTime.Now.ToLocalTime ();
		DateTime lastEventRemoteDT;
		DateTime lastEventDT ;
		TimeSpan duration;

		public EventViewModel()
		{
			Device.StartTimer(TimeSpan.FromMilliseconds(15), OnTimerTick);

		}

		bool OnTimerTick()
		{
			remoteTime = DateTime.Now;
			now = remoteTime.ToLocalTime ();
			lastEventRemoteDT = App.DAUtil.GetLastEventDateTime ();

			lastEventDT = lastEventRemoteDT.ToLocalTime ();
			LastEventDT = lastEventDT;
			leDate = lastEventDT.Date.ToString ();
			LeTime = lastEventDT.TimeOfDay.ToString ();
			// Cuts at the last colon, dropping seconds: "14:05:33.1234567" becomes "14:05".
			LeTime = LeTime.Remove (LeTime.LastIndexOf (':'));
			// The date part is the text before the first space of the culture-formatted date.
			var leShortDate = leDate.Split (' ');
			LeDate = leShortDate [0];
			duration = now - lastEventDT;
			// TotalHours is truncated and Minutes is the remaining minute component: 26 h 30 min
			// gives Hours 26, Minutes 30.
			Hours = (int)duration.TotalHours;
			Minutes = duration.Minutes;
			return true;
		}

		public string LeDate
		{
			private set { SetProperty (ref leDate, value); }
			get { return leDate; }
		}

		public string LeTime
		{
			private set { SetProperty (ref leTime, value); }
			get { return leTime; }
		}

		public int Hours
		{
			private set { SetProperty (ref hours, value); }
			get { return hours; }
		}

		public int Minutes
		{
			private set { SetProperty (ref minutes, value); }
			get { return minutes; }
		}

		public DateTime LastEventDT
		{
			private set { SetProperty (ref lastEventDT, value); }
			get { return lastEventDT; }
		}


	}

}
