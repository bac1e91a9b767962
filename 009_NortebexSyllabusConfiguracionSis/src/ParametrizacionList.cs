using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Parametrizaciones de una actividad de servicio (lista de solo lectura de
    /// <see cref="ParametrizacionInfo"/>), por <see cref="ParametrizacionCriteria"/> o por el Id de
    /// la
    /// actividad.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ParametrizacionList;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class ParametrizacionList : SyReadOnlyRootListBase<ParametrizacionList, ParametrizacionInfo>
    {
        private ParametrizacionList()
        { /* Require use of factory methods */ }
    }
}
