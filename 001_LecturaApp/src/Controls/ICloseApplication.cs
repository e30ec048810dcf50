namespace LecturaApp.Controls {
    /// <summary>
    /// NOTA: No es claro el uso de esta interface dentro de XF / PCL no obstante, empaquetaremos el resultado para esta v2
    /// </summary>
    public interface ICloseApplication {
        /// <summary>
        /// Platform implementations supply closing the app; this assembly only declares it.
        /// </summary>
        void closeApplication();
    }
}
