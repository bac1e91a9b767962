namespace Nortebex.Syllabus.Recursos.Web
{
    /// <summary>
    /// Temas de configuración de css para los componentes
    /// </summary>
    public enum Themes
    {
        /// <summary>
        /// Names must match the theme app setting exactly, since the manager compares them by
        /// string.
        /// </summary>
        DEFAULT,
        SERVICIOS_ESTUDIANTE,
        SERVICIOS_DOCENTE
    }
}
