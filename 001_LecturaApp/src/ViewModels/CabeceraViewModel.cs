/*
 * Loads clients, sections and earlier deliveries from the server off the UI thread, then fills the
 * five combo boxes on the UI thread. Siguiente checks that a client and a section are chosen and
 * copies the selections into Cabecera. It then publishes Cabecera as StaticData.cabecera together
 * with an empty NuevaLineaEntrada, and pushes the Lineas page. Errors in either job are reported
 * through the base class's Ejecutar.
 */
using System.Collections.Generic;
using System.Linq;
using LecturaApp.Controls;
using LecturaApp.Views;
using ModelsEvnoRo.Models;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Cabecera de una entrada; Siguiente la deja en StaticData.cabecera y abre sus lineas
    /// </summary>
    public class CabeceraViewModel : BaseViewModel
    {
        public CabeceraEntrada Cabecera { get; } = new CabeceraEntrada();

        public Command Siguiente { get; }

        public CabeceraViewModel(SfComboBox comboBox, SfComboBox comboBoxDest, SfComboBox comboBoxSec, SfComboBox comboBoxPro, SfComboBox comboBoxTrans)
        {
            Ejecutar(() =>
            {
                var clientes = RestClient.Get<List<AdCodCli>>("clientes");
                var secciones = RestClient.Get<List<Seccion>>("secciones");
                var entradas = RestClient.Get<List<CabeceraEntrada>>("entradas");
                UIHandler.RunOnUI(() =>
                {
                    comboBox.DataSource = clientes;
                    comboBoxDest.DataSource = clientes;
                    comboBoxSec.DataSource = secciones;
                    // The provider and carrier combos list each distinct value from earlier
                    // deliveries. Siguiente later reads the Text of these two combos, not a
                    // selected item.
                    comboBoxPro.DataSource = entradas.Select(x => x.ProDes).Distinct().ToList();
                    comboBoxTrans.DataSource = entradas.Select(x => x.Transpor).Distinct().ToList();
                });
            });
            Siguiente = new Command(() => Ejecutar(() =>
            {
                // Client and section are required. The destinatario is optional and becomes null
                // when none is picked.
                if (!(comboBox.SelectedItem is AdCodCli cliente) || !(comboBoxSec.SelectedItem is Seccion seccion))
                {
                    throw Aviso("Entradas", "Seleccione cliente y sección");
                }
                Cabecera.Codcli = cliente.CodCli;
                Cabecera.Destinatario = (comboBoxDest.SelectedItem as AdCodCli)?.CodCli;
                Cabecera.Seccion = seccion.ID;
                Cabecera.ProDes = comboBoxPro.Text;
                Cabecera.Transpor = comboBoxTrans.Text;
                // The header is published and nuevaLinea is reset before Lineas is pushed, so the
                // lines page gets this header and no new-article data left over from an earlier
                // one.
                StaticData.cabecera = Cabecera;
                StaticData.nuevaLinea = new NuevaLineaEntrada();
                UIHandler.NavPush(new Lineas());
            }));
        }
    }
}
