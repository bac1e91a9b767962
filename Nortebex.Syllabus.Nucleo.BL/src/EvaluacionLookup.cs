/*
 * Fetches a name/value list of evaluation types through the CSLA data portal by passing a
 * LookupCriteria for the catalog code "TIPOEVALUA". The ObjectFactory attribute makes the portal
 * pass the fetch to the named factory class instead of to a DataPortal_Fetch method on this type.
 */
using System;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data.Common;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [ObjectFactory("Object=EvaluacionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EvaluacionLookup: SyCatalogoLookupBase<EvaluacionLookup> 
    {
        #region Factory Methods

        /// <summary>
        /// Retorna la lista de evaluaciones
        /// </summary>
        public static EvaluacionLookup GetNameValueList()
        {
            return DataPortal.Fetch<EvaluacionLookup>(new LookupCriteria<EvaluacionLookup>("TIPOEVALUA", false));
        }

        #endregion
    }
}
