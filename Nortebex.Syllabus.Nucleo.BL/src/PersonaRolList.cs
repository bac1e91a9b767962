/*
 * Read-only list of person roles, fetched as a root through the data portal with one integer
 * filter wrapped in SingleCriteria; the factory named in the attribute performs the load. It
 * exposes TotalResultSetCount for paging through IPagedList.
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
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene informaci&#243;n de los roles existentes de personas en la instituci&#243;n
    /// </summary>
    [Serializable]
    [NotAuthorize]
    [ObjectFactory("Object=PersonaRolList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaRolList : SyReadOnlyRootListBase<PersonaRolList, PersonaRolInfo>, IPagedList<PersonaRolInfo>, IAuthorized
    {
        /// <summary>
        /// Never assigned in this class, so it stays 0 unless the fetch or a caller sets it.
        /// </summary>
        public int TotalResultSetCount
        { get; set; }

        /// <summary>
        /// e.g. Get(3) sends a SingleCriteria whose Value is 3 to a root Fetch.
        /// </summary>
        public static PersonaRolList Get(int filter)
        {
            Csla.SingleCriteria<PersonaRolList, int> criteria = new Csla.SingleCriteria<PersonaRolList, int>(filter);
            return Csla.DataPortal.Fetch<PersonaRolList>(criteria);
        }
        private PersonaRolList()
        { }
    }
}
