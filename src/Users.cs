/*
 * Maps rows of the users table to a bindable object: SQLite.Net attributes define the columns and
 * keys, and each property setter stores its value and then notifies listeners by property name.
 */
using SQLite.Net.Attributes;
using System.ComponentModel;

namespace AndonApp
{
    [Table("users")]
    public class Users : INotifyPropertyChanged
    {
        int _id;
        /// <summary>
        /// AutoIncrement lets the database assign Id when a row is inserted.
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
                // Unlike ViewModelBase.SetProperty, these setters notify even when the new value
                // equals the old one.
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        string _name;
        [NotNull]
        public string Name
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

        int _systemAdmin;
        [MaxLength(1)]
        public int SystemAdmin
        {
            get
            {
                return _systemAdmin;
            }
            set
            {
                _systemAdmin = value;
                OnPropertyChanged("SystemAdmin");
            }
        }

        string _password;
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

        void OnPropertyChanged(string propertyName)
        {
            // The event is null when nothing has subscribed, so this check avoids a
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
