namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define los métodos necesarios para obtener información
    /// basica sobre los roles de una persona. Esto es util 
    /// cuando debemos efecturar validaciones simples que no requiren
    /// información detallada, sino unicamente de cierta propiedades
    /// importantes.
    /// </summary>
    public interface IPersonaRolInfo
    {
        /// <summary>
        /// Role code; IsRol on IPersonaInfo and CodigoRolPersona in the search criteria work with
        /// codes of this kind.
        /// </summary>
        string Codigo { get; set; }

        string Nombre { get; set; }

        int Id { get; set; }
    }
}
