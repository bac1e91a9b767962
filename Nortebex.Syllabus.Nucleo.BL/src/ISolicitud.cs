using System;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define las propiedades que toda solicitud debe tener
    /// el sistema.
    /// </summary>
    public interface ISolicitud
    {
        /// <summary>
        /// Common request data; Id is read-only while the remaining fields can be assigned.
        /// </summary>
        int Id { get; }

        int SolicitudTipoId { get; set;}

        int CentroUniversitarioId { get; set; }

        int UsuarioCreacionId { get; set; }

        string Observacion { get; set;}

        /// <summary>
        /// Both a creation date and a creation date-time are kept as separate values.
        /// </summary>
        DateTime FechaCreacion { get; set;}

        DateTime FechaHoraCreacion { get; set;}
    }
}
