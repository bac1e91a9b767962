/*
 * Provides a basic search control for an offered academic program. The user types a code, and
 * BotonBuscar_Click loads the matching program using that code and the optional
 * PeriodoAcademicoId. It then fills a hidden id field, the code field and a read-only name field.
 * The overrides supply the field ids, the column layout, the "Codigo" request parameter that the
 * click handler reads back, and the mapping from result properties to fields. Both setValue
 * overloads end by raising the select-item event, whether or not a program was found.
 */
using System;
using System.Collections.Generic;
using Nortebex.Syllabus.Recursos.Web;
using Csla;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Nucleo.BL;
using System.Linq.Expressions;
using Ext.Net;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Web.UI;
using System.Diagnostics;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [System.Web.UI.ToolboxData("<{0}:wccBuscadorProgramaAcademicoOfertadoBasico runat=server></{0}:wccBuscadorProgramaAcademicoOfertadoBasico>")]
    public class wccBuscadorProgramaAcademicoOfertadoBasico : wccBuscadorBasicaBase
    {
        #region Controles

        private Ext.Net.Hidden hddIdentificador = new Ext.Net.Hidden();
        private Ext.Net.TextField txfCodigo = new Ext.Net.TextField();
        private Ext.Net.TextField txfProgramaAcademico = new Ext.Net.TextField();
        private Ext.Net.Panel pnlCodigo = new Ext.Net.Panel();
        private Ext.Net.Panel pnlNombre = new Ext.Net.Panel();

        #endregion

        #region Eventos

        /// <summary>
        /// A single static logger shared by every instance; it is used only to record the elapsed
        /// time of a successful search.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(wccBuscadorProgramaAcademicoOfertadoBasico));

        #endregion

        #region Propiedades

        /// <summary>
        /// Copied into the criteria by BotonBuscar_Click; setValue(int) does not use it, so loading
        /// by id ignores the period.
        /// </summary>
        private int? periodoAcademicoId = null;
        public int? PeriodoAcademicoId
        {
            get { return periodoAcademicoId; }
            set { periodoAcademicoId = value; }
        }
        #endregion

        /// <summary>
        /// Looks up by Id alone, then delegates to the other overload. A null result or an Id of 0
        /// ends as a select-item event with Encontrado false.
        /// </summary>
        public void setValue(int ProgramaAcademicoId)
        {
            var criteria = ProgramaAcademicoOfertadoCriteria.New();
            criteria.Id = ProgramaAcademicoId;

            var programaAcademicoOfertado = ProgramaAcademicoOfertadoSimpleInfo.Get(criteria);
            setValue(programaAcademicoOfertado);
        }
        
        /// <summary>
        /// For a program with Id 5, listeners may veto first. Otherwise the three fields are filled
        /// and the event carries Encontrado true. For null or Id 0 the fields keep their old values
        /// and Encontrado stays false.
        /// </summary>
        public void setValue(ProgramaAcademicoOfertadoSimpleInfo programaAcademico)
        {
            BusquedaBasicaBaseArgs e = new BusquedaBasicaBaseArgs();
            e.Encontrado = false;

            if (programaAcademico != null)
            {
                if (programaAcademico.Id > 0)
                {
                    BeforeSelectItemDataArgs args = new BeforeSelectItemDataArgs();

                    args.Item = programaAcademico;

                    // If a listener sets Continua to false, the method returns before filling the
                    // fields, and no select-item event is raised at all.
                    OnEventBeforeSelectItemDataHandler(this, args);
                    if (!args.Continua)
                        return;

                    hddIdentificador.Text = programaAcademico.Id.ToString();
                    txfCodigo.Text = programaAcademico.Codigo;
                    txfProgramaAcademico.Text = programaAcademico.Nombre;
                    e.Item = programaAcademico;             //Para metodo (Evento SelectItemData)
                    e.Encontrado = true;
                }
            }

            // Raised for both found and not-found outcomes, so listeners must check Encontrado
            // before using Item.
            OnEventSelectItemDataHandler(this, e);
        }

        public override void ClienteCriteriaControles(Ext.Net.Panel contenedor)
        {
            contenedor.Layout = "Column";

            txfCodigo.EmptyText = Textos.Codigo;
            txfCodigo.HideLabel = true;
            txfCodigo.AllowBlank = false;
            //atributos personalizados que se van incorporar al campo
            txfCodigo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", typeof(ProgramaAcademicoOfertadoIdCodCriteria).Name + "." + "Codigo", Ext.Net.ParameterMode.Value));

            // The name field is display only; it is filled from the looked-up program, never
            // typed.
            txfProgramaAcademico.Disabled = true;
            txfProgramaAcademico.EmptyText = Textos.Nombre;
            txfProgramaAcademico.HideLabel = true;

            pnlCodigo.Layout = "Form";
            pnlCodigo.Height = 30;
            pnlCodigo.Width = 110;
            pnlCodigo.Border = false;
            pnlCodigo.BodyStyle = this.BodyStyle;
            txfCodigo.AnchorHorizontal = "95%"; 

            pnlNombre.Layout = "Form";
            // In the Column layout the code panel has a fixed width of 110, and 0.99 lets the name
            // panel take almost all of the remaining width.
            pnlNombre.ColumnWidth = .99;
            pnlNombre.Border = false;
            pnlNombre.BodyStyle = this.BodyStyle;
            txfProgramaAcademico.AnchorHorizontal = "95%"; 

            pnlCodigo.Add(txfCodigo);
            pnlNombre.Add(txfProgramaAcademico);

            contenedor.Items.Add(pnlCodigo);
            contenedor.Items.Add(pnlNombre);
            // The hidden field must be in the container so that the Id mapped below exists on the
            // page.
            contenedor.Items.Add(hddIdentificador);
        }

        public override void ClienteCriteriaParametros(System.Collections.Generic.List<BusquedaParametros> extraParams)
        {
            // The "Codigo" key must match the e.ExtraParams["Codigo"] lookup in BotonBuscar_Click,
            // or the search reads no code.
            extraParams.Add(new BusquedaParametros { Item = txfCodigo, Parametro = "Codigo" });
        }

        public override void ClienteDefinicionIds()
        {
            // Each id is built by passing the field's own name, taken from the lambda, through
            // setID.
            hddIdentificador.ID = setID(UtilidadesGenerales.GetName(() => hddIdentificador));
            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
            txfProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => txfProgramaAcademico));
            pnlCodigo.ID = setID(UtilidadesGenerales.GetName(() => pnlCodigo));
            pnlNombre.ID = setID(UtilidadesGenerales.GetName(() => pnlNombre));
        }

        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            // These are the same three properties that setValue copies into the fields: Id, Codigo
            // and Nombre.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddIdentificador });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Codigo", Item = txfCodigo });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Nombre", Item = txfProgramaAcademico });
        }

        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // A label set from outside is kept; only an empty one falls back to the default text.
            this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Textos.ProgramaAcademicoOfertado : this.FieldLabel;
            this.LabelWidth = 120;
            this.EventBuscarClickHandler += new wccBuscadorBasicaBase.BuscarClickHandler(BotonBuscar_Click);
            // Rules come from the same criteria type named in the code field's PropiedadObjeto
            // config.
            manejadorValidaciones.GenerarValidaciones(typeof(ProgramaAcademicoOfertadoIdCodCriteria));
        }

        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            // Only the id is used; the data dictionary is ignored.
            setValue(Convert.ToInt32(id));
        }

        public override void BotonBuscar_Click(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            Stopwatch sw = Stopwatch.StartNew();
            ProgramaAcademicoOfertadoCriteria criteria = ProgramaAcademicoOfertadoCriteria.New();
            criteria.Codigo = e.ExtraParams["Codigo"].ToString();
            criteria.PeriodoAcademicoId = PeriodoAcademicoId;

            // Invalid criteria show the broken rules as an error and leave the fields untouched,
            // with no Reset.
            if (criteria.IsValid)
            {
                ProgramaAcademicoOfertadoSimpleInfo entidad = ProgramaAcademicoOfertadoSimpleInfo.Get(criteria);

                if (entidad != null)
                {
                    if (entidad.Id > 0)
                    {
                        // Time is logged only on a hit; misses and invalid criteria are not timed.
                        sw.Stop();
                        log.InfoFormat(Recursos.Web.Textos.FormatoCadenaLogs, "Busqueda de Programa Academico Basico", sw.Elapsed);
                        // setValue can be vetoed by a listener, yet eBasica below is still marked
                        // found with this item.
                        setValue(entidad);
                        eBasica.Encontrado = true;
                        eBasica.Item = entidad;
                        return;
                    }
                    else
                    {
                        // A record with a non-positive Id is treated like no record: the fields
                        // are cleared, then the informational not-found message below is shown.
                        Reset();
                    }
                }
                else
                {
                    Reset();
                }
                ManejadorExcepcionesHelper.SetFailureDirectCustom(TypeResult.Information, Mensajes.NoExisteDatosBusqueda);
            }
            else
            {
                ManejadorExcepcionesHelper.SetFailureDirectCustom(TypeResult.Error, criteria.BrokenRulesCollection.ToString());
            }
        }
    }
}
