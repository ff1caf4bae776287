/*
 * On Save, stores a new non-admin user from the two text fields, sets the isLogged application
 * property to true, then replaces the main page with AlertPane.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AndonApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		public LoginPage ()
		{
			InitializeComponent ();
		}

		public void OnSaveClicked(object sender, EventArgs args)
		{
			var user = new Users
			{
				Name = txtUserName.Text,
				SystemAdmin = 0,
				Password = txtPassword.Text
			};
			App.DAUtil.SaveUser (user);
			Application.Current.Properties ["isLogged"] = true;
			Application.Current.MainPage = new AlertPane ();
		}

	}
}
