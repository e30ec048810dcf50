/*
 * Holds its numbers as float, not the double used by the other models, so assigning from those
 * needs an explicit cast. The three bools start false.
 */
namespace ModelsEvnoRo.Models
{
    public class RecInv
    {
        public float NroInv { get; set; }
        public string Lote { get; set; }
        public float Cantidad { get; set; }
        public string Empla { get; set; }
        public float Palets { get; set; }
        public float Lineas { get; set; }
        public float CantidadSql { get; set; }
        public bool esVisible { get; set; }
        public bool esNoVisible { get; set; }
        public bool load { get; set; }
    }
}
