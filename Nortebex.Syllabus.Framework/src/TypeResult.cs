namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Enum para indicar el tipo de resultado arrojado por la manejador de excepciones.
    /// Error fatal para el sistema o para la región de código que se ejecutó.
    /// Advertencia para mostrar advertencias y continuar trabajando con el sistema.
    /// Información para mostrar información y continuar trabajando con el sistema.
    /// </summary>
    public enum TypeResult
    {
        /// <summary>
        /// Error is fatal; Warning and Information let work continue.
        /// </summary>
        Error,
        Warning,
        Information
    }
}
