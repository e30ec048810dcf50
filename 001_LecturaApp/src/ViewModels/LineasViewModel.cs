/*
 * Builds one LineasEntrada at a time for the header in StaticData.cabecera. Return in the barcode
 * entry looks up the lote; if the server lacks it, a Lotes is composed from StaticData.nuevaLinea
 * and marked as new. Each change of Unidades recomputes bruto, neto and palets from the lote's
 * per-unit values. The return keys chain focus from the barcode entry to the net-weight entry,
 * whose return saves the line. Saving posts the header, the line and any new lote, keeps the
 * returned delivery number in the shared header, and resets the line state.
 */
using System;
using LecturaApp.Controls;
using LecturaApp.Views;
using ModelsEvnoRo.Models;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Lineas de la entrada de StaticData.cabecera; con el lote conocido, las unidades dan el bruto, el neto y los palets
    /// </summary>
    public class LineasViewModel : BaseViewModel
    {
        /// <summary>Lote de la linea: el del servidor o, si no lo tiene, el formado con el nuevo articulo</summary>
        private Lotes lote;
        /// <summary>
        /// True when the server did not know the lote. Only then is the lote sent as NLinE for the
        /// server to add.
        /// </summary>
        private bool loteNuevo;

        public LineasEntrada Linea { get; private set; }

        public Command NuevoArt { get; } = new Command(() => UIHandler.NavPush(new NewArt()));

        public Command Guardar { get; }

        public LineasViewModel(Entry txtCB, Entry txtAlmacenaje, Entry txtUnidades, Entry txtPalets, Entry txtBruto, Entry txtNeto)
        {
            // Lines are always created through NuevaLinea so that each one carries the Unidades
            // handler.
            Linea = NuevaLinea();
            // Se asignan, no se suscriben: la pagina crea un view model en cada aparicion
            txtCB.ReturnCommand = new Command(() =>
            {
                // The lookup runs off the UI thread, while focus moves to the almacenaje entry at
                // once without waiting for the server.
                Ejecutar(BuscarLote);
                txtAlmacenaje.Focus();
            });
            txtAlmacenaje.ReturnCommand = new Command(() => txtUnidades.Focus());
            txtUnidades.ReturnCommand = new Command(() => txtPalets.Focus());
            txtPalets.ReturnCommand = new Command(() => txtBruto.Focus());
            txtBruto.ReturnCommand = new Command(() => txtNeto.Focus());
            // The same command saves from the net-weight entry's return key and from the Guardar
            // binding.
            txtNeto.ReturnCommand = Guardar = new Command(() => Ejecutar(() =>
            {
                // A null Unidades is rejected as well, since a lifted comparison with null is
                // false.
                if (string.IsNullOrEmpty(Linea.Lote) || !(Linea.Unidades > 0))
                {
                    throw Aviso("Entradas", "Escanee el lote e indique las unidades");
                }
                // If the lote is unknown and there is no new-article text, lote stays null. The
                // line cannot be saved until the article data is entered and the barcode is looked
                // up again.
                if (lote == null)
                {
                    throw Aviso("Entradas", "Lote desconocido: indique los datos del nuevo artículo");
                }
                var envio = new EnvioEntrada { CabE = StaticData.cabecera, LinE = Linea, NLinE = loteNuevo ? lote : null };
                // The shared header, which is posted again with every later line, keeps the
                // returned delivery number.
                StaticData.cabecera.Nroalb = RestClient.Post<double>("entradas", envio);
                UIHandler.Alert("Entradas", "Línea guardada en el albarán " + StaticData.cabecera.Nroalb, "Aceptar");
                // The new-article data, the lote and the line are all cleared so the next scan
                // starts fresh. The new Linea gets its own Unidades handler.
                StaticData.nuevaLinea = new NuevaLineaEntrada();
                lote = null;
                Linea = NuevaLinea();
                UIHandler.RunOnUI(() =>
                {
                    OnPropertyChanged(nameof(Linea));
                    txtCB.Focus();
                });
            }));
        }

        private LineasEntrada NuevaLinea()
        {
            var linea = new LineasEntrada();
            // Only Unidades changes trigger a recompute, so the Bruto, Neto and Palets that
            // Calcular writes do not loop back into it.
            linea.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(LineasEntrada.Unidades))
                {
                    Calcular();
                }
            };
            return linea;
        }

        /// <summary>
        /// Busca el lote en el servidor; si no lo tiene y hay datos del nuevo articulo, el lote se forma con ellos
        /// </summary>
        private void BuscarLote()
        {
            lote = RestClient.Get<Lotes>("lotes/" + Linea.Lote);
            // loteNuevo is set before the lote is composed, so it stays true even when there is no
            // article text and lote remains null.
            loteNuevo = lote == null;
            var art = StaticData.nuevaLinea;
            // The composed lote takes its section and client from the current header and the
            // scanned code as its Lote.
            if (loteNuevo && !string.IsNullOrEmpty(art.Texto))
            {
                lote = new Lotes
                {
                    Seccion = StaticData.cabecera.Seccion, Codcli = StaticData.cabecera.Codcli, Lote = Linea.Lote,
                    Texto = art.Texto, Familia = art.Familia, RefCli = art.RefCliLote, Embalaje = art.Embalaje,
                    BrutoUnidad = art.BrutoUnidad, NetoUnidad = art.NetoUnidad, Valorase = art.Valorase,
                    Condicion = art.CondicionLote, Obser1 = art.Obser1, Obser2 = art.Obser2, Ubicacion = art.Ubicacion,
                    Almacen = art.AlmacenLote, TALMACENAJE = art.TAlmacenaje, Tipo1 = art.Tipo1, UniPalet = art.UniPalet
                };
            }
            Linea.AlmacenLote = lote?.Almacen;
            // Calcular writes bound properties of Linea, so it is sent to the UI thread.
            UIHandler.RunOnUI(Calcular);
        }

        private void Calcular()
        {
            if (lote != null && Linea.Unidades != null)
            {
                // Example: 12 units at a BrutoUnidad of 2 and a NetoUnidad of 1 give a Bruto of 24
                // and a Neto of 12.
                Linea.Bruto = Linea.Unidades * lote.BrutoUnidad;
                Linea.Neto = Linea.Unidades * lote.NetoUnidad;
                // Palets is computed only when UniPalet is positive, which avoids dividing by
                // zero. Otherwise the palets already entered are kept.
                if (lote.UniPalet > 0)
                {
                    Linea.Palets = Math.Ceiling(Linea.Unidades.Value / lote.UniPalet.Value);
                }
            }
        }
    }
}
