using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Retorna el catalogo de duración.
    /// </summary>
    [System.Serializable]
    [Csla.Server.ObjectFactory("Object=DuracionList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class DuracionList : SyCatalogoLookupBase<DuracionList>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        private DuracionList() { }

        #region Factory Methods

        /// <summary>
        /// Recupera el valor de catalogo para
        /// la duracion
        /// </summary>
        /// <returns>objeto de la duracion.</returns>
        public static DuracionList GetDuracionList()
        {
            // The catalog code is fixed; the flag passed is true, the opposite of
            // TipoUnidadAcademicaLookup.
            return DataPortal.Fetch<DuracionList>(new LookupCriteria<DuracionList>("DUR", true));
        }
        #endregion
    }
}
