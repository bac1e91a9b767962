/*
 * Read-only, pageable list of users. Get checks the criteria for null and for broken rules before
 * any data access, then wraps it with start and limit in PagingCriteria and sends it through the
 * data portal. TotalResultSetCount carries the match count for paging.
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
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene informaci&#243;n de los usuarios
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UsuarioList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class UsuarioList : SyReadOnlyRootListBase<UsuarioList, UsuarioInfo>, IPagedList<UsuarioInfo>
    {
        /// <summary>
        /// Never assigned in this class, so it stays 0 unless the fetch or a caller sets it.
        /// </summary>
        public int TotalResultSetCount { get; set; }

        public static UsuarioList Get(UsuarioCriteria criteria, int start, int limit)
        {
            // A null criteria stops the call here with the CriteriaNula message.
            Framework.Guard.AgainstArgumentNull(criteria, Nortebex.Syllabus.Recursos.BL.Mensajes.CriteriaNula);
            // Broken validation rules stop the call with an ArgumentException whose message is the
            // broken-rules text, so no fetch happens.
            if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
            // start and limit pass through unchecked, e.g. Get(c, 20, 10) sends 20 and 10 as
            // given.
            return Csla.DataPortal.Fetch<UsuarioList>(new PagingCriteria(criteria, start, limit));
        }
        private UsuarioList()
        { }
    }
}
