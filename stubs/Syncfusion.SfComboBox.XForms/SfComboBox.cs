// Stand-in for Syncfusion's SfComboBox (Syncfusion.SfComboBox.XForms), which is not served here: a view that
// holds its list, the chosen item and its text, without drawing anything.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : View
    {
        object selectedItem;

        public IEnumerable DataSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public string Text { get; set; }
        public bool IsEditableMode { get; set; }
        public string Watermark { get; set; }

        /// <summary>Choosing an item shows its display member as the text.</summary>
        public object SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                Text = DisplayMemberPath == null ? value?.ToString() : value?.GetType().GetProperty(DisplayMemberPath).GetValue(value)?.ToString();
            }
        }
    }
}
