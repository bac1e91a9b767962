/*
 * Read view of a functionality record. Only Id is settable, while the Guid, system, module, code,
 * name, description, URL and active flag are read-only.
 */
using System;

namespace Nortebex.Syllabus.Framework.Core
{
    public interface IFuncionalidadInfo
    {
        int Id { get; set; }

        Guid Guid { get; }
        int SistemaId { get; }
        int ModuloId { get; }
        string Modulo { get; }
        string Codigo { get; }
        string Nombre { get; }
        string Descripcion { get; }
        string Url { get; }
        bool Activo { get;}
    }
}
