/*
 * Holds one configurable andon button as a row of the SQLite table andonbuttons, with its place,
 * look, three text lines, linked event and section, and stop flags. Each property setter stores
 * the new value in its backing field and then raises PropertyChanged with the property's own name,
 * so any bound view refreshes. App.OnStart builds six of these, with Id and ButtonPosition both
 * running 1 to 6, and passes each one to DAUtil.SaveButton before it picks the main page.
 */
using System;
using System.ComponentModel;

using SQLite.Net.Attributes;

namespace AndonApp
{
    /// <summary>
    /// The Table attribute gives SQLite.Net the table name andonbuttons in place of the class name.
    /// </summary>
    [Table("andonbuttons")]
    public class AndonButtons : INotifyPropertyChanged
    {
        /// <summary>
        /// Only the property setters should change these fields, because a direct write skips the
        /// change notification.
        /// </summary>
        private int _id;
        private int _buttonPosition;
        private int _buttonType;
        private int _buttonColor;
        private String _buttonTextL1Small;
        private String _buttonTextL2Big;
        private String _buttonTextL3Small;
        private int _buttonEventId;
        private int _buttonSectionId;
        private int _buttonImpliesStaffStop;
        private int _buttonImpliesMachineStop;
        private int _clickReasonDetails;

        /// <summary>
        /// AutoIncrement lets SQLite supply the key on insert, although App.OnStart sets Id
        /// explicitly to 1 through 6.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id
        {
            get { return _id; }
            // The setter raises PropertyChanged on every assignment, even when the new value
            // equals the old one.
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// In the seeded buttons the position always matches the Id.
        /// </summary>
        public int ButtonPosition
        {
            get { return _buttonPosition; }
            set
            {
                _buttonPosition = value;
                OnPropertyChanged("ButtonPosition");
            }
        }

        [MaxLength(1)]
        public int ButtonType
        {
            get { return _buttonType; }
            set
            {
                _buttonType = value;
                OnPropertyChanged("ButtonType");
            }
        }

        [MaxLength(1)]
        public int ButtonColor
        {
            get { return _buttonColor; }
            set
            {
                _buttonColor = value;
                OnPropertyChanged("ButtonColor");
            }
        }

        /// <summary>
        /// In the seeded buttons this line holds a short lead-in, the big line holds the main word,
        /// and the third line is left empty.
        /// </summary>
        public String ButtonTextL1Small
        {
            get { return _buttonTextL1Small; }
            set
            {
                _buttonTextL1Small = value;
                OnPropertyChanged("ButtonTextL1Small");
            }
        }

        public String ButtonTextL2Big
        {
            get { return _buttonTextL2Big; }
            set
            {
                _buttonTextL2Big = value;
                OnPropertyChanged("ButtonTextL2Big");
            }
        }

        public String ButtonTextL3Small
        {
            get { return _buttonTextL3Small; }
            set
            {
                _buttonTextL3Small = value;
                OnPropertyChanged("ButtonTextL3Small");
            }
        }

        /// <summary>
        /// In all six seeded buttons this value equals ButtonType.
        /// </summary>
        public int ButtonEventId
        {
            get { return _buttonEventId; }
            set
            {
                _buttonEventId = value;
                OnPropertyChanged("ButtonEventId");
            }
        }

        public int ButtonSectionId
        {
            get { return _buttonSectionId; }
            set
            {
                _buttonSectionId = value;
                OnPropertyChanged("ButtonSectionId");
            }

        }

        /// <summary>
        /// This flag and ButtonImpliesMachineStop are seeded only as 0 or 1.
        /// </summary>
        [MaxLength(1)]
        public int ButtonImpliesStaffStop
        {
            get { return _buttonImpliesStaffStop; }
            set
            {
                _buttonImpliesStaffStop = value;
                OnPropertyChanged("ButtonImpliesStaffStop");
            }
        }

        [MaxLength(1)]
        public int ButtonImpliesMachineStop
        {
            get { return _buttonImpliesMachineStop; }
            set
            {
                _buttonImpliesMachineStop = value;
                OnPropertyChanged("ButtonImpliesMachineStop");
            }
        }
        [MaxLength(1)]
        public int ClickReasonDetails
        {
            get { return _clickReasonDetails; }
            set
            {
                _clickReasonDetails = value;
                OnPropertyChanged("ClickReasonDetails");
            }
        }

        #region INotifyProperty
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call fires the event only when a handler is attached, so objects
        /// with no bindings, such as the ones App.OnStart builds, can still be set.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
