using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    public class ListaUbiViewModel : BaseViewModel
    {
        public ListaUbiViewModel(ListView UbiListView)
        {
        }
    }
}
