/*
 * Holds two string properties, both null until assigned.
 */
namespace ModelsEvnoRo.Models
{
    public class AdCodCli
    {
        public string CodCli { get; set; }
        public string Nombre { get; set; }
    }
}
