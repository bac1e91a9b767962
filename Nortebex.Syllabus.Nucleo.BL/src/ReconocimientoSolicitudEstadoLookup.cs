using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para agregar informacion de los Estados de las solicitudes de reconocimiento en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=ReconocimientoSolicitudEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ReconocimientoSolicitudEstadoLookup : SyCatalogoLookupBase<ReconocimientoSolicitudEstadoLookup>
    {
        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static ReconocimientoSolicitudEstadoLookup GetReconocimientoSolicitudEstadoLookup()
        {
            // ESTADOSOLRECON is the catalog code, passed with the flag set to false.
            return DataPortal.Fetch<ReconocimientoSolicitudEstadoLookup>(new LookupCriteria<ReconocimientoSolicitudEstadoLookup>("ESTADOSOLRECON", false));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private ReconocimientoSolicitudEstadoLookup()
        { /* Prevent direct creation */ }
    }
}
