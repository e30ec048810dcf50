/*
 * Plain data holder of strings plus one nullable number. EnvioEntrada carries an instance of it in
 * its CabE property.
 */
namespace ModelsEvnoRo.Models
{
    public class CabeceraEntrada
    {
        public string Seccion { get; set; }
        
        public double? Nroalb { get; set; }

        public string Codcli { get; set; }

        public string Matricula { get; set; }

        public string ProDes { get; set; }

        public string Transpor { get; set; }

        public string Obser { get; set; }

        public string Destinatario { get; set; }
    }
}
