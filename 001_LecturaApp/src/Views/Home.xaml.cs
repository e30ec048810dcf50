/*
 * Backs the home page by binding a new HomeViewModel every time the page appears, so nothing
 * carries over from one showing to the next.
 */
using LecturaApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        public Home()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            HomeViewModel viewModel = new HomeViewModel();
            BindingContext = viewModel;
        }
    }
}
