/*
 * Shows an advanced search grid of requisites, with a hidden Id column and an expanding Nombre
 * column. On each grid refresh the list is fetched from the registered IRequisitoServicio, using
 * the Servicio string as the only input. No extra request parameters are sent, and the title falls
 * back to a default when none is set.
 */
using System.Collections.Generic;
using Nortebex.Syllabus.Infrastructure.Logging;
using Ext.Net;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using CommonServiceLocator;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [System.Web.UI.ToolboxData("<{0}:wccRequisitos runat=server></{0}:wccRequisitos>")]
    public class wccRequisitos : wccBuscadorAvanzadoSimpleBase
    {
        /// <summary>
        /// Passed unchanged to GetRequisitos on every refresh; it stays empty unless set.
        /// </summary>
        private string servicio = "";

        public string Servicio
        {
            get { return servicio; }
            set { servicio = value; }
        }

        public override void ClienteCriteriaParametros(System.Collections.Generic.List<BusquedaParametros> extraParams) 
        {            
        }

        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // Marked as the identifier column but hidden, so rows carry the id without showing it.
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Id", EsPropiedadIdentificador = true, Etiqueta = "Id", EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Nombre", Etiqueta = Textos.Nombre, AutoExpandColumn = true });
        }

        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            Title = string.IsNullOrEmpty(Title) ? Titulos.Requisitos : Title; 
        }

        /// <summary>
        /// Fetches the full list each time, binds it, and reports its count as the total. An empty
        /// list also shows an informational message on the client.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            var oIPerfilServicio = ServiceLocator.Current.GetInstance<IRequisitoServicio>();
            string serv = Servicio;
            var ofilter = oIPerfilServicio.GetRequisitos(serv );

            DataSource = ofilter;
            this.DataBind();


            e.Total = ofilter.Count;
            if (ofilter.Count == 0)
            {
                X.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
            }
        }
    }

    public class ReqOrigenDTO
    {
        string _codigo;

        public string Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
    }
    
}
