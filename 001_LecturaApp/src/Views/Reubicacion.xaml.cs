/*
 * Backs the relocation page, which is registered in MainPage as the "Reubicar" route. Each
 * appearance binds a fresh ReubicacionViewModel that takes no controls.
 */
using LecturaApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Reubicacion : ContentPage
    {
        public Reubicacion()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ReubicacionViewModel viewModel = new ReubicacionViewModel();
            BindingContext = viewModel;
        }
    }
}
