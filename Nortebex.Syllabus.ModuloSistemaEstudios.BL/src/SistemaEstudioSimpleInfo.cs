using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Vista de solo lectura de un sistema de estudios con su modalidad y su forma de aprobación.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioSimpleInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioSimpleInfo : SyReadOnlyRootBase<SistemaEstudioSimpleInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public DateTime FechaDesde { get; internal set; }
        public DateTime FechaHasta { get; internal set; }
        public int ModalidadId { get; internal set; }
        public int FormasAprobacionId { get; internal set; }
        public string FormaAprobacionNombre { get; internal set; }
        public string FormaAprobacionCodigo { get; internal set; }
        public int TipoGrupoId { get; internal set; }

        /// <summary>
        /// Recupera el sistema de estudios por su Id.
        /// </summary>
        public static SistemaEstudioSimpleInfo GetSistemaEstudioSimpleInfo(int id)
        {
            return DataPortal.Fetch<SistemaEstudioSimpleInfo>(new SingleCriteria<SistemaEstudioSimpleInfo, int>(id));
        }

        private SistemaEstudioSimpleInfo()
        { /* require use of factory methods */ }
    }
}
