using LecturaApp.Controls;
using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    /// <summary>
    /// Inicio: muestra el inventario seleccionado y abre las paginas por su ruta
    /// </summary>
    public class HomeViewModel : BaseViewModel
    {
        public string Inventario { get; } = StaticData.almacenSelec?.Descripcion ?? "Sin inventario";

        public Command<string> Ir { get; } = new Command<string>(async ruta => await Shell.Current.GoToAsync(ruta));
    }
}
