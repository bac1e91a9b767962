/*
 * Read-only root list of academic units, loaded through the data portal either in full or filtered
 * by an academic-unit type id. The factory named in the attribute performs both fetches, and each
 * item is a UnidadAcademicaInfo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using Csla.Validation;
using Csla.Rules.CommonRules;
using Csla.Server;
using Csla.Serialization;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.Common;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene informaci&#243;n de un conjunto de unidades acad&#233;micas
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UnidadAcademicaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class UnidadAcademicaList : SyReadOnlyRootListBase<UnidadAcademicaList, UnidadAcademicaInfo>
    {
        /// <summary>
        /// Obtener las unidades academicas
        /// </summary>
        public static UnidadAcademicaList GetUnidadAcademicaList()
        {
            // No criteria is passed, so the factory receives the parameterless fetch that covers
            // all units.
            return Csla.DataPortal.Fetch<UnidadAcademicaList>();
        }

        /// <summary>
        /// Obtener una unidad academica
        /// </summary>
        public static UnidadAcademicaList GetUnidadAcademicaList(int tipoUnidadAcademicaId)
        {
            // The integer is a type id wrapped in SingleCriteria, and the result is a list that
            // may hold several units.
            Csla.SingleCriteria<UnidadAcademicaList, int> criteria = new Csla.SingleCriteria<UnidadAcademicaList, int>(tipoUnidadAcademicaId);
            return Csla.DataPortal.Fetch<UnidadAcademicaList>(criteria);
        }

        private UnidadAcademicaList()
        {
        }
    }
}
