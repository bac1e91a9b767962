using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Valores que puede tomar un ámbito (Id, código y nombre), leídos del origen de datos de su
    /// variable de negocio. El valor guardado en un ámbito es el Id de uno de estos elementos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=AmbitoGenericList;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class AmbitoGenericList : SyReadOnlyRootListBase<AmbitoGenericList, ItemInfo>
    {
        /// <summary>
        /// Obtiene los valores del origen de datos del criterio.
        /// </summary>
        public static AmbitoGenericList GetAmbitoGenericList(AmbitoGenericoCriterio criterio)
        {
            Guard.AgainstArgumentNull(criterio, Mensajes.CriteriaNula);
            return DataPortal.Fetch<AmbitoGenericList>(criterio);
        }

        private AmbitoGenericList()
        { /* Require use of factory methods */ }
    }
}
