/*
 * A compiled XAML page whose constructor only loads the layout defined in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AndonApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
