using System;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    ///     Representa el Tipo de Correo.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=TipoCorreoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoCorreoLookup : SyCatalogoLookupBase<TipoCorreoLookup>
    {
        #region Factory Methods
        /// <summary>
        /// Obtiene la lista de valores de los Tipos de Correo.
        /// </summary>
        /// <returns>Retorna una instancia de tipo TipoCorreoLookup que contiene un Nombre/Valor de Tipos de Correo.</returns>
        public static TipoCorreoLookup GetTipoCorreoLookup()
        {
            return DataPortal.Fetch<TipoCorreoLookup>(new LookupCriteria<TipoCorreoLookup>("TIPOCORREO",true));
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private TipoCorreoLookup()
        {
        }

        #endregion
    }
}
