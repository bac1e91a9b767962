using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase <c>DiasLookup</c> que suministra los días del catálogo DIAS como pares nombre/valor.
    /// </summary>
    /// <remarks>
    /// Fecha creacion: 08/04/2012
    /// Fecha modificación: 08/04/2012
    /// </remarks>
    [Serializable]
    [ObjectFactory("Object=DiasLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class DiasLookup : SyCatalogoLookupBase<DiasLookup>
    {
        #region Campos Privados
        /// <summary>
        /// A static cache shared by every caller in the process. Once it is loaded, changes to the
        /// DIAS catalog are not seen until the process restarts.
        /// </summary>
        private static DiasLookup _dias;
        #endregion
        #region Metodos Estaticos
        public static DiasLookup GetNameValueList()
        {
            // The null check is not synchronized, so two threads arriving at the same time can
            // each fetch the list, and the last assignment wins.
            if (_dias == null)
            {
                _dias = DataPortal.Fetch<DiasLookup>(new LookupCriteria<DiasLookup>("DIAS", true));
            }
            return _dias;
        }
        #endregion
        #region Constructores
        private DiasLookup()
        { }
        #endregion
    }
}
