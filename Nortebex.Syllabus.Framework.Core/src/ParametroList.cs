using System;
using System.Linq;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Parámetros del sistema.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ParametroList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class ParametroList : SyReadOnlyRootListBase<ParametroList, ParametroInfo>
    {
        private ParametroList() { }

        /// <summary>
        /// Obtiene todos los parámetros del sistema.
        /// </summary>
        /// <returns>Objeto ParametroList.</returns>
        public static ParametroList GetParametroList()
        {
            return DataPortal.Fetch<ParametroList>();
        }

        /// <summary>
        /// El parámetro con el código dado, o null.
        /// </summary>
        /// <param name="codigo">Código del parámetro</param>
        public ParametroInfo GetParametro(string codigo)
        {
            return this.FirstOrDefault(p => p.Codigo == codigo);
        }
    }
}
