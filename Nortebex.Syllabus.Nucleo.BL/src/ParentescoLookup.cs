/*
 * Fetches a catalog lookup through the data portal, using LookupCriteria with the code PARENTESCO
 * and false. The ObjectFactory attribute sends the fetch to the named factory object.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ParentescoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ParentescoLookup : SyCatalogoLookupBase<ParentescoLookup>
    {
        public static ParentescoLookup GetParentescoLookup()
        {
            return DataPortal.Fetch<ParentescoLookup>(new
                  LookupCriteria<ParentescoLookup>("PARENTESCO", false));
        }

        #region conctructores

        /// <summary>
        /// Private, so instances come only from the data portal fetch.
        /// </summary>
        private ParentescoLookup()
        {
        }

        #endregion
    }
}
