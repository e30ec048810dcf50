/*
 * Drives the running app through its Android activity to check start-up, the Home, Configuracion
 * and Lectura pages, the back button and the behaviour without a server. Each test navigates with
 * the shared helpers, acts on named controls or view-model commands, and then asserts on alerts,
 * StaticData.almacenSelec or the activity state.
 */
using Android.Content;
using Android.Views.InputMethods;
using LecturaApp.Controls;
using LecturaApp.ViewModels;
using LecturaApp.Views;
using ModelsEvnoRo.Models;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace LecturaApp.Tests
{
    public class ArranqueTests : Prueba
    {
        [Fact]
        public void MainActivity_arranca_App_con_sus_pestanas_e_Inicio_primero()
        {
            Assert.IsType<App>(Application.Current);
            Assert.Equal(new[] { "Inicio", "Lectura", "Reubicar", "Entradas", "Configuración" }, shell.CurrentItem.Items.Select(s => s.Title));
            Pagina<Home>();
        }

        [Fact]
        public void Inicio_muestra_el_inventario_y_abre_paginas_por_su_ruta()
        {
            // Reads the first child of the Home page's StackLayout, so these casts fail if that
            // layout changes.
            Label inventario(Home inicio) => (Label)((StackLayout)inicio.Content).Children[0];
            Assert.Equal("Sin inventario", inventario(Pagina<Home>()).Text);

            Ir<Configuracion>("Configuracion");
            // The selection is set while Configuracion is on top. After going back, Home is
            // expected to show the first inventory's description, so Home must read it again when
            // it reappears.
            StaticData.almacenSelec = datos.Inventarios[0];
            actividad.OnBackPressed();
            Assert.Equal("Inventario anual almacén norte", inventario(Pagina<Home>()).Text);
        }

        [Fact]
        public void Configuracion_elige_el_inventario_de_la_lista_del_servidor()
        {
            var pagina = Ir<Configuracion>("Configuracion");
            var comboBox = pagina.FindByName<SfComboBox>("comboBox");
            Assert.False(Shell.GetTabBarIsVisible(pagina));
            // The list is filled after the page opens, so the test waits for DataSource before
            // using it.
            Esperar(() => comboBox.DataSource != null);
            var seleccionar = Vm<ConfiguracionViewModel>(pagina).Seleccionar;

            // With no item chosen, the command only raises an alert and leaves
            // StaticData.almacenSelec null.
            seleccionar.Execute(null);
            Assert.Equal("Seleccione un inventario", Alerta("Configuración").Message);
            Assert.Null(StaticData.almacenSelec);

            comboBox.SelectedItem = ((List<AdCabInv>)comboBox.DataSource).Last();
            seleccionar.Execute(null);
            // The tab bar is hidden on Configuracion and shows again once an inventory is chosen.
            // Choosing the last item gives NroInv 2.
            Esperar(() => Shell.GetTabBarIsVisible(pagina));
            Assert.Equal(2, StaticData.almacenSelec.NroInv);
            Assert.Contains("Recuento almacén sur", pagina.FindByName<Label>("txtSelec").Text);
        }

        [Fact]
        public void Atras_vuelve_y_en_la_raiz_pregunta_antes_de_cerrar()
        {
            Ir<Configuracion>("Configuracion");
            actividad.OnBackPressed();
            Pagina<Home>();
            Assert.False(actividad.IsFinishing);

            // At the root, the first prompt is answered through the false argument and the
            // activity stays open. The prompt from the next press is answered by the plain call,
            // and that finishes the activity.
            actividad.OnBackPressed();
            Assert.Equal("Desea salir de la aplicación?", Alerta("Salir", false).Message);
            Assert.False(actividad.IsFinishing);

            actividad.OnBackPressed();
            Alerta("Salir");
            Esperar(() => actividad.IsFinishing);
        }

        [Fact]
        public void El_lector_no_muestra_el_teclado_en_pantalla()
        {
            StaticData.almacenSelec = datos.Inventarios[0];
            var txtCB = Ir<Lectura>("Lectura").FindByName<Entry>("txtCB");
            var teclado = (InputMethodManager)actividad.GetSystemService(Context.InputMethodService);
            var control = Platform.GetRenderer(txtCB).Control;

            // The entry takes focus, but the input method accepts no text, either on focus or
            // after a click on the native control.
            Assert.True(txtCB.Focus());
            Assert.False(teclado.IsAcceptingText);
            control.PerformClick();
            Assert.False(teclado.IsAcceptingText);
        }

        [Fact]
        public async Task Sin_servidor_se_muestra_un_error_en_vez_de_cerrarse()
        {
            // The server is stopped first, so loading Configuracion must end in an Error alert
            // with an Aceptar button.
            await servidor.StopAsync();
            Ir<Configuracion>("Configuracion");
            Assert.Equal("Aceptar", Alerta("Error").Cancel);
        }
    }
}
