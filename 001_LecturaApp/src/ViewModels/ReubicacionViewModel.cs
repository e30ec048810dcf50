namespace LecturaApp.ViewModels
{
    public class ReubicacionViewModel : BaseViewModel
    {
    }
}
