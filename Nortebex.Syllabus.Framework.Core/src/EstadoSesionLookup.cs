/*
 * Lookup of session states, read from the catalog that ConstantesFramework.CATALOGO_ESTADO_SESION
 * names.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Estados de sesión (catálogo ESTADOSESION).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstadoSesionLookup;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class EstadoSesionLookup : SyCatalogoLookupBase<EstadoSesionLookup>
    {
        public static EstadoSesionLookup Get()
        {
            // The catalog code travels inside a LookupCriteria typed to this class, and that
            // criteria is what the data portal fetches with.
            return DataPortal.Fetch<EstadoSesionLookup>(new LookupCriteria<EstadoSesionLookup>(ConstantesFramework.CATALOGO_ESTADO_SESION));
        }

        private EstadoSesionLookup()
        {
        }
    }
}
