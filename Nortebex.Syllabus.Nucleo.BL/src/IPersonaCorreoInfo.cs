/*
 * Email record for a person: type as both id and name, plus Id and read-only Guid.
 */
using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public interface IPersonaCorreoInfo
    {
        string Nombre { get; set; }
        int TipoCorreoId { get; set; }
        string TipoCorreoNombre { get; set; }
        int Id { get; set; }
        Guid Guid { get; }
    }
}
