using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Objecto que representa los tipos de unidad académica.
    /// </summary>
    [System.Serializable]
    [Csla.Server.ObjectFactory("Object=TipoUnidadAcademicaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoUnidadAcademicaLookup : SyCatalogoLookupBase<TipoUnidadAcademicaLookup>
    {

        #region Factory Methods

        /// <summary>
        /// Recupera el valor de catalogo para
        /// los tipos de unidad academica
        /// </summary>
        /// <returns>objeto con los tipos de unidades academicas.</returns>
        public static TipoUnidadAcademicaLookup GetTipoUnidadAcademica()
        {
            // The catalog code is fixed here; the boolean flag's meaning belongs to LookupCriteria
            // and the base class, and it is false here while DuracionList passes true.
            return DataPortal.Fetch<TipoUnidadAcademicaLookup>(new LookupCriteria<TipoUnidadAcademicaLookup>("TUNIDADOPE", false));
        }
        #endregion

        
        /// <summary>
        /// Constructores
        /// </summary>
        private TipoUnidadAcademicaLookup() { }

    }
}
