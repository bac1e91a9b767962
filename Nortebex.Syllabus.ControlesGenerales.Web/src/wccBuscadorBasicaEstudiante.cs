/*
 * A student lookup field for Ext.Net pages that finds a student by identification type and number.
 * It lays out a type combo, an identification box, a read-only full-name box and hidden fields for
 * the student id and four name parts. The overrides give the search base class its controls,
 * hidden-field ids, the two search parameters and the mapping from result properties to fields. A
 * search builds a criterio from the two parameters for the student role, checks it and fetches the
 * student. Both a search hit and a load by id go through the private setValue, which fills the
 * fields and raises the select-item event.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorBasicaEstudiante runat=server Border=false></{0}:wccBuscadorBasicaEstudiante>")]
    public class wccBuscadorBasicaEstudiante : wccBuscadorBasicaBase
    {
        /// <summary>
        /// Prefix of the "PropiedadObjeto" strings on the combo and identification box, and the
        /// name passed to GenerarValidaciones. It defaults to PersonaCriterioBasico's type name.
        /// Set it before ClienteCriteriaControles runs, because that method copies the value into
        /// the config strings.
        /// </summary>
        public string ClassNameValidacion
        {
            get { return _ClassNameValidacion; }
            set { _ClassNameValidacion = value; }
        }

        /// <summary>
        /// Hidden fields that carry the found student's id and name parts. ClienteDefinicionIds
        /// gives them their ids, and ClienteMappingColumnasControles maps result properties onto
        /// them.
        /// </summary>
        private Hidden hddIdentificador = new Hidden();
        private Hidden hddPrimerApellido = new Hidden();
        private Hidden hddSegundoApellido = new Hidden();
        private Hidden hddPrimerNombre = new Hidden();
        private Hidden hddSegundoNombre = new Hidden();
        private ComboBox cbbIdentificacionTipos = new ComboBox();
        private TextField txfIdentificacion = new TextField();
        private TextField txfNombresEstudiante = new TextField();

        private Panel pnlIdentificacion = new Panel();
        private Panel pnlIdentificacionCombo = new Panel();
        private Panel pnlIdentificacionTexField = new Panel();

        /// <summary>
        /// Store behind the type combo. ClienteCriteriaControles gives it a reader keyed on Id,
        /// with Id and Nombre fields.
        /// </summary>
        private Store stoCedula = new Store();

        private string _ClassNameValidacion = typeof(PersonaCriterioBasico).Name;

        private bool _GeneraValidacion = true;

        public bool GeneraValidacion
        {
            get { return _GeneraValidacion; }
            set { _GeneraValidacion = value; }
        }


        /// <summary>
        /// Loads the student's basic data by id and hands it to the private overload.
        /// setDataAvanzado also takes this path.
        /// </summary>
        public void setValue(int EstudianteId)
        {
            EstudianteSimpleInfo estudiante = EstudianteSimpleInfo.GetDatosBasicos(EstudianteId);
            setValue(estudiante);
        }

        /// <summary>
        /// The event is raised in every case, with Encontrado left false when the student is null
        /// or not found, so listeners always get an answer.
        /// </summary>
        private void setValue(EstudianteSimpleInfo estudiante)
        {
            BusquedaBasicaBaseArgs e = new BusquedaBasicaBaseArgs();
            e.Encontrado = false;
            if (estudiante != null)
            {
                if (estudiante.Encontrado)
                {
                    hddSegundoNombre.Text = estudiante.SegundoNombre.Trim();
                    hddPrimerNombre.Text = estudiante.PrimerNombre.Trim();
                    hddSegundoApellido.Text = estudiante.SegundoApellido.Trim();
                    hddPrimerApellido.Text = estudiante.PrimerApellido.Trim();
                    hddIdentificador.Text = estudiante.Id.ToString();
                    cbbIdentificacionTipos.SetValue(estudiante.TipoIdentificacionId);
                    txfIdentificacion.Text = estudiante.Identificacion;
                    // Surnames come first, and only the outer spaces are trimmed. For example,
                    // "Pérez", "", "Ana", "" formats to "Pérez  Ana " and ends as "Pérez  Ana",
                    // keeping the double space inside.
                    txfNombresEstudiante.Text = string.Format("{0} {1} {2} {3}", estudiante.PrimerApellido, estudiante.SegundoApellido, estudiante.PrimerNombre, estudiante.SegundoNombre).Trim();
                    e.Item = estudiante;
                    e.Encontrado = true;
                }
            }
            OnEventSelectItemDataHandler(this, e);
        }

        /// <summary>
        /// Builds a column layout. The combo panel is 150 wide and the identification panel is 110
        /// wide. The name panel's ColumnWidth of .99 takes the remaining width. The hidden fields
        /// are added last and take no visible space.
        /// </summary>
        public override void ClienteCriteriaControles(Panel contenedor)
        {
            contenedor.Layout = "Column";
            JsonReader stoCedulaReader = new JsonReader();
            stoCedulaReader.IDProperty = "Id";
            stoCedulaReader.Fields.Add(new RecordField { Name = "Id" });
            stoCedulaReader.Fields.Add(new RecordField { Name = "Nombre" });
            stoCedula.Reader.Add(stoCedulaReader);
            stoCedula.ID = setID("stoCedula");
            this.Controls.Add(stoCedula);

            cbbIdentificacionTipos.ID = setID("cbbIdentificacionTipos");
            cbbIdentificacionTipos.ValueField = "Id";
            cbbIdentificacionTipos.EmptyText = Textos.SeleccioneItems;
            cbbIdentificacionTipos.DisplayField = "Nombre";
            cbbIdentificacionTipos.HideLabel = true;
            cbbIdentificacionTipos.TypeAhead = false;
            cbbIdentificacionTipos.ForceSelection = true;
            cbbIdentificacionTipos.Editable = false;

            // With the default prefix this is "PersonaCriterioBasico.TipoIdentificacionId", which
            // ties the field to the same class name that ClienteConfiguracionInicial hands to
            // GenerarValidaciones.
            cbbIdentificacionTipos.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, "TipoIdentificacionId"), ParameterMode.Value));

            // The store is attached and bound only on a full page load. On Ajax requests the type
            // list is not fetched again.
            if (!ExtNet.IsAjaxRequest)
            {
                cbbIdentificacionTipos.StoreID = stoCedula.ID;
                stoCedula.DataSource = IdentificacionTipoLookup.GetIdentificacionTipoEstudiantes();
                stoCedula.DataBind();
            }
            txfIdentificacion.ID = setID("txfIdentificacion");
            txfIdentificacion.EmptyText = Textos.Identificacion;
            txfIdentificacion.HideLabel = true;
            txfIdentificacion.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, "Identificacion"), ParameterMode.Value));

            // The doubled braces print literal braces, giving "#{id}.validate();
            // #{id}.isValid();". Ext.Net resolves that token to the client-side identification
            // field. Picking a type re-runs that field's validation.
            cbbIdentificacionTipos.Listeners.Select.Handler = string.Format("#{{{0}}}.validate(); #{{{0}}}.isValid();", txfIdentificacion.ID);

            txfNombresEstudiante.ID = setID("txfNombresEstudiante");
            // Display only. Its text comes from setValue or from the NombresEstudiante mapping,
            // never from typing.
            txfNombresEstudiante.Disabled = true;
            txfNombresEstudiante.EmptyText = Textos.Nombre;
            txfNombresEstudiante.HideLabel = true;

            pnlIdentificacionCombo.ID = setID("pnlIdentificacionCombo");
            pnlIdentificacionCombo.Layout = "Form";
            pnlIdentificacionCombo.LabelWidth = 60;
            pnlIdentificacionCombo.Border = false;
            pnlIdentificacionCombo.BodyStyle = this.BodyStyle;
            pnlIdentificacionCombo.Width = 150;
            pnlIdentificacionCombo.Height = this.Height;

            pnlIdentificacion.ID = setID("pnlIdentificacion");
            pnlIdentificacion.Layout = "Form";
            pnlIdentificacion.Height = this.Height;
            pnlIdentificacion.Width = 110;
            pnlIdentificacion.Border = false;
            pnlIdentificacion.BodyStyle = this.BodyStyle;


            pnlIdentificacionTexField.ID = setID("pnlIdentificacionTexField");
            pnlIdentificacionTexField.Layout = "Form";
            pnlIdentificacionTexField.Border = false;
            pnlIdentificacionTexField.BodyStyle = this.BodyStyle;
            pnlIdentificacionTexField.ColumnWidth = .99;
            pnlIdentificacionTexField.Height = this.Height;

            cbbIdentificacionTipos.AnchorHorizontal = "95%";
            txfIdentificacion.AnchorHorizontal = "95%";
            txfNombresEstudiante.AnchorHorizontal = "98%";

            pnlIdentificacionCombo.Add(cbbIdentificacionTipos);
            pnlIdentificacion.Add(txfIdentificacion);
            pnlIdentificacionTexField.Add(txfNombresEstudiante);

            contenedor.Items.Add(pnlIdentificacionCombo);
            contenedor.Items.Add(pnlIdentificacion);
            contenedor.Items.Add(pnlIdentificacionTexField);

            contenedor.Items.Add(hddIdentificador);
            contenedor.Items.Add(hddPrimerApellido);
            contenedor.Items.Add(hddSegundoApellido);
            contenedor.Items.Add(hddPrimerNombre);
            contenedor.Items.Add(hddSegundoNombre);
        }

        /// <summary>
        /// These parameter names are the keys that BotonBuscar_Click reads from e.ExtraParams.
        /// Renaming one here without the other breaks the search.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new BusquedaParametros { Item = cbbIdentificacionTipos, Parametro = "TipoIdentificacionId" });
            extraParams.Add(new BusquedaParametros { Item = txfIdentificacion, Parametro = "Identificacion" });
        }

        /// <summary>
        /// GetName takes each field's own name, so, for example, the first hidden field's id
        /// becomes setID("hddIdentificador").
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            hddIdentificador.ID = setID(UtilidadesGenerales.GetName(() => hddIdentificador));
            hddPrimerApellido.ID = setID(UtilidadesGenerales.GetName(() => hddPrimerApellido));
            hddSegundoApellido.ID = setID(UtilidadesGenerales.GetName(() => hddSegundoApellido));
            hddPrimerNombre.ID = setID(UtilidadesGenerales.GetName(() => hddPrimerNombre));
            hddSegundoNombre.ID = setID(UtilidadesGenerales.GetName(() => hddSegundoNombre));
        }

        public override void ClienteMappingColumnasControles(List<MappingBasicaAvanzada> mapeo)
        {
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Id", Item = hddIdentificador });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "TipoIdentificacionId", Item = cbbIdentificacionTipos });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "Identificacion", Item = txfIdentificacion });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "PrimerApellido", Item = hddPrimerApellido });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "SegundoApellido", Item = hddSegundoApellido });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "PrimerNombre", Item = hddPrimerNombre });
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "SegundoNombre", Item = hddSegundoNombre });
            // NombresEstudiante joins the four listed properties in the same surname-first order
            // that setValue uses for the name box.
            mapeo.Add(new MappingBasicaAvanzada { NombrePropiedad = "NombresEstudiante", Mapping = "PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre", Item = txfNombresEstudiante });
        }

        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // Keeps a label set by the page and falls back to Textos.Estudiante only when none was
            // given.
            this.FieldLabel = string.IsNullOrEmpty(this.FieldLabel) ? Textos.Estudiante : this.FieldLabel;
            manejadorValidaciones.GenerarValidaciones(typeof(PersonaCriterioBasico), ClassNameValidacion);
        }

        /// <summary>
        /// Only the id is used. The data dictionary is ignored, and the record is reloaded by id.
        /// </summary>
        public override void setDataAvanzado(int id, Dictionary<string, string> data)
        {
            this.setValue(id);
        }

        /// <summary>
        /// Reads the two search parameters and checks a PersonaCriterioBasico built from them. On a
        /// hit it fills the control and marks eBasica found. On a miss it shows a message and
        /// restores the user's input. An invalid criterio shows its broken rules instead.
        /// </summary>
        public override void BotonBuscar_Click(object sender, DirectEventArgs e, BusquedaBasicaBaseArgs eBasica)
        {
            // A null or empty parameter is read as 0, which the criterio rules reject; non-numeric
            // text throws.
            int tipoIdentificacionEstudiante = string.IsNullOrEmpty(e.ExtraParams["TipoIdentificacionId"]) ? 0 : Convert.ToInt32(e.ExtraParams["TipoIdentificacionId"]);
            string identificacionEstudiante = e.ExtraParams["Identificacion"];
            PersonaCriterioBasico criterio = PersonaCriterioBasico.Nuevo();
            criterio.TipoIdentificacionId = tipoIdentificacionEstudiante;
            criterio.Identificacion = identificacionEstudiante;
            // The role code limits the lookup to people with the student role.
            criterio.CodigoRolPersona = "ESTUDIANTE";
            if (criterio.IsValid)
            {
                EstudianteSimpleInfo estudiante = EstudianteSimpleInfo.GetDatosBasicos(criterio);
                if (estudiante != null)
                {
                    if (estudiante.Encontrado)
                    {
                        this.setValue(estudiante);
                        eBasica.Encontrado = true;
                        eBasica.Item = estudiante;
                        // The return skips the not-found handling below, which would otherwise
                        // reset the fields just filled.
                        return;
                    }
                }

                // The not-found message is queued first. The scripts below run in order: the whole
                // control is reset, then the type and identification the user entered are put back
                // so they can correct them. Putting the reset last would wipe the restored values.
                ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.EstudianteNoEncontrado);
                string cbbIdentificacionTipoScript = string.Format("#{{{0}}}.setValue({1});", this.cbbIdentificacionTipos.ID, criterio.TipoIdentificacionId);
                // JavaScriptStringEncode escapes quotes and backslashes so the typed
                // identification cannot end the single-quoted literal early.
                string txfIdentificacionScript = string.Format("#{{{0}}}.setValue('{1}');", this.txfIdentificacion.ID, HttpUtility.JavaScriptStringEncode(criterio.Identificacion));
                string pnlIdentificacionScript = string.Format("#{{{0}}}.reset();", this.ID);
                ExtNet.Js.AddScript(pnlIdentificacionScript);
                ExtNet.Js.AddScript(cbbIdentificacionTipoScript);
                ExtNet.Js.AddScript(txfIdentificacionScript);
            }
            else
            {
                // The criterio's broken rules are shown as text in an alert, and no lookup is
                // made.
                ExtNet.Js.Call("Sy.showMsgAlerta", criterio.BrokenRulesCollection.ToString());
            }
        }
    }
}
