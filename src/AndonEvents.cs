/*
 * Holds one recorded andon event as a row of the SQLite table andonevents: when it happened, which
 * button and button type, the user and their text, and two int flags. As in AndonButtons, each
 * setter stores its value and then raises PropertyChanged with the property name, so bound views
 * see every change.
 */
using SQLite.Net.Attributes;
using System;
using System.ComponentModel;

namespace AndonApp
{
    /// <summary>
    /// The Table attribute makes SQLite.Net read and write the table andonevents.
    /// </summary>
    [Table("andonevents")]
    public class AndonEvents : INotifyPropertyChanged
    {
        /// <summary>
        /// Code should change these fields through the properties so that listeners are notified.
        /// </summary>
        private int _id;
        private DateTime _recDateTime;
        private int _buttonClicked;
        private int _buttonType;
        private int _userId;
        private String _userTxt;
        private int _printed;
        private int _dBIT;

        /// <summary>
        /// AutoIncrement lets SQLite assign the key when a new event row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        public DateTime RecDateTime
        {
            get { return _recDateTime; }
            set
            {
                _recDateTime = value;
                OnPropertyChanged("RecDateTime");
            }
        }
        public int ButtonClicked
        {
            get { return _buttonClicked; }
            set
            {
                _buttonClicked = value;
                OnPropertyChanged("ButtonClicked");
            }
        }
        public int ButtonType
        {
            get { return _buttonType; }
            set
            {
                _buttonType = value;
                OnPropertyChanged("ButtonType");
            }
        }
        public int UserId
        {
            get { return _userId; }
            set
            {
                _userId = value;
                OnPropertyChanged("UserId");
            }
        }
        public String UserTxt
        {
            get { return _userTxt; }
            set
            {
                _userTxt = value;
                OnPropertyChanged("UserTxt");
            }
        }
        /// <summary>
        /// Printed and DBIT are int flags, declared with MaxLength(1) in the same way as the stop
        /// flags in AndonButtons.
        /// </summary>
        [MaxLength(1)]
        public int Printed
        {
            get { return _printed; }
            set
            {
                _printed = value;
                OnPropertyChanged("Printed");
            }
        }
        [MaxLength(1)]
        public int DBIT
        {
            get { return _dBIT; }
            set
            {
                _dBIT = value;
                OnPropertyChanged("DBIT");
            }
        }

        #region INotifyProperty
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged is raised only when a handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
