namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Interfaz que define la estructura de guas plantillas de propiedad dinamica
    /// </summary>
    public interface IPlantillaPropiedadDinamica
    {
        /// <summary>
        /// Codigo de la entidad por la que un tipo de valor
        /// es reconocido
        /// </summary>
        string CodigoEntidad { get; set; }

        /// <summary>
        /// Nombre de la propiedad dinamica
        /// </summary>
        string Nombre { get; set; }

        /// <summary>
        /// Etiqueta de la propiedad dinamica
        /// </summary>
        string Etiqueta { get; set; }

        /// <summary>
        /// Identificador del tipo de valor de la propiedad dinamica
        /// </summary>
        int TipoValor { get; set; }

        /// <summary>
        /// Codigo del tipo de valor de la propiedad dinamica
        /// </summary>
        string CodigoTipoValor { get; set; }

        /// <summary>
        /// En caso de ser una propiedad dinamica de tipo CATALOGO.
        /// Es el codigo del catalogo asociado a la propiedad.
        /// </summary>
        string CodigoCatalogo { get; set; }

        /// <summary>
        /// Valor por defecto de la propiedad
        /// </summary>
        object ValorDefecto { get; set; }
    }
}
