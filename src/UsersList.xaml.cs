/*
 * Binds the page to a DataAccess instance. Save stores the selected user, if one is selected, and
 * then opens the main page. Remove-all asks for confirmation, deletes every user and returns to
 * the login page.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AndonApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsersList : ContentPage
    {
        DataAccess dataAccess;
        public UsersList()
        {
            InitializeComponent();
            dataAccess = new DataAccess();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.BindingContext = dataAccess;
        }
        public void OnSaveClick(object sender, System.EventArgs args)
        {
            var user = UserLogin.SelectedItem as Users;

            if (user != null)
            {
                dataAccess.SaveUser(user);
            }
            // This navigation runs even when no user is selected, and it replaces the app's root
            // page.
            Xamarin.Forms.Application.Current.MainPage = new MainPage();
        }

        async void OnRemoveAllClick(object sender, System.EventArgs e)
        {
            // With no users there is nothing to delete, so no dialog is shown.
            if (dataAccess.User.Any())
            {
                if (await DisplayAlert("Confirmation", "Are you sure? This cannot be undone", "OK", "Cancel"))
                {
                    dataAccess.DeleteAllUsers();
                    this.BindingContext = dataAccess;
                    // Clearing isLogged before showing LoginPage marks the session as ended.
                    Xamarin.Forms.Application.Current.Properties["isLogged"] = false;
                    Xamarin.Forms.Application.Current.MainPage = new LoginPage();
                }
            }
        }
    }
}
