using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Centro universitario de solo lectura, con su tipo de centro y de sede.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CentroUniversitarioInfo;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class CentroUniversitarioInfo : SyReadOnlyChildBase<CentroUniversitarioInfo>
    {
        public Guid Guid { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public string Direccion { get; internal set; }
        public int TipoCentroId { get; internal set; }
        public string TipoCentro { get; internal set; }
        public Guid TipoCentroGuid { get; internal set; }
        public int TipoSedeId { get; internal set; }
        public string TipoSede { get; internal set; }
        public Guid TipoSedeGuid { get; internal set; }

        /// <summary>
        /// Verdadero si el centro está activo.
        /// </summary>
        public bool Estado { get; internal set; }

        private CentroUniversitarioInfo()
        { }
    }
}
