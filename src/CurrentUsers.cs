/*
 * Row type for a SQLite.Net users table, with an auto-incremented Id key, a required Name and a
 * required Password of at most 20 characters. Every setter raises PropertyChanged so that bound
 * views refresh.
 */
using System;
using SQLite.Net.Attributes;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AndonApp
{
    public class CurrentUsers : INotifyPropertyChanged
    {
  
        private int _id;
        /// <summary>
        /// Because of AutoIncrement, SQLite.Net assigns the key when a row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // PropertyChanged is raised on every set, even when the value does not change.
                _id = value;
                OnPropertyChanged("Id");
            }
        
        }

        private string _name;
        [NotNull]
        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
   
        }

        private string _password;
        [NotNull, MaxLength(20)]
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nothing is raised when no handler is subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
