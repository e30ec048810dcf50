/*
 * Walks the goods-in flow. On the Cabecera page the test picks a client, a section and a province,
 * and its Siguiente command opens Lineas, where scanned lots, locations and units are saved into
 * an albarán. An unknown lot needs the NewArt page first, and the final checks read the records
 * kept in datos.
 */
using LecturaApp.ViewModels;
using LecturaApp.Views;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xunit;

namespace LecturaApp.Tests
{
    public class EntradasTests : Prueba
    {
        /// <summary>
        /// Chooses the first entry of the named combo box once its list has been filled.
        /// </summary>
        static void Elegir(Page pagina, string nombre)
        {
            var comboBox = pagina.FindByName<SfComboBox>(nombre);
            Esperar(() => comboBox.DataSource != null);
            comboBox.SelectedItem = comboBox.DataSource.Cast<object>().First();
        }

        [Fact]
        public void Entradas_registra_un_albaran_con_un_lote_conocido_y_uno_nuevo()
        {
            var cabecera = Ir<Cabecera>("Entradas");
            Elegir(cabecera, "comboBox");
            Elegir(cabecera, "comboBoxSec");
            // The province is typed as free text rather than chosen from the list.
            cabecera.FindByName<SfComboBox>("comboBoxPro").Text = "Vigo";
            Vm<CabeceraViewModel>(cabecera).Siguiente.Execute(null);

            var lineas = Pagina<Lineas>();
            Entry campo(string nombre) => lineas.FindByName<Entry>(nombre);
            // Completing the lot scan moves focus to the location field. The palet count is then
            // derived from the units, so the helper waits until the field shows the expected
            // value.
            void linea(string lote, string empla, string unidades, string palets)
            {
                campo("txtCB").Text = lote;
                campo("txtCB").SendCompleted();
                Assert.True(campo("txtAlmacenaje").IsFocused);
                campo("txtAlmacenaje").Text = empla;
                campo("txtUnidades").Text = unidades;
                Esperar(() => campo("txtPalets").Text == palets);
            }
            linea("L100", "N-03", "50", "2");
            // Gross and net weights are filled in for the known lot L100.
            Assert.Equal(new[] { "75", "60" }, new[] { campo("txtBruto").Text, campo("txtNeto").Text });
            // Completing the net field saves the line, just as the Guardar command does.
            campo("txtNeto").SendCompleted();
            Assert.Equal("Línea guardada en el albarán 501", Alerta("Entradas").Message);

            // A saved line clears the lot field, ready for the next scan.
            Esperar(() => campo("txtCB").Text == null);
            var vm = Vm<LineasViewModel>(lineas);
            vm.NuevoArt.Execute(null);
            var articulo = Pagina<NewArt>();
            Campo(articulo, "Descripción").Text = "Tuercas M8";
            Campo(articulo, "Unidades por palet").Text = "100";
            Campo(articulo, "Almacén").Text = "N";
            actividad.OnBackPressed();
            // Returning from NewArt gives Lineas a new binding context, so commands are fetched
            // again instead of being taken from the earlier vm.
            Esperar(() => lineas.BindingContext != vm);
            // With 100 units per palet entered for L300, 250 units are expected to give 3 palets.
            linea("L300", "N-02", "250", "3");
            Vm<LineasViewModel>(lineas).Guardar.Execute(null);
            Assert.Equal("Línea guardada en el albarán 501", Alerta("Entradas").Message);

            Assert.Equal("Vigo", datos.Entradas.Single(e => e.Nroalb == 501).ProDes);
            Assert.Equal(new[] { "L100", "L300" }, datos.LineasEntrada[501].Select(l => l.Lote));
            // The unknown lot is created with the article data typed on NewArt and with client
            // code C001.
            Assert.Equal(new[] { "Tuercas M8", "N", "C001" }, datos.Lotes.Where(l => l.Lote == "L300").SelectMany(l => new[] { l.Texto, l.Almacen, l.Codcli }));
            // The two new locations come after the two records already held in
            // datos.Emplazamientos.
            Assert.Equal(new[] { "L100 N-03 50", "L300 N-02 250" }, datos.Emplazamientos.Skip(2).Select(e => $"{e.Lote} {e.Empla} {e.Unidades}"));
        }

        [Fact]
        public void Entradas_avisan_sin_seccion_sin_unidades_y_con_lote_desconocido_sin_articulo()
        {
            var cabecera = Ir<Cabecera>("Entradas");
            Elegir(cabecera, "comboBox");
            Vm<CabeceraViewModel>(cabecera).Siguiente.Execute(null);
            Assert.Equal("Seleccione cliente y sección", Alerta("Entradas").Message);

            Elegir(cabecera, "comboBoxSec");
            Vm<CabeceraViewModel>(cabecera).Siguiente.Execute(null);
            var lineas = Pagina<Lineas>();
            var guardar = Vm<LineasViewModel>(lineas).Guardar;
            lineas.FindByName<Entry>("txtCB").Text = "L300";
            lineas.FindByName<Entry>("txtCB").SendCompleted();
            // With the lot scanned but no units, the save warns about the units. Once units are
            // set, L300, which was never created in this test, is rejected as unknown.
            guardar.Execute(null);
            Assert.Equal("Escanee el lote e indique las unidades", Alerta("Entradas").Message);
            lineas.FindByName<Entry>("txtUnidades").Text = "5";
            guardar.Execute(null);
            Assert.Equal("Lote desconocido: indique los datos del nuevo artículo", Alerta("Entradas").Message);
            // None of the warned attempts changes datos.Entradas, which still holds a single
            // record.
            Assert.Single(datos.Entradas);
        }
    }
}
