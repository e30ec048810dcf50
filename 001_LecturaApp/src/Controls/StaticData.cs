namespace LecturaApp.Controls {

    using ModelsEvnoRo.Models;

    /// <summary>
    /// Datos compartidos entre las paginas de la App
    /// </summary>
    public static class StaticData {

        /// <summary>Direccion base del servidor EvnoRo</summary>
        public static string url = "http://localhost:5000/api/";

        /// <summary>Inventario seleccionado en Configuracion, el que se cuenta en Lectura</summary>
        public static AdCabInv almacenSelec;

        /// <summary>Cabecera de la entrada en curso</summary>
        public static CabeceraEntrada cabecera;

        /// <summary>Datos del articulo nuevo para la linea de entrada en curso</summary>
        public static NuevaLineaEntrada nuevaLinea = new NuevaLineaEntrada();

        /// <summary>Emplazamiento elegido para reubicar</summary>
        public static AdEmpla emplaSelec;
    }
}
