using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para agregar informacion de los Estados de las resultados de reconocimiento en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=EstadosUnidadesReconocimientoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadosUnidadesReconocimientoLookup : SyCatalogoLookupBase<EstadosUnidadesReconocimientoLookup>
    {
        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static EstadosUnidadesReconocimientoLookup Get()
        {
            // ESTRESULRECEST is the catalog code, passed with the flag set to true.
            return DataPortal.Fetch<EstadosUnidadesReconocimientoLookup>(new LookupCriteria<EstadosUnidadesReconocimientoLookup>("ESTRESULRECEST", true));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private EstadosUnidadesReconocimientoLookup()
        { /* Prevent direct creation */ }
    }
}
