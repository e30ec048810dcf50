/*
 * Backs a line-entry page. On each appearance it binds a new LineasViewModel, which receives the
 * barcode, storage, units, pallets, gross and net entries to work on.
 */
using LecturaApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Lineas : ContentPage
    {
        public Lineas()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The six controls are passed in a fixed order, which the LineasViewModel constructor
            // must match.
            LineasViewModel viewModel = new LineasViewModel(txtCB, txtAlmacenaje,txtUnidades,txtPalets,txtBruto,txtNeto);
            BindingContext = viewModel;
        }
    }
}
