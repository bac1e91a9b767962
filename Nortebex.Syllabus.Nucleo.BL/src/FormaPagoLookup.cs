/*
 * Read-only payment-form catalog fetched through the CSLA data portal, which routes the request to
 * the factory object named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=FormaPagoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class FormaPagoLookup : SyCatalogoLookupBase<Nortebex.Syllabus.Nucleo.BL.FormaPagoLookup>
    {

        #region Factory Methods

        public static Nortebex.Syllabus.Nucleo.BL.FormaPagoLookup GetNameValueList()
        {
            // Every call fetches again with catalog code FORMAPAGO; no static field keeps the
            // result.
            return DataPortal.Fetch<FormaPagoLookup>(new Nortebex.Syllabus.Framework.Csla.Base.LookupCriteria<FormaPagoLookup>("FORMAPAGO", false));
        }

        #endregion

        private FormaPagoLookup()
        { /* Require use of factory methods */ }
    }
}
