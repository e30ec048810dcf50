/*
 * Backs a list page by giving a new ListaUbiViewModel the UbiListView control and binding it each
 * time the page appears.
 */
using LecturaApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaUbi : ContentPage
    {
        public ListaUbi()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view model receives the list view itself, not just bound data, so it can act on
            // the control.
            ListaUbiViewModel viewModel = new ListaUbiViewModel(UbiListView);
            BindingContext = viewModel;
        }
    }
}
