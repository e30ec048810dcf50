/*
 * Backs the reading page. Until StaticData.almacenSelec is set, it alerts the user and redirects
 * to the Configuracion route. Otherwise it focuses txtCB and binds a LecturaViewModel that
 * receives that entry. It also uppercases text typed into txtEmpla, makes the hardware back button
 * close the app, and drops focus from numericUpDown whenever its focus changes.
 */
using System;
using LecturaApp.Controls;
using LecturaApp.ViewModels;
using Syncfusion.SfNumericUpDown.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LecturaApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Lectura : ContentPage
    {
        public Lectura()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true stops Shell from popping or exiting on its own. The app is closed through
        /// the platform service, if one is registered.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<ICloseApplication>()?.closeApplication();
            return true;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The uppercase handler is attached in OnAppearing, not in the constructor.
            txtEmpla.TextChanged += TxtEmpla_TextChanged;

            // With no selection, the method returns before the view model is created, so
            // BindingContext is not set on this showing. The alert and navigation run later on the
            // main thread.
            if (StaticData.almacenSelec == null)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert("Inventario no seleccionado", "Seleccione un inventario en la pantalla de configuracion para continuar.", "Aceptar");
                    // "Configuracion" resolves through the route that MainPage registers for the
                    // Configuracion page.
                    await Shell.Current.GoToAsync("Configuracion");
                });
                return;

            }
            txtCB.Focus();
            LecturaViewModel viewModel = new LecturaViewModel(txtCB);
            BindingContext = viewModel;
        }


        private void TxtEmpla_TextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                // Null and empty text are skipped. Otherwise "a1b" becomes "A1B", and the Text
                // assignment raises TextChanged again with an already-uppercase value.
                if (entry.Text != "" && entry.Text != null)
                {
                    entry.Text = entry.Text.ToUpper();
                }

            }
        }

        /// <summary>
        /// Every focus change on numericUpDown calls Unfocus, so the control gives up focus as soon
        /// as it receives it.
        /// </summary>
        void NumericUpDown_FocusChanged(object sender, Syncfusion.SfNumericUpDown.XForms.FocusEventArgs e)
        {
            numericUpDown.Unfocus();
        }
    }
}
