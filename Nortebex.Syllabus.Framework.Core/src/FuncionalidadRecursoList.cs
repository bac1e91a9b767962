/*
 * Read-only list of resource items for one functionality, fetched through the CSLA data portal
 * with that functionality's Id as the only criteria. The ObjectFactory attribute routes the fetch
 * to the named factory object.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Core
{
    [Serializable]
    [NotAuthorize]
    [ObjectFactory("Object=FuncionalidadRecursoList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class FuncionalidadRecursoList : SyReadOnlyRootListBase<FuncionalidadRecursoList, FuncionalidadRecursoInfo>
    {
        /// <summary>
        /// A private constructor leaves Get as the only way in.
        /// </summary>
        private FuncionalidadRecursoList() { }

        public static FuncionalidadRecursoList Get(FuncionalidadInfo funcionalidad)
        {
            // Id is read before the fetch, so a null funcionalidad throws NullReferenceException.
            FuncionalidadRecursoList funcionalidadRecursoList = DataPortal.Fetch<FuncionalidadRecursoList>(new SingleCriteria<FuncionalidadRecursoList, int>(funcionalidad.Id));
            return funcionalidadRecursoList;
        }

        /// <summary>
        /// Built once, when the type is first used, so the service locator must already be
        /// configured.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(FuncionalidadRecursoList));
    }
}
