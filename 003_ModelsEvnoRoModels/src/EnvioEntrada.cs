/*
 * Groups three objects in one holder. None is created here, so each starts null.
 */
namespace ModelsEvnoRo.Models
{
    public class EnvioEntrada
    {
        public CabeceraEntrada CabE { get; set; }
        public LineasEntrada LinE { get; set; }
        public Lotes NLinE { get; set; }
    }
}
