/*
 * Checks the relocation flow. Buscar opens Reubicar and submits a lot, and one of the lot's
 * locations opens the ListaUbi list. Picking a target there moves that record and returns to Home.
 */
using LecturaApp.ViewModels;
using LecturaApp.Views;
using ModelsEvnoRo.Models;
using Xamarin.Forms;
using Xunit;

namespace LecturaApp.Tests
{
    public class ReubicarTests : Prueba
    {
        ReubicacionViewModel Buscar(string lote)
        {
            var pagina = Ir<Reubicacion>("Reubicar");
            Campo(pagina, "Lote").Text = lote;
            Campo(pagina, "Lote").SendCompleted();
            return Vm<ReubicacionViewModel>(pagina);
        }

        [Fact]
        public void Reubicar_mueve_un_emplazamiento_del_lote_a_otra_ubicacion()
        {
            var vm = Buscar("L100");
            Esperar(() => vm.Emplazamientos != null);
            Assert.Equal(new[] { "N-01", "N-02" }, vm.Emplazamientos.Select(e => e.Empla));

            // The command on the second location opens ListaUbi, which lists N-01 to N-03.
            vm.Emplazamientos[1].selectUbi.Execute(null);
            var lista = Pagina<ListaUbi>().FindByName<ListView>("UbiListView");
            Esperar(() => lista.ItemsSource != null);
            var ubicaciones = (List<Ubicaciones>)lista.ItemsSource;
            Assert.Equal(new[] { "N-01", "N-02", "N-03" }, ubicaciones.Select(u => u.Ubicacion));

            // Picking the location the record already has only raises a warning. Picking N-03
            // moves the record, so N-02 is replaced by N-03 in datos.
            ubicaciones[1].selectUbi.Execute(null);
            Assert.Equal("El lote ya está en N-02", Alerta("Reubicar").Message);
            ubicaciones[2].selectUbi.Execute(null);
            Assert.Equal("Lote L100 reubicado en N-03", Alerta("Reubicar").Message);
            Pagina<Home>();
            Assert.Equal(new[] { "N-01", "N-03" }, datos.Emplazamientos.Where(e => e.Lote == "L100").Select(e => e.Empla));
        }

        [Fact]
        public void Reubicar_avisa_sin_lote_y_sin_emplazamientos()
        {
            // An empty lot is rejected before any search, and a lot with no locations gets its own
            // alert.
            var vm = Buscar("");
            Assert.Equal("Escanee un lote", Alerta("Reubicar").Message);
            vm.Lote = "L999";
            vm.Buscar.Execute(null);
            Assert.Equal("El lote L999 no tiene emplazamientos", Alerta("Reubicar").Message);
        }
    }
}
