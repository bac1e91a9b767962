using System;


namespace Nortebex.Syllabus.Framework.Validations
{
    /// <summary>
    /// Friendly property names either from a resource type and resource name or from a literal
    /// NombreAmigable.
    /// </summary>
    public interface IValidacionesNombresAmigables
    {
        Type NombreAmigableTipoRecurso { get; set; }

        string NombreAmigableNombreRecurso { get; set; }

        string NombreAmigable { get; set; }

       /// <summary>
        /// Retorna el nombre amigable de la propiedad, usa el tipo y el nombre recurso para obtener el nombre del resource de un archivo de recurso
        /// </summary>
        /// <returns>nombre amigable configurado en un archivo de recurso</returns>
        string ObtenerNombreAmigable();
    }
}
