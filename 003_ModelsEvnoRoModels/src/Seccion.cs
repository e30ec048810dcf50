/*
 * Holds an ID and a name, both strings that start null.
 */
namespace ModelsEvnoRo.Models
{
    public class Seccion
    {
        public string ID { get; set; }
        public string Nombre { get; set; }
    }
}
