using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Datos de solo lectura de un sistema registrado.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SistemaInfo;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class SistemaInfo : SyReadOnlyChildBase<SistemaInfo>
    {
        public Guid Guid { get; internal set; }
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public string VersionSoftware { get; internal set; }

        private SistemaInfo() { /* Require use of Factory Methods */}

        /// <summary>
        /// Busca y obtiene un objeto tipo SistemaInfo de acuerdo al código enviado.
        /// </summary>
        /// <param name="codigo">Código del sistema</param>
        /// <returns>Objeto SistemaInfo, o null si no existe.</returns>
        public static SistemaInfo Get(string codigo)
        {
            return DataPortal.Fetch<SistemaInfo>(new SingleCriteria<SistemaInfo, string>(codigo));
        }
    }
}
