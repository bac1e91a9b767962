using System;
using Csla;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta lista, representa la información laboral del empleado
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EmpleadoInformacionLaboralList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EmpleadoInformacionLaboralList : SyReadOnlyRootListBase<EmpleadoInformacionLaboralList, EmpleadoInformacionLaboralInfo>
    {
        /// <summary>
        /// Obtiene una lista de EmpleadoInformacionLaboral dependiendo de su filtro
        /// </summary>
        /// <param name="filter">Filtro</param>
        /// <returns></returns>
        public static EmpleadoInformacionLaboralList GetEmpleadoInformacionLaboralList(int filter)
        {
            // The filter goes to the fetch wrapped in a SingleCriteria.
            return DataPortal.Fetch<EmpleadoInformacionLaboralList>(new Csla.SingleCriteria<EmpleadoInformacionLaboralList, Int32>(filter));
        }

        private EmpleadoInformacionLaboralList()
        { /* Evitar instanciación directa */ }
    }
}
