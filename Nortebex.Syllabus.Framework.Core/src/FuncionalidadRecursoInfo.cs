using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Recurso de solo lectura de una funcionalidad y su tipo.
    /// </summary>
    [Serializable]
    public class FuncionalidadRecursoInfo : SyReadOnlyChildBase<FuncionalidadRecursoInfo>
    {
        public Guid Guid { get; internal set; }
        public string Nombre { get; internal set; }
        public int TipoRecursoId { get; internal set; }
        public string TipoRecurso { get; internal set; }

        private FuncionalidadRecursoInfo()
        { }
    }
}
