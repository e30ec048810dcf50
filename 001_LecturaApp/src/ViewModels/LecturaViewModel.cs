/*
 * Holds one RecInv reading tied to the selected inventory. Buscar fetches that inventory's lines
 * for the scanned lote, writes their summed Recuento and their count into the reading, and flips
 * its visibility flags. Guardar posts the reading if its quantity is positive and replaces it with
 * a fresh one. Both run off the UI thread through Ejecutar and raise the Lectura notification back
 * on the UI thread.
 */
using System.Collections.Generic;
using System.Linq;
using LecturaApp.Controls;
using ModelsEvnoRo.Models;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Recuento de un lote en el inventario seleccionado
    /// </summary>
    public class LecturaViewModel : BaseViewModel
    {
        /// <summary>
        /// RecInv no avisa de sus cambios, por eso se avisa de Lectura despues de cambiarla
        /// </summary>
        public RecInv Lectura { get; private set; } = NuevaLectura();

        public Command Buscar { get; }

        public Command Guardar { get; }

        public LecturaViewModel(Entry txtCB)
        {
            Buscar = new Command(() => Ejecutar(() =>
            {
                ComprobarLote();
                var lineas = RestClient.Get<List<AdLinInv>>($"inventarios/{Lectura.NroInv}/lineas/{Lectura.Lote}");
                // Example: two lines with Recuento 4 and 6 give CantidadSql 10 and Lineas 2.
                Lectura.CantidadSql = (float)lineas.Sum(x => x.Recuento);
                Lectura.Lineas = lineas.Count;
                Lectura.esVisible = true;
                Lectura.esNoVisible = false;
                UIHandler.RunOnUI(() => OnPropertyChanged(nameof(Lectura)));
            }));
            Guardar = new Command(() => Ejecutar(() =>
            {
                ComprobarLote();
                if (Lectura.Cantidad <= 0)
                {
                    throw Aviso("Lectura", "La cantidad debe ser mayor que cero");
                }
                RestClient.Post<AdLinInv>("lecturas", Lectura);
                // A new object replaces the saved one, and the notification makes the bindings
                // show it. Focus then returns to the barcode entry for the next scan.
                Lectura = NuevaLectura();
                UIHandler.RunOnUI(() =>
                {
                    OnPropertyChanged(nameof(Lectura));
                    txtCB.Focus();
                });
            }));
        }

        private void ComprobarLote()
        {
            if (string.IsNullOrEmpty(Lectura.Lote))
            {
                throw Aviso("Lectura", "Escanee un lote");
            }
        }

        private static RecInv NuevaLectura()
        {
            // StaticData.almacenSelec must already be set, both here and when the property
            // initializer runs at construction. The reading starts with esNoVisible true, the
            // opposite of what Buscar sets.
            return new RecInv { NroInv = (float)StaticData.almacenSelec.NroInv, esNoVisible = true };
        }
    }
}
