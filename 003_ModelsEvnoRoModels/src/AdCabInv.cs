/*
 * Plain data holder. Its number and both timestamps are nullable, so unset values read as null,
 * not zero.
 */
using System;

namespace ModelsEvnoRo.Models
{
    public class AdCabInv
    {
        public double? NroInv { get; set; }

        public string Cliente { get; set; }

        public DateTime? Fecha { get; set; }

        public string Descripcion { get; set; }

        public string Almacen { get; set; }

        public DateTime? Actualizado { get; set; }
    }
}
