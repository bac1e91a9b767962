/*
 * Reads the academic-request status catalogue through the data portal and finds entries in it by
 * code or by id. Each helper calls Get, so every lookup fetches the whole list again.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;


namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=EstadosSolicitudTramitesAcademicosLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadosSolicitudTramitesAcademicosLookup : SyLookupBase<EstadosSolicitudTramitesAcademicosLookup>
    {
        public static EstadosSolicitudTramitesAcademicosLookup Get()
        {
            return DataPortal.Fetch<EstadosSolicitudTramitesAcademicosLookup>();
        }

        public static int GetEstadoSolicitudTramiteId(String codigoItem)
        {
            // For an unknown code, SingleOrDefault gives null and reading Id then throws; a code
            // that appears twice makes SingleOrDefault throw. The GetItem overloads return that
            // null instead.
            int resultado = Get().Where(whr => whr.Codigo == codigoItem).SingleOrDefault().Id;
            return resultado;
        }

        public static ItemInfo GetItem(String codigoItem)
        {
            ItemInfo resultado = Get().Where(whr => whr.Codigo == codigoItem).SingleOrDefault();
            return resultado;
        }
        public static ItemInfo GetItem(int id)
        {
            ItemInfo resultado = Get().Where(whr => whr.Id == id).SingleOrDefault();
            return resultado;
        }

        private EstadosSolicitudTramitesAcademicosLookup()
        {
            /* require use of factory methods */
        }
    }
}
