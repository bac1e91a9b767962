using System;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    ///     Representa la Forma de Impartir.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=FormaImpartirLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class FormaImpartirLookup :SyCatalogoLookupBase<FormaImpartirLookup>
    {
        #region Factory Methods
        /// <summary>
        /// Obtiene la lista de valores de las Formas de Impartir.
        /// </summary>
        /// <returns>Retorna una instancia de tipo FormaImpartirLookup que contiene un Nombre/Valor de Formas de Impartir.</returns>
        public static FormaImpartirLookup GetFormaImpartirLookup()
        {
            // The catalog code FORMIMPART selects which catalog's items fill this list. The false
            // flag is passed as-is to LookupCriteria.
            return DataPortal.Fetch<FormaImpartirLookup>(new LookupCriteria<FormaPagoLookup>("FORMIMPART",false));
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private FormaImpartirLookup()
        {
        }

        #endregion
    }
}
