/*
 * Read-only description of an academic unit: name, GUID, description, and the id, GUID and name of
 * its training area, all settable only inside this assembly. The internal overload builds an item
 * from a reader row through the child data portal. The public overload fetches one unit by integer
 * id through the root portal. The factory named in the attribute does the loading in both cases.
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
    /// Contiene informaci&#243;n de una unidad acad&#233;mica
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UnidadAcademicaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class UnidadAcademicaInfo : SyReadOnlyChildBase<UnidadAcademicaInfo>
    {
        public string Nombre
        {
            get;
            // Internal setters let only code in this assembly, such as the loading factory, fill
            // the values.
            internal set;
        }

        public int AreaFormacionId
        {
            get;
            internal set;
        }

        public Guid Guid
        {
            get;
            internal set;
        }

        public string Descripcion
        {
            get;
            internal set;
        }

        public Guid AreaFormacionGuid
        {
            get;
            internal set;
        }

        public string AreaFormacion
        {
            get;
            internal set;
        }

        /// <summary>
        /// Shares its name with the public overload; the parameter type chooses between the child
        /// path from a reader and the root path by id.
        /// </summary>
        internal static UnidadAcademicaInfo GetUnidadOperativaInfo(SafeDataReader childData)
        {
            return Csla.DataPortal.FetchChild<UnidadAcademicaInfo>(childData);
        }

        /// <summary>
        /// e.g. GetUnidadOperativaInfo(12) sends a SingleCriteria whose Value is 12 to a root
        /// Fetch.
        /// </summary>
        public static UnidadAcademicaInfo GetUnidadOperativaInfo(int unidadAcademicaId)
        {
            Csla.SingleCriteria<UnidadAcademicaInfo, int> criteria = new Csla.SingleCriteria<UnidadAcademicaInfo, int>(unidadAcademicaId);
            return Csla.DataPortal.Fetch<UnidadAcademicaInfo>(criteria);
        }

        private UnidadAcademicaInfo()
        {
        }
    }
}
