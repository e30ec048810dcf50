/*
 * Loads the NewArt page's XAML layout. No view model or other logic is attached here.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewArt : ContentPage
    {
        public NewArt()
        {
            InitializeComponent();
        }
    }
}
