/*
 * Page that creates one DataAccess when constructed, binds it as its binding context whenever it
 * appears, and swaps the app's root page to AlertPane when save is clicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace AndonApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ButtonsList : ContentPage
	{
		DataAccess dataAccess;

		public ButtonsList()
		{
			InitializeComponent();

			// Create DataAccess object
			dataAccess = new DataAccess();
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Add all records to the ListView
			BindingContext = dataAccess;
		}

		public void OnSaveClick(object sender, EventArgs args)
		{

			// Setting MainPage replaces the root page instead of pushing onto a navigation stack.
			Application.Current.MainPage = new AlertPane();
		}
	}
}
