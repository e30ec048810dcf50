/*
 * Carries the same value fields as Lotes, without Seccion, Codcli and Lote. Four of them are
 * renamed, so copying between the two must map those by hand.
 */
namespace ModelsEvnoRo.Models
{
    public class NuevaLineaEntrada
    {
        public string Texto { get; set; }
        public double? Familia { get; set; }
        /// <summary>
        /// Counterpart of RefCli in Lotes. CondicionLote and AlmacenLote likewise match Condicion
        /// and Almacen.
        /// </summary>
        public string RefCliLote { get; set; }
        public string Embalaje { get; set; }
        public double? BrutoUnidad { get; set; }
        public double? NetoUnidad { get; set; }
        public double? Valorase { get; set; }
        public string CondicionLote { get; set; }
        public string Obser1 { get; set; }
        public string Obser2 { get; set; }
        public string Ubicacion { get; set; }
        public string AlmacenLote { get; set; }
        public double? Tipo1 { get; set; }
        public double? UniPalet { get; set; }
        public string TAlmacenaje { get; set; }

    }
}
