/*
 * Holds one string, and the class has internal access, unlike the other models here.
 */
namespace ModelsEvnoRo.Models
{
    class AdSeccion
    {
        public string Seccion { get; set; }
    }
}
