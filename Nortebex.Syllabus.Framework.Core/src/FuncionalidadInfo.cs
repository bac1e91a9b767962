using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Funcionalidad de solo lectura de un módulo del sistema, con los recursos que la componen.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FuncionalidadInfo;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class FuncionalidadInfo : SyReadOnlyChildBase<FuncionalidadInfo>, IFuncionalidadInfo
    {
        public Guid Guid { get; internal set; }
        public int SistemaId { get; internal set; }
        public int ModuloId { get; internal set; }
        public string Modulo { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public string Url { get; internal set; }
        public bool Activo { get; internal set; }

        /// <summary>
        /// Recursos (clases, servicios o páginas) asociados a la funcionalidad.
        /// </summary>
        public FuncionalidadRecursoList Recursos { get; internal set; }

        private FuncionalidadInfo()
        { }
    }
}
