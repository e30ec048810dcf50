/*
 * Plain data holder that also carries a Xamarin.Forms Command, so each instance can hold its own
 * command.
 */
using Xamarin.Forms;

namespace ModelsEvnoRo.Models
{
    public class AdEmpla
    {
        public string Lote { get; set; }

        public string Cliente { get; set; }

        public string Almacen { get; set; }

        public string Empla { get; set; }

        public string Obser { get; set; }

        public double? Unidades { get; set; }

        public double? Palets { get; set; }

        /// <summary>
        /// Stored as text rather than as a DateTime.
        /// </summary>
        public string FechaEmpla { get; set; }

        public double? Linea { get; set; }

        /// <summary>
        /// Non-nullable, so it reads 0 when unset, unlike the nullable Unidades and Palets.
        /// </summary>
        public double NroUni { get; set; }
        
        public string Seccion { get; set; }
        public Command selectUbi { get; set; }
    }
}
