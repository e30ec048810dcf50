/*
 * Backs the configuration page. While StaticData.almacenSelec is null it hides the Shell tab bar.
 * On each appearance it binds a new ConfiguracionViewModel built from the combo box, the txtSelec
 * control and the page itself.
 */
using LecturaApp.Controls;
using LecturaApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Configuracion : ContentPage
    {

        public Configuracion()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (StaticData.almacenSelec == null)
            {
                // The tab bar is hidden both before and after the view model is built. The view
                // model receives this page, and the null check runs again once it exists.
                Shell.SetTabBarIsVisible(this, false);
            }
            // The page itself is passed in so the view model can act on this page, in addition to
            // the two controls.
            ConfiguracionViewModel viewModel = new ConfiguracionViewModel(comboBox, txtSelec, this);
            BindingContext = viewModel;
            if (StaticData.almacenSelec == null)
            {
                Shell.SetTabBarIsVisible(this, false);

            }



        }
    }
}
