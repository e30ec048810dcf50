/*
 * Backs the page whose XAML holds five combo boxes. On each appearance it builds a new
 * CabeceraViewModel from those controls and binds it.
 */
using LecturaApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Cabecera : ContentPage
    {
        public Cabecera()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A new view model is created on every appearance, so any state held by the previous one
        /// is replaced whenever the page is shown again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            CabeceraViewModel viewModel = new CabeceraViewModel(comboBox, comboBoxDest, comboBoxSec, comboBoxPro, comboBoxTrans);
            BindingContext = viewModel;

        }
    }
}
