/*
 * Acts as the application's Shell. The constructor registers a fixed set of route names for page
 * types so that views can navigate by name, for example Shell.Current.GoToAsync("Configuracion").
 * It also handles the hardware back button. On the root page it asks the user to confirm before
 * exiting, and on any deeper page it pops one page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LecturaApp.Controls;
using LecturaApp.Views;
using Xamarin.Forms;


namespace LecturaApp
{
    public partial class MainPage : Shell
    {

        /// <summary>
        /// Exposes the same dictionary that RegisterRoutes fills, so callers see the name-to-page
        /// mapping that was registered with Shell routing.
        /// </summary>
        public Dictionary<string, Type> Routes { get { return routes; } }
        private Dictionary<string, Type> routes = new Dictionary<string, Type>();

        public MainPage()
        {
            InitializeComponent();
            RegisterRoutes();
        }
        /// <summary>
        /// Called once, from the constructor. Dictionary.Add throws on a repeated key, so each
        /// route name must be unique in this list.
        /// </summary>
        private void RegisterRoutes()
        {
            routes.Add("Configuracion", typeof(Configuracion));
            routes.Add("Lectura", typeof(Lectura));
            routes.Add("Inicio", typeof(Home));
            routes.Add("Reubicar", typeof(Reubicacion));
            routes.Add("Entradas", typeof(Cabecera));

            foreach (var x in routes)
            {
                Routing.RegisterRoute(x.Key, x.Value);
            }
        }

        /// <summary>
        /// Returns true in both branches, so Shell never handles the press itself from here. The
        /// exit confirmation is queued with BeginInvokeOnMainThread, so the method returns before
        /// the user answers.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var pagina = Shell.Current.CurrentItem.CurrentItem.Stack;
            var ret = true;
            // A stack of exactly one page means the current section is at its root, so going back
            // would leave the app rather than pop a page.
            if (pagina.Count() == 1)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    bool salir = await Application.Current.MainPage.DisplayAlert("Salir", "Desea salir de la aplicación?", "Si", "No");
                    if (salir)
                    {
                        if (Application.Current.MainPage.GetType() == typeof(MainPage))
                        {
                            // If the Shell navigation stack holds any non-null page, the default
                            // back behaviour is used instead of closing the app.
                            if (Shell.Current.Navigation.NavigationStack.Where(x => x != null).Any())
                            {
                                ret = base.OnBackButtonPressed();
                                return;
                            }
                        }

                        // Closing goes through a platform service. The null-conditional call means
                        // nothing happens when no ICloseApplication implementation is registered.
                        DependencyService.Get<ICloseApplication>()?.closeApplication();
                        ret = true;
                    }

                });
                return ret;
            }
            else
            {
                // When the section has more than one page, the top page is popped without asking.
                // The task is not awaited, and the press is reported as handled.
                Shell.Current.Navigation.PopAsync();
                return true;
            }
        }
    }
}
