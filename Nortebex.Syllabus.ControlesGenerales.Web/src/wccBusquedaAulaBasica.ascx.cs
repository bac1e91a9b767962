/*
 * Classroom search control that finds a classroom by code. It fills in the hooks of
 * wccBuscadorBasicaBase with its controls, client ids, request parameters, column mapping and
 * validation. The search button's direct event looks the code up and fills a hidden id and state
 * and a read-only name. setValue lets server code or the advanced search set the control directly,
 * and it raises the select-item event whether or not a classroom was found.
 */
using Ext.Net;
using Ext.Net.Utilities;
using System.Collections.Generic;
using System.Linq;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [System.Web.UI.ToolboxData("<{0}:wccBusquedaAulaBasica runat=server></{0}:wccBusquedaAulaBasica>")]
    public class wccBusquedaAulaBasica : wccBuscadorBasicaBase
    {
        private Ext.Net.Hidden hddEstado = new Ext.Net.Hidden();
        private Ext.Net.Hidden hddIdentificador = new Ext.Net.Hidden();
        private Ext.Net.TextField txfCodigoAula = new Ext.Net.TextField();
        private Ext.Net.TextField txfNombreAula = new Ext.Net.TextField();
        private Ext.Net.Panel pnlCodigoAula = new Ext.Net.Panel();
        private Ext.Net.Panel pnlNombreAula = new Ext.Net.Panel();
        private string _ExtraParamsCentrosValue = "";
        /// <summary>
        /// JavaScript function text sent as the custom "Centros" search parameter. It is empty
        /// unless the page sets it.
        /// </summary>
        public string ExtraParamsCentrosValue
        {
            get
            {
                return this._ExtraParamsCentrosValue;
            }
            set
            {
                this._ExtraParamsCentrosValue = value;
            }
        }
        #region Metodos Publicos

        /// <summary>
        /// Searches by Codigo with Recursos set to {"S"} and passes 0 to GetEdificioAulaList. The
        /// first match is used; with no match, null goes to the other overload, which reports not
        /// found.
        /// </summary>
        public void setValue(string codigo)
        {
            var criteria = EdificioAulaCriteria.New();
            criteria.Codigo = codigo;
            criteria.Recursos = new string[] { "S" };
            var aulaList = EdificioAulaList.GetEdificioAulaList(criteria, 0);
            EdificioAulaInfo aula = aulaList.Count > 0 ? aulaList.First<EdificioAulaInfo>() : null;
            setValue(aula);
        }

        /// <summary>
        /// Fields are filled only for a non-null classroom with Id above 0. Otherwise they keep
        /// their previous values and the event reports Encontrado false.
        /// </summary>
        public void setValue(EdificioAulaInfo aula)
        {
            var eArgs = new BusquedaBasicaBaseArgs();
            eArgs.Encontrado = false;
            if (aula != null)
            {
                if (aula.Id > 0)
                {
                    hddIdentificador.Text = aula.Id.ToString();
                    hddEstado.Text = aula.Estado;
                    txfCodigoAula.Text = aula.Codigo;
                    txfNombreAula.Text = aula.Nombre;
                    eArgs.Item = aula;
                    eArgs.Encontrado = true;
                }
            }
            this.OnEventSelectItemDataHandler(this, eArgs);
        }
        #endregion
        #region Base
        public override void ClienteCriteriaControles(Ext.Net.Panel contenedor)
        {
            // The code panel, 110 wide, sits beside the name panel, which takes 0.99 of the
            // remaining width.
            contenedor.Layout = LayoutType.Column.ToString();

            //Controles
            txfCodigoAula.EmptyText = Textos.Codigo;
            txfCodigoAula.AllowBlank = false;
            txfCodigoAula.HideLabel = true;
            // Ties the field to "<ClassNameValidacion>.Codigo", the class name under which
            // ClienteConfiguracionInicial generates the EdificioAulaCriteria validations.
            txfCodigoAula.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, "Codigo"), ParameterMode.Value));

            // The name is filled only from a search result; it is never typed.
            txfNombreAula.Disabled = true;
            txfNombreAula.EmptyText = Textos.Nombre;
            txfNombreAula.HideLabel = true;

            //Paneles
            pnlCodigoAula.Layout = LayoutType.Form.ToString();
            pnlCodigoAula.Height = 30;
            pnlCodigoAula.Width = 110;
            pnlCodigoAula.Border = false;
            pnlCodigoAula.BodyStyle = "background-color:transparent;";
            pnlCodigoAula.LabelWidth = 85;
            txfCodigoAula.AnchorHorizontal = "95%";

            pnlNombreAula.Layout = LayoutType.Form.ToString();
            pnlNombreAula.ColumnWidth = 0.99;
            pnlNombreAula.Border = false;
            pnlNombreAula.BodyStyle = "background-color:transparent;";
            txfNombreAula.AnchorHorizontal = "95%";

            pnlCodigoAula.Add(txfCodigoAula);
            pnlNombreAula.Add(txfNombreAula);

            
            contenedor.Border = false;
            contenedor.BodyStyle = this.BodyStyle;
            contenedor.LabelWidth = 85;
            contenedor.Items.Add(pnlCodigoAula);
            contenedor.Items.Add(pnlNombreAula);
            // The hidden id and state are added to the container so that they are rendered
            // together with the visible fields.
            contenedor.Items.Add(hddIdentificador);
            contenedor.Items.Add(hddEstado);
        }

        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // The parameter name "Codigo" must match the key BotonBuscar_Click reads from
            // e.ExtraParams.
            extraParams.Add(new BusquedaParametros { Parametro = "Codigo", Item = txfCodigoAula });
            extraParams.Add(new BusquedaParametrosPersonalizado { Parametro = "Centros", FuncionJavaScript = this.ExtraParamsCentrosValue });
        }

        public override void ClienteDefinicionIds()
        {
            // Each id is built from the field's own name through setID, so renaming a field
            // changes its client id.
            hddIdentificador.ID = setID(UtilidadesGenerales.GetName(() => hddIdentificador));
            hddEstado.ID = setID(UtilidadesGenerales.GetName(() => hddEstado));
            txfCodigoAula.ID = setID(UtilidadesGenerales.GetName(() => txfCodigoAula));
            txfNombreAula.ID = setID(UtilidadesGenerales.GetName(() => txfNombreAula));


            pnlCodigoAula.ID = setID(UtilidadesGenerales.GetName(() => pnlCodigoAula));
            pnlNombreAula.ID = setID(UtilidadesGenerales.GetName(() => pnlNombreAula));
        }

        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            // Each NombrePropiedad must match a property name of the result items.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddIdentificador });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Estado", Item = hddEstado });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = txfCodigoAula });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = txfNombreAula });
        }

        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // Keeps a label set by the page and falls back to Textos.Aula only when it is null or
            // empty.
            this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Textos.Aula : this.FieldLabel;
            manejadorValidaciones.GenerarValidaciones(typeof(EdificioAulaCriteria), ClassNameValidacion);
        }

        /// <summary>
        /// Only the "Codigo" entry is used, and the classroom is looked up again by code. The
        /// Dictionary indexer throws if that key is missing.
        /// </summary>
        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            this.setValue(data["Codigo"]);
        }

        public override void BotonBuscar_Click(object sender, Ext.Net.DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            // Unlike setValue(string), this lookup does not apply the Recursos filter.
            var aula = EdificioAulaInfo.GetEdificioAulaInfo(e.ExtraParams["Codigo"]);
            if (aula != null)
            {
                if (aula.Id > 0)
                {
                    // setValue already raises the select-item event; eBasica is also marked found
                    // for the caller.
                    this.setValue(aula);
                    eBasica.Encontrado = true;
                    eBasica.Item = aula;
                }
            }
            else
            {
                // The message appears only when no classroom is returned. A non-null result with
                // Id 0 or below updates nothing and shows no message.
                X.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
            }
        }
        #endregion
    }
}
