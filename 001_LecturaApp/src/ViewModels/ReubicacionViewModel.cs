/*
 * Lote is bound from the page. Buscar requires it, fetches the lote's emplazamientos off the UI
 * thread and, when there are any, gives each a selectUbi command, then publishes the list and
 * notifies the view on the UI thread. Selecting an emplazamiento stores it in
 * StaticData.emplaSelec and pushes ListaUbi.
 */
using System.Collections.Generic;
using LecturaApp.Controls;
using LecturaApp.Views;
using ModelsEvnoRo.Models;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Emplazamientos de un lote; al elegir uno se abre la lista de ubicaciones a las que moverlo
    /// </summary>
    public class ReubicacionViewModel : BaseViewModel
    {
        public string Lote { get; set; }

        public List<AdEmpla> Emplazamientos { get; private set; }

        public Command Buscar { get; }

        public ReubicacionViewModel()
        {
            Buscar = new Command(() => Ejecutar(() =>
            {
                if (string.IsNullOrEmpty(Lote))
                {
                    throw Aviso("Reubicar", "Escanee un lote");
                }
                var emplazamientos = RestClient.Get<List<AdEmpla>>("emplazamientos/" + Lote);
                // An empty result is shown as an Info-level message rather than an error. The
                // earlier Emplazamientos list stays, because the throw comes before it is
                // replaced.
                if (emplazamientos.Count == 0)
                {
                    throw new UIHandler.LevelException("Reubicar", "El lote " + Lote + " no tiene emplazamientos", UIHandler.MessageLevel.Info);
                }
                foreach (var empla in emplazamientos)
                {
                    empla.selectUbi = new Command(() =>
                    {
                        // emplaSelec must be set before ListaUbi is created, because the
                        // ListaUbiViewModel constructor reads it.
                        StaticData.emplaSelec = empla;
                        UIHandler.NavPush(new ListaUbi());
                    });
                }
                Emplazamientos = emplazamientos;
                UIHandler.RunOnUI(() => OnPropertyChanged(nameof(Emplazamientos)));
            }));
        }
    }
}
