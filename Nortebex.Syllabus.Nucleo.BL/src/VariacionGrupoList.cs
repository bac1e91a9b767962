using System;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Colección de VariacionGrupo en modo de sólo lectura
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=VariacionGrupoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class VariacionGrupoList : SyReadOnlyRootListBase<VariacionGrupoList, VariacionGrupoInfo>
    {        
        #region "Metodos Factory"

        /// <summary>
        /// Obtiene una lista de VariacionGrupo dependiendo de su filtro
        /// </summary>
        /// <param name="variacionId">Id de la variación</param>
        /// <returns></returns>
        public static VariacionGrupoList GetVariacionGrupoList(int variacionId)
        {
            // Uses a custom criterion with a public field rather than a SingleCriteria, so the
            // fetch routine must accept VariacionGrupoCriteria.
            return DataPortal.Fetch<VariacionGrupoList>(new VariacionGrupoCriteria(){VariacionId = variacionId});
        }

        private VariacionGrupoList()
        { /* No permitir creación de instancias directas */}
        #endregion

    }
}
