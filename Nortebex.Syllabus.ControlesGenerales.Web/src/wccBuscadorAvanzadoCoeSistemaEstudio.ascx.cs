/*
 * Builds an advanced search panel where four drop-downs filter a paged grid of results.
 * ClienteConfiguracionInicial fills the area and level lists up front. Choosing an area asks the
 * server for that area's academic units, and choosing a unit asks for its programs, each reply
 * rebinding the dependent store. Client-side scripts clear the downstream lists so that earlier
 * choices cannot remain selected. ClienteCriteriaParametros ties each combo to a parameter name,
 * and StoreGrid_RefreshData reads those names back, turns them into nullable ids on a criteria
 * object, and binds a page of results or shows a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Nucleo.BL;
using System.Linq.Expressions;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    using Recursos = Nortebex.Syllabus.Recursos.Web;

    /// <summary>
    /// Specializes the base search control by supplying its criteria fields, parameter mapping,
    /// component ids, result columns and refresh logic through the overrides below.
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorAvanzadoCoeSistemaEstudio runat=server></{0}:wccBuscadorAvanzadoCoeSistemaEstudio>")]
    public class wccBuscadorAvanzadoCoeSistemaEstudio : wccBuscadorAvanzadoBase
    {
        #region Atributos Privados Renderizados

        /// <summary>
        /// Created once per control instance, so the layout code, the id assignment and the
        /// direct-event handlers all act on the same combo objects.
        /// </summary>
        private ComboBox cbbUnidadAcademica = new ComboBox();
        private ComboBox cbbNivelAcademico = new ComboBox();
        private ComboBox cbbAreaFormacion = new ComboBox();
        private ComboBox cbbProgramaAcademico = new ComboBox();

        /// <summary>
        /// Each store reads records with Id and Nombre; the unit and program stores start empty and
        /// are filled only by the select handlers further down.
        /// </summary>
        private Store stoUnidadAcademica = new Store();
        private Store stoNivelAcademico = new Store();
        private Store stoAreaFormacion = new Store();
        private Store stoProgramaAcademico = new Store();
        #endregion
        /// <summary>
        /// Builds the four filter combos and their stores, wires their cascading behaviour, and
        /// places them in two rows of two half-width columns inside contenedor.
        /// </summary>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            #region stoUnidadAcademica
            // The reader keys records by Id, which matches the combo's ValueField, so getValue()
            // on the client returns the id that is sent to the server.
            JsonReader readerUnidadAcademica = new JsonReader { IDProperty = "Id" };
            readerUnidadAcademica.Fields.Add(new RecordField("Id"));
            readerUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(readerUnidadAcademica);
            #endregion
            #region cbbUnidadAcademica
            // Only one trigger is added, so triggers[0] and index 0 in the scripts below always
            // refer to this clear button; it starts hidden and appears once a value is chosen.
            FieldTrigger triggerunidadAcademica = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbUnidadAcademica.Triggers.Add(triggerunidadAcademica);
            cbbUnidadAcademica.FieldLabel = Recursos.Textos.UnidadAcademica;
            cbbUnidadAcademica.AnchorHorizontal = "95%";
            cbbUnidadAcademica.EmptyText = Recursos.Textos.EmptyText;
            cbbUnidadAcademica.DisplayField = "Nombre";
            cbbUnidadAcademica.ValueField = "Id";
            cbbUnidadAcademica.ForceSelection = true;
            cbbUnidadAcademica.TriggerAction = TriggerAction.All;
            // Local mode filters the store already loaded on the client instead of querying on
            // each keystroke, so the list only has entries after an area has been selected.
            cbbUnidadAcademica.Mode = DataLoadMode.Local;
            cbbUnidadAcademica.SelectOnFocus = true;
            cbbUnidadAcademica.TypeAhead = true;
            cbbUnidadAcademica.ItemSelector = ComboItemSelector;
            cbbUnidadAcademica.Template.Html = ComboTemplateHtml;
            cbbUnidadAcademica.Store.Add(stoUnidadAcademica);
            // Selecting a unit posts back to cbbUnidadAcademica_Select_Event, which fills the
            // program store; the mask is shown for at least 500 ms while the request runs.
            cbbUnidadAcademica.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(cbbUnidadAcademica_Select_Event);
            cbbUnidadAcademica.DirectEvents.Select.EventMask.ShowMask = true;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.MinDelay = 500;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.RemoveMask = true;
            // Raw mode sends the value of the JavaScript expression evaluated on the client, the
            // selected unit id, rather than the literal text of the expression.
            cbbUnidadAcademica.DirectEvents.Select.ExtraParams.Add(new Parameter
            {
                Name = "UnidadAcademica",
                Mode = ParameterMode.Raw,
                Value = string.Format("{0}_{1}.getValue()", this.ClientID, "cbbUnidadAcademica")
            });
            // Runs on the client at once and empties the program list, so programs of the
            // previously chosen unit cannot be picked while the server reloads it.
            cbbUnidadAcademica.Listeners.Select.Handler = string.Format("{0}_{1}.removeAll(); this.triggers[0].show();", this.ClientID, "stoProgramaAcademico");
            // Shows the clear trigger only while the field holds text; for an empty raw value it
            // is hidden.
            cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            // Clicking the trigger empties and resets the program combo, since it depends on the
            // unit; only for index 0, the clear trigger, is the unit value itself cleared and the
            // trigger hidden again.
            cbbUnidadAcademica.Listeners.TriggerClick.Handler = string.Format("{0}_{1}.removeAll(); this.triggers[0].show(); {0}_{3}.reset() ; if (index == 0) {2}",
                this.ClientID, "stoProgramaAcademico", "this.clearValue(); this.triggers[0].hide();", "cbbProgramaAcademico");
            #endregion

            #region stoNivelAcademico
            JsonReader readerNivelAcademico = new JsonReader { IDProperty = "Id" };
            readerNivelAcademico.Fields.Add(new RecordField("Id"));
            readerNivelAcademico.Fields.Add(new RecordField("Nombre"));
            stoNivelAcademico.Reader.Add(readerNivelAcademico);
            #endregion
            #region cbbNivelAcademico
            FieldTrigger triggerNivelAcademico = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbNivelAcademico.Triggers.Add(triggerNivelAcademico);
            cbbNivelAcademico.FieldLabel = Recursos.Textos.NivelAcademico;
            cbbNivelAcademico.AnchorHorizontal = "95%";
            cbbNivelAcademico.EmptyText = Recursos.Textos.EmptyText;
            cbbNivelAcademico.DisplayField = "Nombre";
            cbbNivelAcademico.ValueField = "Id";
            cbbNivelAcademico.ForceSelection = true;
            cbbNivelAcademico.TriggerAction = TriggerAction.All;
            cbbNivelAcademico.Mode = DataLoadMode.Local;
            cbbNivelAcademico.SelectOnFocus = true;
            cbbNivelAcademico.TypeAhead = true;
            cbbNivelAcademico.ItemSelector = ComboItemSelector;
            cbbNivelAcademico.Template.Html = ComboTemplateHtml;
            cbbNivelAcademico.Store.Add(stoNivelAcademico);
            // Level has no dependent combo, so selecting or clearing it only toggles its own clear
            // trigger.
            cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            cbbNivelAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
            #endregion

            #region stoAreaFormacion
            JsonReader readerAreaFormacion = new JsonReader { IDProperty = "Id" };
            readerAreaFormacion.Fields.Add(new RecordField("Id"));
            readerAreaFormacion.Fields.Add(new RecordField("Nombre"));
            stoAreaFormacion.Reader.Add(readerAreaFormacion);
            #endregion
            #region cbbAreaFormacion
            FieldTrigger triggerAreaFormacion = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbAreaFormacion.Triggers.Add(triggerAreaFormacion);
            cbbAreaFormacion.FieldLabel = Recursos.Textos.AreaFormacion;
            cbbAreaFormacion.AnchorHorizontal = "95%";
            cbbAreaFormacion.EmptyText = Recursos.Textos.EmptyText;
            cbbAreaFormacion.DisplayField = "Nombre";
            cbbAreaFormacion.ValueField = "Id";
            cbbAreaFormacion.ForceSelection = true;
            cbbAreaFormacion.TriggerAction = TriggerAction.All;
            cbbAreaFormacion.Mode = DataLoadMode.Local;
            cbbAreaFormacion.SelectOnFocus = true;
            cbbAreaFormacion.TypeAhead = true;
            cbbAreaFormacion.ItemSelector = ComboItemSelector;
            cbbAreaFormacion.Template.Html = ComboTemplateHtml;
            cbbAreaFormacion.Store.Add(stoAreaFormacion);
            // Choosing an area posts back to cbbAreaFormacion_Select_Event, which refills the unit
            // store with that area's units.
            cbbAreaFormacion.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(cbbAreaFormacion_Select_Event);
            cbbAreaFormacion.DirectEvents.Select.EventMask.ShowMask = true;
            cbbAreaFormacion.DirectEvents.Select.EventMask.MinDelay = 500;
            cbbAreaFormacion.DirectEvents.Select.EventMask.RemoveMask = true;
            cbbAreaFormacion.DirectEvents.Select.ExtraParams.Add(new Parameter
            {
                Name = "AreaFormacion",
                Mode = ParameterMode.Raw,
                Value = string.Format("{0}_{1}.getValue()", this.ClientID, "cbbAreaFormacion")
            });
            // Clears both downstream levels on the client, the unit store and combo and then the
            // program store and combo, because a new area invalidates the chosen unit and
            // therefore its program.
            cbbAreaFormacion.Listeners.Select.Handler = string.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); {0}_{4}.removeAll(); {0}_{3}.reset(); this.triggers[0].show(); ",
                this.ClientID, "stoUnidadAcademica", "cbbUnidadAcademica", "cbbProgramaAcademico", "stoProgramaAcademico");
            cbbAreaFormacion.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            // Does the same downstream clearing as on select; then, for the clear trigger, the
            // area value itself is removed and its trigger hidden.
            cbbAreaFormacion.Listeners.TriggerClick.Handler = string.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); {0}_{4}.removeAll(); {0}_{3}.reset(); this.triggers[0].show(); if (index == 0) {5} ",
                this.ClientID, "stoUnidadAcademica", "cbbUnidadAcademica", "cbbProgramaAcademico", "stoProgramaAcademico",
                "this.clearValue(); this.triggers[0].hide();");
            #endregion

            #region stoProgramaAcademico
            JsonReader readerProgramaAcademico = new JsonReader { IDProperty = "Id" };
            readerProgramaAcademico.Fields.Add(new RecordField("Id"));
            readerProgramaAcademico.Fields.Add(new RecordField("Nombre"));
            stoProgramaAcademico.Reader.Add(readerProgramaAcademico);
            #endregion
            #region cbbProgramaAcademico
            FieldTrigger triggerAcademica = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbProgramaAcademico.Triggers.Add(triggerAcademica);
            cbbProgramaAcademico.FieldLabel = Recursos.Textos.ProgramaAcademico;
            cbbProgramaAcademico.AnchorHorizontal = "95%";
            cbbProgramaAcademico.EmptyText = Recursos.Textos.EmptyText;
            cbbProgramaAcademico.DisplayField = "Nombre";
            cbbProgramaAcademico.ValueField = "Id";
            cbbProgramaAcademico.ForceSelection = true;
            cbbProgramaAcademico.TriggerAction = TriggerAction.All;
            cbbProgramaAcademico.Mode = DataLoadMode.Local;
            cbbProgramaAcademico.SelectOnFocus = true;
            cbbProgramaAcademico.TypeAhead = true;
            cbbProgramaAcademico.ItemSelector = ComboItemSelector;
            cbbProgramaAcademico.Template.Html = ComboTemplateHtml;
            cbbProgramaAcademico.Store.Add(stoProgramaAcademico);
            // Program is the last level of the cascade, so its handlers only manage its own clear
            // trigger.
            cbbProgramaAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbProgramaAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            cbbProgramaAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
            #endregion

            Panel panelFilaUno = new Panel
                                 {
                                     Border = false,
                                     Layout = "Column",
                                     Height = 30
                                 };
            Panel panelFilaUnoColUno = new Panel
                                       {
                                           Border = false,
                                           Layout = "Form",
                                           ColumnWidth = 0.5
                                       };
            Panel panelFilaUnoColDos = new Panel
                                       {
                                           Border = false,
                                           Layout = "Form",
                                           ColumnWidth = 0.5
                                       };
            Panel panelFilaDos = new Panel
                                 {
                                     Border = false,
                                     Layout = "Column",
                                     Height = 30
                                 };
            Panel panelFilaDosColUno = new Panel
                                       {
                                           Border = false,
                                           Layout = "Form",
                                           ColumnWidth = 0.5
                                       };
            Panel panelFilaDosColDos = new Panel
                                       {
                                           Border = false,
                                           Layout = "Form",
                                           ColumnWidth = 0.5
                                       };
            // The adds below put area and program in the first row and unit and level in the
            // second, each in a 0.5-wide column so the two share the row equally.
            panelFilaUnoColUno.Add(cbbAreaFormacion);
            panelFilaUnoColDos.Add(cbbUnidadAcademica);
            panelFilaUno.Add(panelFilaUnoColUno);
            panelFilaDos.Add(panelFilaUnoColDos);
            panelFilaDosColUno.Add(cbbNivelAcademico);
            panelFilaDosColDos.Add(cbbProgramaAcademico);
            panelFilaUno.Add(panelFilaDosColDos);
            panelFilaDos.Add(panelFilaDosColUno);
            contenedor.Items.Add(panelFilaUno);
            contenedor.Items.Add(panelFilaDos);
        }

        /// <summary>
        /// Reloads the unit store with the units of the chosen area. Where is deferred, so the id
        /// conversion and filtering actually run during DataBind, still inside the try; a failure
        /// there, such as a non-numeric value, goes to the shared exception helper.
        /// </summary>
        private void cbbAreaFormacion_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                // The full unit list is fetched and filtered in memory, converting the parameter
                // for each unit; for example, AreaFormacion "3" keeps only the units whose
                // AreaFormacionId is 3.
                var uniAcademicas = UnidadAcademicaList.GetUnidadAcademicaList().Where(p =>
                    p.AreaFormacionId == Convert.ToInt32(e.ExtraParams["AreaFormacion"]));
                stoUnidadAcademica.DataSource = uniAcademicas;
                stoUnidadAcademica.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        /// <summary>
        /// Loads the programs of the chosen unit into the program store; a conversion or lookup
        /// failure is passed to the exception helper instead of escaping the request.
        /// </summary>
        private void cbbUnidadAcademica_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                var progAcademicas = ProgramaAcademicoUnidadAcademicaLookup.Get(Convert.ToInt32(e.ExtraParams["UnidadAcademica"]));
                stoProgramaAcademico.DataSource = progAcademicas;
                stoProgramaAcademico.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        /// <summary>
        /// These parameter names are the keys StoreGrid_RefreshData reads from e.Parameters, so the
        /// two lists must use identical strings.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new StoreParametros { Item = cbbAreaFormacion, Parametro = "AreaFormacion" });
            extraParams.Add(new StoreParametros { Item = cbbNivelAcademico, Parametro = "NivelAcademico" });
            extraParams.Add(new StoreParametros { Item = cbbProgramaAcademico, Parametro = "ProgramaAcademico" });
            extraParams.Add(new StoreParametros { Item = cbbUnidadAcademica, Parametro = "UnidadAcademica" });
        }

        /// <summary>
        /// Gives each store and combo its id; the literal component names used in the handler
        /// strings of ClienteCriteriaControles must stay in step with the names passed here.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => stoUnidadAcademica));
            stoProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoProgramaAcademico));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoNivelAcademico));
            stoAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => stoAreaFormacion));
            cbbAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => cbbAreaFormacion));
            cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            cbbProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbProgramaAcademico));
            cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => cbbUnidadAcademica));
        }

        /// <summary>
        /// Defines the result grid columns by property name: Id is the hidden identifier, CoeId is
        /// carried but hidden, Codigo and UnidadAcademica are 100 wide, and Nombre takes the
        /// remaining width.
        /// </summary>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Id", EsPropiedadIdentificador = true, Etiqueta = Recursos.Textos.Id, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "CoeId", Etiqueta = Recursos.Textos.EstructuraCurricular, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Codigo", Etiqueta = Recursos.Textos.Codigo, AnchoColumna = 100 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Nombre", Etiqueta = Recursos.Textos.Nombre, AutoExpandColumn = true });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "UnidadAcademica", Etiqueta = Recursos.Textos.UnidadAcademica, EsVisible = true, AnchoColumna = 100 });
        }

        /// <summary>
        /// Sets up validation rules from the criteria type and defaults each title only when none
        /// was set. It preloads the two lists that depend on no other choice; the unit and program
        /// lists stay empty until the cascade fills them.
        /// </summary>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            manejadorValidaciones.GenerarValidaciones(typeof(CoeSistemaEstudioCriteria));

            Title = string.IsNullOrEmpty(Title) ? Recursos.Titulos.ComponentesEducativos : Title;
            TitleGridResultados = string.IsNullOrEmpty(TitleGridResultados) ? Recursos.Titulos.ResultadosBusqueda : TitleGridResultados;
            stoAreaFormacion.DataSource = Nucleo.BL.AreaFormacionLookup.GetAreaFormacionLookup();
            stoAreaFormacion.DataBind();
            stoNivelAcademico.DataSource = Nucleo.BL.NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();

            // Hooks StoreGrid_RefreshData to the base control's store refresh event.
            this.EventStoreRefreshData += new wccBuscadorBaseExtend.StoreRefreshDataHandler(StoreGrid_RefreshData);
        }

        /// <summary>
        /// Builds search criteria from the posted combo values and binds one page of matching
        /// results to the grid.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            var criteria = CoeSistemaEstudioCriteria.New();
            // A start of -1 means no offset was given, so the query begins at the first row.
            int start = e.Start == -1 ? 0 : e.Start;
            //Llamo al Business
            int AreaId, UnidadId, NivelId, ProgramaId;
            // TryParse leaves 0 for a missing, empty or non-numeric value, and 0 is mapped to null
            // below so that filter is left out; for example, "" gives null while "7" gives 7. A
            // real id of 0 would likewise be treated as no filter.
            int.TryParse(e.Parameters["AreaFormacion"], out AreaId);
            int.TryParse(e.Parameters["UnidadAcademica"], out UnidadId);
            int.TryParse(e.Parameters["NivelAcademico"], out NivelId);
            int.TryParse(e.Parameters["ProgramaAcademico"], out ProgramaId);
            criteria.AreaFormacionId = AreaId != 0 ? (int?)AreaId : null;
            criteria.UnidadAcademicaId = UnidadId != 0 ? (int?)UnidadId : null;
            criteria.NivelAcademicoId = NivelId != 0 ? (int?)NivelId : null;
            criteria.ProgramaAcademicoId = ProgramaId != 0 ? (int?)ProgramaId : null;

            // Invalid criteria skip the query and show an alert listing the broken rules instead.
            if (criteria.IsValid)
            {
                var coes = CoeSistemaEstudioList.Get(criteria, start);
                // e.Total receives the count of all matching rows, not just the rows of this page.
                e.Total = coes.TotalResultSetCount;
                DataSource = coes;
                DataBind();
                // An empty result is still bound before the informative message is shown.
                if (coes.TotalResultSetCount == 0)
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Recursos.Mensajes.NoExisteDatosBusqueda);
            }
            else
            {
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", criteria.BrokenRulesCollection.ToString());
            }
        }
    }
}
