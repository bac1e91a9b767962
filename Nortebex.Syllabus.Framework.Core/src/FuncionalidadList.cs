using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Funcionalidades de un sistema, cada una con sus recursos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FuncionalidadList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class FuncionalidadList : SyReadOnlyRootListBase<FuncionalidadList, FuncionalidadInfo>
    {
        private FuncionalidadList() { }

        /// <summary>
        /// Busca y obtiene las funcionalidades del sistema.
        /// </summary>
        /// <param name="codigoSistema">Código del sistema</param>
        /// <returns>Objeto FuncionalidadList.</returns>
        public static FuncionalidadList Get(string codigoSistema)
        {
            return DataPortal.Fetch<FuncionalidadList>(new SingleCriteria<FuncionalidadList, string>(codigoSistema));
        }
    }
}
