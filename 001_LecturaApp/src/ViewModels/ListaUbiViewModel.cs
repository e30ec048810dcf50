/*
 * Reads the chosen emplazamiento from StaticData once, loads the ubicaciones of its almacen off
 * the UI thread, and gives each one a selectUbi command before binding the list. Choosing an
 * ubicacion sends a PUT that moves that emplazamiento line there, then shows an alert and returns
 * to the root page.
 */
using System.Collections.Generic;
using LecturaApp.Controls;
using ModelsEvnoRo.Models;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Ubicaciones del almacen del emplazamiento elegido; al elegir una se mueve alli
    /// </summary>
    public class ListaUbiViewModel : BaseViewModel
    {
        public ListaUbiViewModel(ListView UbiListView)
        {
            // Captured here so each command uses the emplazamiento chosen when the page was built,
            // even if StaticData.emplaSelec changes later.
            var empla = StaticData.emplaSelec;
            Ejecutar(() =>
            {
                var ubicaciones = RestClient.Get<List<Ubicaciones>>("ubicaciones?almacen=" + empla.Almacen);
                foreach (var ubicacion in ubicaciones)
                {
                    ubicacion.selectUbi = new Command(() => Ejecutar(() => Mover(empla, ubicacion.Ubicacion)));
                }
                UIHandler.RunOnUI(() => UbiListView.ItemsSource = ubicaciones);
            });
        }

        private static void Mover(AdEmpla empla, string ubicacion)
        {
            // Choosing the current ubicacion is refused with a warning, and no request is sent.
            if (ubicacion == empla.Empla)
            {
                throw Aviso("Reubicar", "El lote ya está en " + ubicacion);
            }
            // Lote and Linea identify the emplazamiento row. A failing status throws from Put and
            // reaches the user through Ejecutar, so the success alert is skipped.
            RestClient.Put($"emplazamientos/{empla.Lote}/{empla.Linea}?empla={ubicacion}");
            UIHandler.Alert_NavPopToRoot("Reubicar", $"Lote {empla.Lote} reubicado en {ubicacion}", "Aceptar");
        }
    }
}
