/*
 * Fetches the catalog of account states through the data portal, using a fixed catalog code and a
 * true flag. The factory named in the attribute builds the list, and the private constructor
 * leaves GetCuentaSistemaEstadoLookup as the entry point for outside callers.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Obtener de la lista de estados de una cuenta
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CuentaSistemaEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaSistemaEstadoLookup : SyCatalogoLookupBase<CuentaSistemaEstadoLookup>
    {
        public static CuentaSistemaEstadoLookup GetCuentaSistemaEstadoLookup()
        {
            return Csla.DataPortal.Fetch<CuentaSistemaEstadoLookup>(new LookupCriteria<DiasLookup>("ESTADOCUENTA", true));
        }
        private CuentaSistemaEstadoLookup()
        {
        }
    }
}
