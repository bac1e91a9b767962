/*
 * A lookup list fetched through the data portal and built by the factory named in ObjectFactory.
 * The parameterless overload sends no criteria, while the other wraps estudioId in SingleCriteria,
 * so the factory can tell the two fetches apart by the criteria it receives.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ModalidadEstudioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ModalidadEstudioLookup : SyLookupBase<ModalidadEstudioLookup>
    {
        #region Factory Methods

        public static ModalidadEstudioLookup GetNameValueList()
        {
            return DataPortal.Fetch<ModalidadEstudioLookup>();
        }

        public static ModalidadEstudioLookup GetNameValueList(int estudioId)
        {
            return DataPortal.Fetch<ModalidadEstudioLookup>(new SingleCriteria<ModalidadEstudioLookup, int>(estudioId));
        }

        #endregion

        #region Métodos

        private ModalidadEstudioLookup() { }

        #endregion
    }


}
