/*
 * Builds the starting value for a date and time picker from the local clock as five strings: year,
 * abbreviated month name, day, hour and minute. StartDate holds that collection and raises
 * PropertyChanged on every assignment, so a bound control picks up any replacement collection.
 */
using System;
using System.Globalization;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace TrackAnyGpsDevice.Common.Controls
{
    public class DateTimeViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<object> _startdate;
        public ObservableCollection<object> StartDate
        {
            get
            {
                return _startdate;
            }
            set
            {
                _startdate = value;
                RaisePropertyChanged("StartDate");
            }
        }

        void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public DateTimeViewModel()
        {
            ObservableCollection<object> value = new ObservableCollection<object>();
            value.Add(DateTime.Now.Date.Year.ToString());
            string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Date.Month);
            // Month names come from the current culture and are cut to at most three characters;
            // Math.Min stops Substring from throwing on a name shorter than three.
            value.Add(monthName.Substring(0, Math.Min(3, monthName.Length)));
            // Day, hour and minute are padded to two digits, so day 7 becomes "07"; the hour is
            // the 24-hour value.
            if (DateTime.Now.Date.Day < 10)
            {
                value.Add("0" + DateTime.Now.Date.Day.ToString());
            }
            else
            {
                value.Add(DateTime.Now.Date.Day.ToString());
            }
            if (DateTime.Now.Hour < 10)
            {
                value.Add("0" + DateTime.Now.Hour.ToString());
            }
            else
            {
                value.Add(DateTime.Now.Hour.ToString());
            }
            if (DateTime.Now.Minute < 10)
            {
                value.Add("0" + DateTime.Now.Minute.ToString());
            }
            else
            {
                value.Add(DateTime.Now.Minute.ToString());
            }
            // Assigning through the property raises PropertyChanged, though nothing has subscribed
            // yet during construction.
            StartDate = value;
        }
    }
}
