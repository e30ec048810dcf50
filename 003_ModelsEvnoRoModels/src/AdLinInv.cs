/*
 * Plain data holder in which Stock and Recuento are non-nullable and read 0 when unset, while
 * every other number is nullable and reads null.
 */
namespace ModelsEvnoRo.Models
{
    public class AdLinInv
    {
        public double? NroInv { get; set; }
        public string Lote { get; set; }
        public double? Entradas { get; set; }
        public double? Salidas { get; set; }
        public double Stock { get; set; }
        public double Recuento { get; set; }
        public string Empla { get; set; }
        public double? Palets { get; set; }
        public double? NroAlb { get; set; }
        public double? PaletsRec { get; set; }
    }
}
