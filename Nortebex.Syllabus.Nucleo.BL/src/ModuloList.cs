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
    /// Colección de Módulos en modo de sólo lectura
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ModuloList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ModuloList : SyReadOnlyRootListBase<ModuloList, ModuloInfo>
    {
        #region "Métodos Factory"

        /// <summary>
        /// Crea una lista de Modulos dado un identificador de Sistema
        /// </summary>
        /// <returns>Colección de Modulos</returns>
        public static ModuloList GetModuloList(int id)
        {
            // The id is the system id, and the list holds the modules of that system.
            return DataPortal.Fetch<ModuloList>(new Csla.SingleCriteria<ModuloList, int>(id));
        }

        private ModuloList()
        { /* Evitar instanciación directa */ }
        #endregion
    }
}
