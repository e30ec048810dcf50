// Stand-in for Syncfusion's SfNumericUpDown (Syncfusion.SfNumericUpDown.XForms), which is not served here: a view
// with a bindable value that tells when it gains or loses focus, without drawing anything.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfNumericUpDown.XForms
{
    public class FocusEventArgs : EventArgs
    {
        public bool HasFocus { get; set; }
    }

    public class SfNumericUpDown : View
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SfNumericUpDown), 0d, BindingMode.TwoWay);

        public SfNumericUpDown()
        {
            Focused += (sender, e) => FocusChanged?.Invoke(this, new FocusEventArgs { HasFocus = true });
            Unfocused += (sender, e) => FocusChanged?.Invoke(this, new FocusEventArgs { HasFocus = false });
        }

        public event EventHandler<FocusEventArgs> FocusChanged;

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public double Minimum { get; set; }
    }
}
