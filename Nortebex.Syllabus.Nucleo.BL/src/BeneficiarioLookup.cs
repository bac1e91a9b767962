/*
 * Fetches a beneficiario lookup list through the CSLA data portal: GetBeneficiarioLookup builds a
 * LookupCriteria with the key "BENEFICIARIO" and the flag false, and the ObjectFactory attribute
 * sends that fetch to the factory object BeneficiarioLookup in this assembly.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=BeneficiarioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class BeneficiarioLookup
        :SyCatalogoLookupBase<BeneficiarioLookup>
     {
        #region Business Methods

        #endregion

        #region Factory Methods

        public static BeneficiarioLookup GetBeneficiarioLookup()
        {
            var con = new LookupCriteria<BeneficiarioLookup>("BENEFICIARIO", false);
            return DataPortal.Fetch<BeneficiarioLookup>(con);
        }


        private BeneficiarioLookup()
        { /* Require use of factory method */ }

        #endregion
    }
}
