using Xamarin.Forms;

namespace LecturaApp.ViewModels
{
    public class LecturaViewModel : BaseViewModel
    {
        public LecturaViewModel(Entry txtCB)
        {
        }
    }
}
