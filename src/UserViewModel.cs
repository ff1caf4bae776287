/*
 * Exposes the current user's name and id for binding, reading both once from App.DAUtil when the
 * view model is created.
 */
using System.Runtime.CompilerServices;

namespace AndonApp
{
    class UserViewModel : ViewModelBase
    {
        /// <summary>
        /// Field initializers run before the constructor, so these first values never raise
        /// PropertyChanged.
        /// </summary>
        string currentUser = App.DAUtil.GetCurrentUserName();
        public string CurrentUser
        {
            get { return currentUser; }
            private set
            {
                SetProperty(ref currentUser, value);
            }
        }

        int currentUserId = App.DAUtil.GetCurrentUserId();
        public int CurrentUserId
        {
            get { return currentUserId; }
            private set
            {
                SetProperty(ref currentUserId, value);
            }
        }
    }
}
