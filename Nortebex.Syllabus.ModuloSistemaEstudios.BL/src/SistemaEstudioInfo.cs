/*
 * Carries one study system as a read-only list entry: code, name, validity dates, and the approval
 * form id with its name. Because the setters are internal, only code in this assembly can fill
 * these values.
 */
using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Un sistema de estudios en SistemaEstudioList.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaEstudioInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class SistemaEstudioInfo : SyReadOnlyChildBase<SistemaEstudioInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public DateTime FechaDesde { get; internal set; }
        public DateTime FechaHasta { get; internal set; }
        public int FormasAprobacionId { get; internal set; }
        public string FormaAprobacionNombre { get; internal set; }

        private SistemaEstudioInfo()
        { /* require use of factory methods */ }
    }
}
