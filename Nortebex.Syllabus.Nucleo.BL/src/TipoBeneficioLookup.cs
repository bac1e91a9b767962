using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=TipoBeneficioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoBeneficioLookup : SyCatalogoLookupBase<TipoBeneficioLookup>
    {
        #region Metodos

        /// <summary>
        /// Método público que crea un nuevo objeto con una lista de items de catálogo que representan los beneficios registrados por el Cobro de Beca
        /// o permiso
        /// </summary>
        /// <returns>Objeto Response Identificacion con lista de items de catálogo</returns>
        public static TipoBeneficioLookup GetTipoBeneficioLookup()
        {
            // Benefit-type catalog, loaded from catalog code TIPOBENEFICIO.
            return DataPortal.Fetch<TipoBeneficioLookup>(new LookupCriteria<TipoBeneficioLookup>("TIPOBENEFICIO"));
        }
        #endregion Metodos

        #region Constructores
        /// <summary>
        /// Constructor 
        /// </summary>
        private TipoBeneficioLookup() { }
        #endregion Constructores
    }
}
