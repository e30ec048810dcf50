using Syncfusion.XForms.ComboBox;

namespace LecturaApp.ViewModels
{
    public class CabeceraViewModel : BaseViewModel
    {
        public CabeceraViewModel(SfComboBox comboBox, SfComboBox comboBoxDest, SfComboBox comboBoxSec, SfComboBox comboBoxPro, SfComboBox comboBoxTrans)
        {
        }
    }
}
