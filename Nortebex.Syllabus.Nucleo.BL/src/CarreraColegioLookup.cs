/*
 * Loads a read-only list of college careers through the CSLA data portal, using a lookup criteria
 * built from a fixed catalog code; the factory named in the attribute performs the fetch.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Cat&#225;logo de las carreras de un colegio
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CarreraColegioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CarreraColegioLookup : SyCatalogoLookupBase<CarreraColegioLookup>
    {
        public static CarreraColegioLookup GetNameValueList()
        {
            return Csla.DataPortal.Fetch<CarreraColegioLookup>(new LookupCriteria<CarreraColegioLookup>("CARRERACOL", false));
        }
        /// <summary>
        /// Being private, the constructor leaves GetNameValueList as the way for code outside the
        /// class to obtain an instance.
        /// </summary>
        private CarreraColegioLookup()
        {
        }
    }
}
