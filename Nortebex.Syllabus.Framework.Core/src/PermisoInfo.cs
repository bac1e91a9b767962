/*
 * Carries one permission row as plain auto-properties: the functionality and the action it
 * concerns, each by id, code, name and Guid, plus whether that action is authorized and when the
 * row was created. Setters are internal, so only code in this assembly fills the values, and the
 * private constructor keeps callers elsewhere from using new.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Permiso de solo lectura: si la acción de la funcionalidad está autorizada.
    /// </summary>
    [Serializable]
    public class PermisoInfo : SyReadOnlyChildBase<PermisoInfo>
    {
        public Guid Guid { get; internal set; }
        public string Permiso { get; internal set; }
        public int FuncionalidadId { get; internal set; }
        public string CodigoFuncionalidad { get; internal set; }
        public string Funcionalidad { get; internal set; }
        public Guid GuidFuncionalidad { get; internal set; }
        public int AccionId { get; internal set; }
        public string Accion { get; internal set; }
        public string CodigoAccion { get; internal set; }
        public Guid AccionGuid { get; internal set; }
        public bool Autorizado { get; internal set; }
        public DateTime FechaCreacion { get; internal set; }

        private PermisoInfo()
        { }
    }
}
