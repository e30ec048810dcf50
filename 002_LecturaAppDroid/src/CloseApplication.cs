using Android.App;
using LecturaApp.Controls;
using LecturaApp.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(CloseApplication))]
namespace LecturaApp.Droid
{
    /// <summary>
    /// Cierra la App terminando la actividad y las de su tarea
    /// </summary>
    public class CloseApplication : ICloseApplication
    {
        public void closeApplication()
        {
            ((Activity)Forms.Context).FinishAffinity();
        }
    }
}
