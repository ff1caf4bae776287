/*
 * Publishes the current time through the DateTime property, refreshed by a 15 ms timer.
 */
using System;
using Xamarin.Forms;

namespace AndonApp
{
    class DateTimeViewModel : ViewModelBase
    {
        DateTime dateTime = DateTime.Now;
        
        public DateTimeViewModel()
        {
            Device.StartTimer(TimeSpan.FromMilliseconds(15), OnTimerTick);
        }
        
        bool OnTimerTick()
        {
            DateTime = DateTime.Now;
            
            // Returning true keeps the Device timer repeating.
            return true;
        }
        
        public DateTime DateTime
        {
            private set { SetProperty (ref dateTime, value); }
            get { return dateTime; }
        }
    }


}
