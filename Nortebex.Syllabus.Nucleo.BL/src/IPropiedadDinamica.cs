namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Interfaz que define la estructura de datos de toda
    /// propiedad dinamica que deben tener las entidades que son
    /// parte de la funciolidad de propiedades dinamicas.
    /// </summary>
    public interface IPropiedadDinamica
    {
        /// <summary>
        /// Plantilla de la propiedad
        /// </summary>
        IPlantillaPropiedadDinamica Plantilla { get; set; }
        /// <summary>
        /// Valor de la propiedad
        /// </summary>
        object Valor { get; set; }
    }
}
