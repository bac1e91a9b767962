using System;
using Nortebex.Syllabus.Framework.Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    ///     Representa la lista de Servicios.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ServiciosLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ServiciosLookup : SyLookupBase<ServiciosLookup>
    {
        #region Factory Methods
        /// <summary>
        /// Obtiene la lista de valores de los Servicios.
        /// </summary>
        /// <returns>Retorna una instancia de tipo ServiciosLookup que contiene un Nombre/Valor de Servicios.</returns>
        public static ServiciosLookup GetServiciosLookup()
        {
            // No criteria are passed. What gets loaded is decided by the factory named in the
            // ObjectFactory attribute.
            return DataPortal.Fetch<ServiciosLookup>();
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private ServiciosLookup()
        {
        }

        #endregion
    }
}
