/*
 * Pairs one string with a Xamarin.Forms Command that stays null until assigned.
 */
using Xamarin.Forms;

namespace ModelsEvnoRo.Models
{
    public class Ubicaciones
    {
        public string Ubicacion { get; set; }
        public Command selectUbi { get; set; }
    }
}
