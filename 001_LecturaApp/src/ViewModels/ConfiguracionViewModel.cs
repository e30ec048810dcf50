/*
 * Fetches the inventory list off the UI thread and binds it to the combo. Seleccionar requires a
 * chosen AdCabInv, stores it for the counting page, and then, on the UI thread, shows its
 * description and reveals the page's tab bar.
 */
using System.Collections.Generic;
using LecturaApp.Controls;
using ModelsEvnoRo.Models;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Seleccion del inventario a contar, de la lista del servidor
    /// </summary>
    public class ConfiguracionViewModel : BaseViewModel
    {
        public Command Seleccionar { get; }

        public ConfiguracionViewModel(SfComboBox comboBox, Label txtSelec, Page pagina)
        {
            Ejecutar(() =>
            {
                var inventarios = RestClient.Get<List<AdCabInv>>("inventarios");
                UIHandler.RunOnUI(() => comboBox.DataSource = inventarios);
            });
            Seleccionar = new Command(() => Ejecutar(() =>
            {
                if (!(comboBox.SelectedItem is AdCabInv inventario))
                {
                    throw Aviso("Configuración", "Seleccione un inventario");
                }
                // LecturaViewModel builds each new reading from this value, so a selection must
                // exist before counting starts.
                StaticData.almacenSelec = inventario;
                UIHandler.RunOnUI(() =>
                {
                    txtSelec.Text = "Inventario seleccionado: " + inventario.Descripcion;
                    // The tab bar is shown only once an inventory has been chosen.
                    Shell.SetTabBarIsVisible(pagina, true);
                });
            }));
        }
    }
}
