using Ext.Net;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Cargas en cascada de la ubicación (país, provincia, cantón, parroquia) que usan las grillas
    /// de direcciones: cada una llena el store con los pares Key/Value del nivel hijo.
    /// </summary>
    public class pnlInformacionPersonal
    {
        public static void CargaProvincia(Store store, int paisId)
        {
            store.DataSource = ProvinciaLookup.GetNameValueList(paisId);
            store.DataBind();
        }

        public static void CargaCantones(Store store, int provinciaId)
        {
            store.DataSource = CantonLookup.GetNameValueList(provinciaId);
            store.DataBind();
        }

        public static void CargaParroquias(Store store, int cantonId)
        {
            store.DataSource = ParroquiaLookup.GetNameValueList(cantonId);
            store.DataBind();
        }
    }
}
