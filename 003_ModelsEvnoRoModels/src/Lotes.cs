/*
 * Plain data holder whose string fields start null and whose numeric fields are all nullable, so
 * missing values stay distinct from zero.
 */
namespace ModelsEvnoRo.Models
{
    public class Lotes
    {
        public string Seccion { get; set; }
        public string Codcli { get; set; }
        public string Lote { get; set; }
        public string Texto { get; set; }
        public double? Familia { get; set; }
        public string RefCli { get; set; }
        public string Embalaje { get; set; }
        public double? BrutoUnidad { get; set; }
        public double? NetoUnidad { get; set; }
        public double? Valorase { get; set; }
        public string Condicion { get; set; }
        public string Obser1 { get; set; }
        public string Obser2 { get; set; }
        public string Ubicacion { get; set; }
        public string Almacen { get; set; }
        /// <summary>
        /// Spelled in capitals here but TAlmacenaje in NuevaLineaEntrada, so a case-sensitive match
        /// by name between the two misses it.
        /// </summary>
        public string TALMACENAJE { get; set; }
        public double? Tipo1 { get; set; }
        public double? UniPalet { get; set; }
    }
}
