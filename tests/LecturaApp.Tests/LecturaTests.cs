/*
 * Exercises the Lectura counting page against the inventory data in datos. Scanning a lot shows
 * its counted quantity, and each save adds a count for a location. Missing input or a missing
 * inventory only raises alerts.
 */
using LecturaApp.Controls;
using LecturaApp.ViewModels;
using LecturaApp.Views;
using Syncfusion.SfNumericUpDown.XForms;
using Xamarin.Forms;
using Xunit;

namespace LecturaApp.Tests
{
    public class LecturaTests : Prueba
    {
        /// <summary>
        /// Lectura needs a chosen inventory. Without one it sends the user to Configuracion, as the
        /// last test shows.
        /// </summary>
        Lectura Abrir()
        {
            StaticData.almacenSelec = datos.Inventarios[0];
            return Ir<Lectura>("Lectura");
        }

        [Fact]
        public void Lectura_cuenta_un_lote_del_inventario()
        {
            var pagina = Abrir();
            var vm = Vm<LecturaViewModel>(pagina);
            var txtCB = pagina.FindByName<Entry>("txtCB");
            txtCB.Text = "L100";
            txtCB.SendCompleted();
            Esperar(() => vm.Lectura.esVisible);
            Assert.Equal(42, vm.Lectura.CantidadSql);
            Assert.Equal(2, vm.Lectura.Lineas);
            var numericUpDown = pagina.FindByName<SfNumericUpDown>("numericUpDown");
            numericUpDown.Focus();
            // The palet control cannot take focus: calling Focus leaves IsFocused false.
            Assert.False(numericUpDown.IsFocused);

            // The lot is entered again on each save, because a save clears txtCB.
            void guardar(string cantidad, string empla, double palets)
            {
                txtCB.Text = "L100";
                Campo(pagina, "Cantidad").Text = cantidad;
                pagina.FindByName<Entry>("txtEmpla").Text = empla;
                numericUpDown.Value = palets;
                vm.Guardar.Execute(null);
                Esperar(() => txtCB.Text == null);
            }
            // The first two saves land on the same line, so the location match ignores case: 30 +
            // 5 + 3 = 38. N-03 gets a new line with 4 units and zero stock, while the line counted
            // at 12 is left untouched.
            guardar("5", "n-01", 1);
            guardar("3", "N-01", 0);
            guardar("4", "N-03", 1);

            var lineas = datos.Lineas.Where(l => l.Lote == "L100").ToList();
            Assert.Equal(new[] { 38d, 12, 4 }, lineas.Select(l => l.Recuento));
            Assert.Equal(new double?[] { 2, 1, 1 }, lineas.Select(l => l.PaletsRec));
            Assert.Equal(0, lineas[2].Stock);
            // After a save, focus is back on the lot field for the next scan.
            Assert.True(txtCB.IsFocused);
        }

        [Fact]
        public void Lectura_sin_lote_o_sin_cantidad_avisa_y_no_envia()
        {
            var pagina = Abrir();
            var vm = Vm<LecturaViewModel>(pagina);
            pagina.FindByName<Entry>("txtCB").SendCompleted();
            Assert.Equal("Escanee un lote", Alerta("Lectura").Message);

            pagina.FindByName<Entry>("txtCB").Text = "L100";
            vm.Guardar.Execute(null);
            Assert.Equal("La cantidad debe ser mayor que cero", Alerta("Lectura").Message);
            // Neither warning changes the stored counts.
            Assert.Equal(new[] { 30d, 12 }, datos.Lineas.Select(l => l.Recuento));
        }

        [Fact]
        public void Lectura_sin_inventario_lleva_a_Configuracion()
        {
            Ir<Lectura>("Lectura");
            Alerta("Inventario no seleccionado");
            Pagina<Configuracion>();
        }
    }
}
