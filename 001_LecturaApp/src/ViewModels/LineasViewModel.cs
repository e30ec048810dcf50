using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    public class LineasViewModel : BaseViewModel
    {
        public LineasViewModel(Entry txtCB, Entry txtAlmacenaje, Entry txtUnidades, Entry txtPalets, Entry txtBruto, Entry txtNeto)
        {
        }
    }
}
