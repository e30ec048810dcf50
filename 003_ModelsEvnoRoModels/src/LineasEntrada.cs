using System;
using System.ComponentModel;

namespace ModelsEvnoRo.Models
{
    /// <summary>
    /// Only Unidades, Palets, Bruto and Neto raise PropertyChanged when set; Lote, Empla, ObserLin
    /// and AlmacenLote change silently.
    /// </summary>
    public class LineasEntrada : INotifyPropertyChanged

    {
        public event PropertyChangedEventHandler PropertyChanged;
        public string Lote { get; set; }
        /// <summary>
        /// Public backing store for Unidades; assigning it directly raises no event, and the same
        /// holds for _Palets, _Bruto and _Neto.
        /// </summary>
        public Nullable<double> _Unidades { get; set; }
        public Nullable<double> Unidades
        {
            get { return _Unidades; }
            // Fires on every assignment, even when the value is unchanged, and only after storing,
            // so handlers read the new value.
            set { _Unidades = value; OnPropertyChanged("Unidades"); }
        }
        public string Empla { get; set; }
        public string ObserLin { get; set; }
        public string AlmacenLote { get; set; }
        public Nullable<double> _Palets { get; set; }
        public Nullable<double> Palets
        {
            get { return _Palets; }
            set { _Palets = value; OnPropertyChanged("Palets"); }
        }
        public Nullable<double> _Bruto { get; set; }
        public Nullable<double> Bruto
        {
            get { return _Bruto; }
            set { _Bruto = value; OnPropertyChanged("Bruto"); }
        }
        public Nullable<double> _Neto { get; set; }
        public Nullable<double> Neto
        {
            get { return _Neto; }
            set { _Neto = value; OnPropertyChanged("Neto"); }
        }
        /// <summary>
        /// CallerMemberName supplies the calling member's name, so a setter can call this without
        /// passing a string.
        /// </summary>
        public void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// The setters here call this with literal names, which must match the property names for
        /// listeners to see the change.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
