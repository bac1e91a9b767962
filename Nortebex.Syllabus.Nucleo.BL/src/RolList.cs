using System;


using Csla;
using Csla.Data;
using Csla.Server;

using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=RolList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class RolList : SyReadOnlyRootListBase<RolList, RolInfo>
    {
        #region Métodos

        #region Factory

        /// <summary>
        /// Fetches with no criteria, unlike the overloads below.
        /// </summary>
        public static RolList Get()
        {
            return DataPortal.Fetch<RolList>();
        }

        /// <summary>
        /// Busca y obtiene un objeto tipo RolList de acuerdo al sistemaId enviado.
        /// </summary>
        /// <param name="sistemaId">Entero que identifica al Sistema</param>
        /// <returns>Objeto RolList.</returns>
        public static RolList Get(Int32 sistemaId)
        {
            return DataPortal.Fetch<RolList>(new SingleCriteria<RolList, Int32>(sistemaId));
        }

        /// <summary>
        /// Busca y obtiene un objeto tipo RolList de acuerdo los roles enviados.
        /// </summary>
        /// <param name="criteria">Objeto criteria.</param>
        /// <returns>Objeto RolList.</returns>
        public static RolList Get(RolCriteria criteria)
        {
            // Null criteria is rejected before validation is checked.
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);

            // Invalid criteria fail here with the broken-rule text instead of reaching the fetch.
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            return DataPortal.Fetch<RolList>(criteria);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor : Inicialización de nuevo objeto
        /// </summary>
        private RolList() { /* Require use of factory methods */ }

        #endregion
        #endregion
    }
}
