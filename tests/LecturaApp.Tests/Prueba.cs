/*
 * Base for the app's UI tests: its constructor starts the server on a port the system picks,
 * points StaticData.url at it, clears the chosen inventory, records every page alert and launches
 * MainActivity. Esperar polls a condition on the main thread for up to ten seconds, and Pagina,
 * Vm, Ir and Alerta build on it to wait for a page, its view model, a navigation or an alert.
 * Dispose unsubscribes and stops the server; the assembly attribute runs tests one at a time, so
 * no two tests share the static StaticData at once.
 */
using System.Diagnostics;
using EvnoRoApi;
using LecturaApp.Controls;
using LecturaApp.Droid;
using LecturaApp.ViewModels;
using LecturaApp.Views;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LecturaApp.Tests
{
    /// <summary>Starts the server stand-in on a free port and the app as Android does; alerts wait for the test's answer.</summary>
    public abstract class Prueba : IDisposable
    {
        protected readonly WebApplication servidor = Servidor.Crear(new[] { "--urls", "http://127.0.0.1:0" });
        protected readonly MainActivity actividad = new MainActivity();
        protected readonly List<AlertArguments> alertas = new List<AlertArguments>();

        protected Prueba()
        {
            servidor.Start();
            StaticData.url = servidor.Urls.First() + "/api/";
            StaticData.almacenSelec = null;
            // Alerts are added on the thread that raises them while Alerta reads the list on the
            // main thread, so both sides lock it.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (pagina, alerta) => { lock (alertas) alertas.Add(alerta); });
            actividad.PerformCreate(null);
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            servidor.StopAsync().Wait();
        }

        protected Datos datos => servidor.Services.GetRequiredService<Datos>();

        protected static MainPage shell => (MainPage)Application.Current.MainPage;

        /// <summary>Polls the condition on the main thread, so that it never sees a page half built.</summary>
        protected static void Esperar(Func<bool> condicion)
        {
            var reloj = Stopwatch.StartNew();
            var cumplida = false;
            while (true)
            {
                // The check is only queued, so the value read next may come from an earlier pass;
                // the loop retries every 10 ms until it holds or the assertion fails.
                Device.BeginInvokeOnMainThread(() => cumplida = condicion());
                if (cumplida)
                {
                    return;
                }
                Assert.True(reloj.Elapsed < TimeSpan.FromSeconds(10), "tiempo de espera agotado");
                Thread.Sleep(10);
            }
        }

        protected static T Pagina<T>() where T : Page
        {
            Esperar(() => shell.CurrentPage is T);
            return (T)shell.CurrentPage;
        }

        /// <summary>Waits for the alert with this title and answers it.</summary>
        protected AlertArguments Alerta(string titulo, bool respuesta = true)
        {
            AlertArguments alerta = null;
            Esperar(() => { lock (alertas) alerta = alertas.FirstOrDefault(a => a.Title == titulo); return alerta != null; });
            lock (alertas) alertas.Remove(alerta);
            // Completes the answer the app is awaiting, so its alert returns this value.
            alerta.SetResult(respuesta);
            return alerta;
        }

        /// <summary>Opens a page by its route from Inicio, as its buttons do.</summary>
        protected static T Ir<T>(string ruta) where T : Page
        {
            var inicio = Pagina<Home>();
            Device.BeginInvokeOnMainThread(() => ((HomeViewModel)inicio.BindingContext).Ir.Execute(ruta));
            return Pagina<T>();
        }

        /// <summary>The page's entry with this placeholder, for those without a name.</summary>
        protected static Entry Campo(ContentPage pagina, string placeholder)
        {
            // Some pages wrap their layout in a ScrollView; First throws if no entry has this
            // placeholder.
            var contenido = pagina.Content is ScrollView scroll ? scroll.Content : pagina.Content;
            return ((Layout<View>)contenido).Children.OfType<Entry>().First(e => e.Placeholder == placeholder);
        }

        protected static TVm Vm<TVm>(Page pagina) where TVm : BaseViewModel
        {
            Esperar(() => pagina.BindingContext is TVm);
            return (TVm)pagina.BindingContext;
        }
    }
}
