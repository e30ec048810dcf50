using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LecturaApp.Controls;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Base de los view models: avisa de los cambios a la vista y muestra al usuario los errores del trabajo
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Ejecuta el trabajo fuera del UI Thread; sus errores se muestran como mensaje segun su nivel
        /// </summary>
        protected void Ejecutar(Action trabajo)
        {
            UIHandler.RunOnThread(trabajo, MostrarError);
        }

        /// <summary>
        /// Error de validacion que se muestra al usuario como aviso
        /// </summary>
        protected static UIHandler.LevelException Aviso(string titulo, string mensaje)
        {
            return new UIHandler.LevelException(titulo, mensaje, UIHandler.MessageLevel.Warning);
        }

        private void MostrarError(Exception ex)
        {
            var error = ex as UIHandler.LevelException ?? new UIHandler.LevelException(ex, UIHandler.MessageLevel.Error);
            if (error.Nivel != UIHandler.MessageLevel.Debug)
            {
                UIHandler.Alert(error.titulo ?? "Error", error.Message, "Aceptar");
            }
        }
    }
}
