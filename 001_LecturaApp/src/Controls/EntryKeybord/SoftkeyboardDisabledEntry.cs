namespace LecturaApp.Controls.EntryKeybord {
    using Xamarin.Forms;

    /// <summary>
    /// Control Soft keyboard disabled entry, Control de entrada, que INHIBE el teclado virtual del SO
    /// Este control deberia de set utilizado para entradas de datos meramente implementado con USB o Bluetooth HID
    /// donde el usuario no debe de interactuar con el teclado virtual del SO
    /// </summary>
    public class SoftkeyboardDisabledEntry : Entry {

        /// <summary>
        /// Constructor del control
        /// </summary>
        public SoftkeyboardDisabledEntry() {
        }
    }
}
