using System.ComponentModel.DataAnnotations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define el contrato para usar los criterios
    /// avanzados para encontrar personas en 
    /// el sistema
    /// </summary>
    public interface IPersonaCriterioAvanzado
    {
        #region Propiedades

        /// <summary>
        /// Primer nombre de la persona a buscar
        /// </summary>
        [PrimerNombrePersona]
        string PrimerNombre { get; set; }

        /// <summary>
        /// Segundo nombre de la persona a buscar
        /// </summary>
        [SegundoNombrePersona]
        string SegundoNombre { get; set; }

        /// <summary>
        /// Primer apellido de la persona a buscar
        /// </summary>
        [PrimerApellidoPersona]
        string PrimerApellido { get; set; }

        /// <summary>
        /// Segundo apellido de la persona a buscar
        /// </summary>
        [SegundoApellidoPersona]
        string SegundoApellido { get; set; }

        /// <summary>
        /// Codigo del rol de la persona que se quiere buscar
        /// </summary>
        string CodigoRolPersona { get; set; }

        /// <summary>
        /// Dirección del ordenamiento de la grilla
        /// </summary>
        string DireccionOrdenamiento { get; set; }

        /// <summary>
        /// Nombre del campo por el cual se realizara el ordenamiento.
        /// </summary>
        string NombreCampoOrdenamiento { get; set; }
        #endregion


    }
}
