using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Lista de Recursos de Aula
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=AulaRecursoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class AulaRecursoList : SyReadOnlyRootListBase<AulaRecursoList, AulaRecursoInfo>
    {
        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Metodo estatico que obtiene la lista de recursos de aula filtrando por id de aula
        /// </summary>
        /// <param name="aulaId">Id de aula a filtrar</param>
        /// <returns>lista de recursos de aula</returns>
        public static AulaRecursoList GetAulaRecursosList(int aulaId)
        {
            return DataPortal.Fetch<AulaRecursoList>(new SingleCriteria<AulaRecursoList, int>(aulaId));
        }

        #endregion

        private AulaRecursoList() { /* require use of factory methods */ }
        #endregion
    }
}
