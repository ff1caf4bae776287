/*
 * The alert page's handlers: each andon image button stores one AndonEvents row through
 * App.DAUtil, carrying the pressed button's number, its type, the current user and the time. The
 * other two buttons replace the application's main page with the buttons list or the users list.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AndonApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertPane : ContentPage
    {
        public AlertPane()
        {
            InitializeComponent();
        }

        public void OnAndonButtonClicked(object sender, EventArgs args)
        {
            // CommandParameter holds the button's number, 1 to 6.
            var buttonClicked = int.Parse((string)((ImageButton)sender).CommandParameter);
            // The type is copied from the button's stored row at the moment of the press, so a
            // later change to that button leaves this event's type as it was.
            App.DAUtil.SaveEvent(new AndonEvents
            {
                // Stored in universal time: EventViewModel reads it back as such and shows it in
                // local time.
                RecDateTime = DateTime.UtcNow,
                ButtonClicked = buttonClicked,
                ButtonType = App.DAUtil.GetButton(buttonClicked).ButtonType,
                UserId = App.DAUtil.GetCurrentUserId(),
                Printed = 0,
                DBIT = 0
            });
        }

        public void OnButtonsListClicked(object sender, EventArgs args)
        {
            Application.Current.MainPage = new ButtonsList();
        }

        public void OnUsersListClicked(object sender, EventArgs args)
        {
            Application.Current.MainPage = new UsersList();
        }
    }
}
