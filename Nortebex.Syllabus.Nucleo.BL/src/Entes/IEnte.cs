#region Referencias


#endregion

namespace Nortebex.Syllabus.Nucleo.BL.Entes
{
    /// <summary>
    /// Define el contrato necesario para que un ente
    /// pueda registrar sus datos en el repositorio
    /// creado para ese fin.
    /// </summary>
    public interface IEnte
    {
        #region Propiedades
        /// <summary>
        /// Id del ente.
        /// </summary>
        int Id { get; }
        /// <summary>
        /// Nombre completo del ente.
        /// </summary>
        string NombreCompleto { get; }
        /// <summary>
        /// Id del tipo de ente.
        /// </summary>
        int TipoId { get; }
        /// <summary>
        /// Id del tipo de identificacion del ente,
        /// </summary>
        int TipoIdentificacion { get; }
        /// <summary>
        /// Identificacion al que queremos registrar en repositorio.
        /// </summary>
        string Identificacion { get; }
        /// <summary>
        /// Especifica si la identificacion es la principal del ente.
        /// </summary>
        bool IdentificacionPrincipal { get; }
        /// <summary>
        /// numeración nacional del ente
        /// </summary>
        int NacionalidadId { get;}
        #endregion
    }

    /// <summary>
    /// Definición común de propiedades que deben tener los entes
    /// que necesitan comunicar con módulos externos e información.
    /// </summary>
    public interface IEnteInfo
    {
        /// <summary>
        /// Id del ente.
        /// </summary>
        int Id { get; }
        /// <summary>
        /// Nombre completo del ente.
        /// </summary>
        string NombreCompleto { get; }
    }
}
