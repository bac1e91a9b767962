/*
 * Builds a search control for educational components: a filter form with one code text field and
 * four combos, plus a results grid, all plugged into the hooks of wccBuscadorAvanzadoBase. The
 * combos form a cascade: picking an area runs a server direct event that fills the academic-unit
 * store, and picking a unit runs another that fills the program store, while browser-side
 * listeners first empty and reset the combos further down the chain. Area and level lists are
 * loaded once in ClienteConfiguracionInicial. When the grid store refreshes, the filter values
 * arrive under the parameter names registered in ClienteCriteriaParametros. They are turned into a
 * criteria object, and the matching page of results is bound to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ext.Net;

using Nortebex.Syllabus.Framework.Web;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// 
    ///     <para>
    ///     Buscador básico y avanzado de componentes educativos
    ///     </para>
    /// 
    /// </summary>
    [System.Web.UI.ToolboxData("<{0}:wccBuscadorBasicoAvanzadoComponentesEducativos runat=server></{0}:wccBuscadorBasicoAvanzadoComponentesEducativos>")]
    public class wccBuscadorBasicoAvanzadoComponentesEducativos : wccBuscadorAvanzadoBase
    {


        #region Dependency Input Fields - Combos

        /// <summary>
        /// Combo Unidad Academica
        /// </summary>
        private ComboBox cbbUnidadAcademica = new ComboBox();

        #endregion

        #region Independent Fields - TextBox, Num, CheckBox, RadioButton

        /// <summary>
        /// TextFild Codigo
        /// </summary>
        private TextField txfCodigo = new TextField();

        #endregion

        #region Independent Fields - Combos

        /// <summary>
        /// Combo Nivel Academico
        /// </summary>
        private ComboBox cbbNivelAcademico = new ComboBox();

        /// <summary>
        /// Combo Area Formacion
        /// </summary>
        private ComboBox cbbAreaFormacion = new ComboBox();

        /// <summary>
        /// Combo Programa Academico
        /// </summary>
        private ComboBox cbbProgramaAcademico = new ComboBox();

        #endregion
        
        #region Stores

        /// <summary>
        /// Store UnidadAcademica
        /// </summary>
        private Store stoUnidadAcademica = new Store();

        /// <summary>
        /// Store NivelAcademico
        /// </summary>
        private Store stoNivelAcademico = new Store();

        /// <summary>
        /// Store AreaFormacion
        /// </summary>
        private Store stoAreaFormacion = new Store();

        /// <summary>
        /// Store ProgramaAcademico
        /// </summary>
        private Store stoProgramaAcademico = new Store();

        #endregion

        private Configuraciones _configuracion = Configuraciones.Todos;

        public Configuraciones Configuracion
        {
            get { return _configuracion;  }
            set {  _configuracion = value;  }
        }

        #region Sobrecargas

        /// <summary>
        /// [METODO] :: ClienteCriteriaControles
        /// 
        ///     <para>
        ///     [DESCRIPCION] :: Inicializa todos los campos del panel de autocompletar del buscador
        ///     </para>
        ///     
        /// </summary>
        /// <param name="contenedor">[FormPanel] Panel que contiene los campos de búsqueda
        /// </param>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            // Each store reads records with an Id and a Nombre field, matching the combo's
            // ValueField and DisplayField set below; IDProperty makes Id the record key.
            JsonReader readerUnidadAcademica = new JsonReader { IDProperty = "Id" };
            readerUnidadAcademica.Fields.Add(new RecordField("Id"));
            readerUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(readerUnidadAcademica);

            // The clear trigger starts hidden and appears only once the combo has a value; the
            // Select, BeforeSelect and TriggerClick listeners below toggle it.
            FieldTrigger triggerUnidadAcademica = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbUnidadAcademica.Triggers.Add(triggerUnidadAcademica);
            
            cbbUnidadAcademica.FieldLabel = Recursos.Web.Textos.UnidadAcademica;
            cbbUnidadAcademica.AnchorHorizontal = "95%";
            cbbUnidadAcademica.EmptyText = Textos.EmptyText;

            cbbUnidadAcademica.DisplayField = "Nombre";
            cbbUnidadAcademica.ValueField = "Id";
            cbbUnidadAcademica.ForceSelection = true;
            cbbUnidadAcademica.TriggerAction = TriggerAction.All;
            // In local mode the combo only filters rows already in its store, so that store must
            // be filled by a direct event or by ClienteConfiguracionInicial before the list shows
            // anything.
            cbbUnidadAcademica.Mode = DataLoadMode.Local;
            cbbUnidadAcademica.SelectOnFocus = true;
            cbbUnidadAcademica.TypeAhead = true;
            cbbUnidadAcademica.ItemSelector = ComboItemSelector;
            cbbUnidadAcademica.Template.Html = ComboTemplateHtml;

            cbbUnidadAcademica.Store.Add(stoUnidadAcademica);
            // Selecting a unit posts back to cbbUnidadAcademica_Select_Event, which fills the
            // program store; the mask stays up for at least 500 ms.
            cbbUnidadAcademica.DirectEvents.Select.Event += cbbUnidadAcademica_Select_Event;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.ShowMask = true;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.MinDelay = 500;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.RemoveMask = true;

            // Raw mode sends Value as a JavaScript expression evaluated in the browser, so the
            // server receives the selected Id, not this text; the name UnidadAcademica must match
            // the key read in cbbUnidadAcademica_Select_Event.
            Parameter param_UnidadAcademica = new Parameter
            {
                Name = "UnidadAcademica",
                Mode = ParameterMode.Raw,
                Value = string.Format("{0}_{1}.getValue()", ClientID, "cbbUnidadAcademica")
            };
            cbbUnidadAcademica.DirectEvents.Select.ExtraParams.Add(param_UnidadAcademica);
            // Runs in the browser on select, emptying the program store so programs of the
            // previous unit are gone before the server refills it.
            cbbUnidadAcademica.Listeners.Select.Handler = string.Format(
                "{0}_{1}.removeAll(); this.triggers[0].show();", ClientID, "stoProgramaAcademico"
            );

            // Shows the clear trigger when the combo holds text and hides it when the text is
            // empty.
            cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
           
            // Index 0 is the clear trigger added above, the only entry in Triggers, so only that
            // button clears this combo; either way the program store is emptied and the program
            // combo reset, because programs depend on the unit.
            cbbUnidadAcademica.Listeners.TriggerClick.Handler = string.Format(
                "{0}_{1}.removeAll(); this.triggers[0].show(); {0}_{3}.reset() ; if (index == 0) {2}", 
                ClientID, "stoProgramaAcademico", "this.clearValue(); this.triggers[0].hide();", "cbbProgramaAcademico"
            );

            txfCodigo.FieldLabel = Textos.Codigo;
            txfCodigo.AnchorHorizontal = "90%";
            // Adds a custom config item naming the CoeReconocimientoCriteria.Codigo property;
            // ClienteConfiguracionInicial generates validations from that same criteria type.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "CoeReconocimientoCriteria.Codigo", ParameterMode.Value));
            
            JsonReader readerNivelAcademico = new JsonReader { IDProperty = "Id" };
            readerNivelAcademico.Fields.Add(new RecordField("Id"));
            readerNivelAcademico.Fields.Add(new RecordField("Nombre"));
            stoNivelAcademico.Reader.Add(readerNivelAcademico);

            FieldTrigger triggerNivelAcademico = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbNivelAcademico.Triggers.Add(triggerNivelAcademico);

            cbbNivelAcademico.FieldLabel = Recursos.Web.Textos.NivelAcademico;
            cbbNivelAcademico.AnchorHorizontal = "95%";
            cbbNivelAcademico.EmptyText = Textos.EmptyText;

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
            // The level combo has no dependants, so select and clear only toggle its own trigger;
            // its store is filled once in ClienteConfiguracionInicial.
            cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            cbbNivelAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            JsonReader readerAreaFormacion = new JsonReader { IDProperty = "Id" };
            readerAreaFormacion.Fields.Add(new RecordField("Id"));
            readerAreaFormacion.Fields.Add(new RecordField("Nombre"));
            stoAreaFormacion.Reader.Add(readerAreaFormacion);

            FieldTrigger triggerAreaFormacion = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbAreaFormacion.Triggers.Add(triggerAreaFormacion);

            cbbAreaFormacion.FieldLabel = Recursos.Web.Textos.AreaFormacion;
            cbbAreaFormacion.AnchorHorizontal = "95%";
            cbbAreaFormacion.EmptyText = Textos.EmptyText;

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
            // Selecting an area posts the chosen Id under AreaFormacion to
            // cbbAreaFormacion_Select_Event, which refills the unit store.
            cbbAreaFormacion.DirectEvents.Select.Event += cbbAreaFormacion_Select_Event;
            cbbAreaFormacion.DirectEvents.Select.EventMask.ShowMask = true;
            cbbAreaFormacion.DirectEvents.Select.EventMask.MinDelay = 500;
            cbbAreaFormacion.DirectEvents.Select.EventMask.RemoveMask = true;

            Parameter param_AreaFormacion = new Parameter
            {
                Name = "AreaFormacion",
                Mode = ParameterMode.Raw,
                Value = string.Format("{0}_{1}.getValue()", ClientID, "cbbAreaFormacion")
            };
            cbbAreaFormacion.DirectEvents.Select.ExtraParams.Add(param_AreaFormacion);

            // Clears both lower levels in the browser: unit store and combo, then program store
            // and combo. Without this, a unit or program from a previous area could stay selected
            // and be sent as a search filter.
            cbbAreaFormacion.Listeners.Select.Handler = string.Format(
                "{0}_{1}.removeAll(); {0}_{2}.reset(); {0}_{4}.removeAll(); {0}_{3}.reset(); this.triggers[0].show(); ",
                ClientID, "stoUnidadAcademica", "cbbUnidadAcademica", "cbbProgramaAcademico" , "stoProgramaAcademico"
            );
            cbbAreaFormacion.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            // Clearing the area clears the same chain; units stay empty until another area is
            // chosen, since only the area direct event loads them.
            cbbAreaFormacion.Listeners.TriggerClick.Handler = string.Format(
                "{0}_{1}.removeAll(); {0}_{2}.reset(); {0}_{4}.removeAll(); {0}_{3}.reset(); this.triggers[0].show(); if (index == 0) {5} ", 
                ClientID, "stoUnidadAcademica", "cbbUnidadAcademica", "cbbProgramaAcademico", "stoProgramaAcademico",
                "this.clearValue(); this.triggers[0].hide();"
            );

            JsonReader readerProgramaAcademico = new JsonReader { IDProperty = "Id" };
            readerProgramaAcademico.Fields.Add(new RecordField("Id"));
            readerProgramaAcademico.Fields.Add(new RecordField("Nombre"));
            stoProgramaAcademico.Reader.Add(readerProgramaAcademico);

            FieldTrigger triggerProgramaAcademico = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            cbbProgramaAcademico.Triggers.Add(triggerProgramaAcademico);
            cbbProgramaAcademico.FieldLabel = Recursos.Web.Textos.ProgramaAcademico;
            cbbProgramaAcademico.AnchorHorizontal = "95%";
            cbbProgramaAcademico.EmptyText = Textos.EmptyText;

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
            // Programs are the last level of the cascade, so selecting and clearing only toggle
            // the clear trigger.
            cbbProgramaAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbProgramaAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            cbbProgramaAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            //STRUCTURE PANEL
            Panel BigPanelFields = new Panel { Border = false, Layout = "Column", Height = System.Web.UI.WebControls.Unit.Pixel(60) };
            // Each row is a column layout split into two half-width form columns; the first row is
            // 60 pixels tall because its left column stacks two fields, the second 30 for one
            // field.
            Panel TablePanelLeft = new Panel { Border = false, Layout = "Form", ColumnWidth = .5 };
            Panel TablePanelRight = new Panel { Border = false, Layout = "Form", ColumnWidth = .5 };

            Panel BigPanelFields2 = new Panel { Border = false, Layout = "Column", Height = System.Web.UI.WebControls.Unit.Pixel(30) };
            Panel TablePanelLeft2 = new Panel { Border = false, Layout = "Form", ColumnWidth = .5 };
            Panel TablePanelRight2 = new Panel { Border = false, Layout = "Form", ColumnWidth = .5 };

            #region ADDING ELEMENTS

            TablePanelLeft.Add(txfCodigo);
            TablePanelLeft.Add(cbbAreaFormacion);

            TablePanelRight.Add(cbbUnidadAcademica);

            // Placement follows the Add calls, not the panel names: row one gets TablePanelLeft
            // (code, area) and TablePanelRight2 (program), row two gets TablePanelRight (unit) and
            // then TablePanelLeft2 (level).
            BigPanelFields.Add(TablePanelLeft);
            BigPanelFields2.Add(TablePanelRight);

            TablePanelLeft2.Add(cbbNivelAcademico);
            TablePanelRight2.Add(cbbProgramaAcademico);

            BigPanelFields.Add(TablePanelRight2);

            BigPanelFields2.Add(TablePanelLeft2);
            // Rows render in the order added, so BigPanelFields sits above BigPanelFields2.
            contenedor.Items.Add(BigPanelFields);
            contenedor.Items.Add(BigPanelFields2);

            #endregion
        }

        /// <summary>
        /// Server side of the area select. Loads every academic unit and keeps those whose
        /// AreaFormacionId equals the posted Id; for area 3 only units with AreaFormacionId 3 reach
        /// the store. The Where is lazy, so the parameter is converted per unit during DataBind,
        /// still inside the try, and a non-numeric value fails there and goes to the exception
        /// helper.
        /// </summary>
        private void cbbAreaFormacion_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                UnidadAcademicaList unidadAcademicaList = UnidadAcademicaList.GetUnidadAcademicaList();

                IEnumerable<UnidadAcademicaInfo> unidadAcademicaListFiltered = unidadAcademicaList.Where(p => (p.AreaFormacionId == Convert.ToInt32(e.ExtraParams["AreaFormacion"])));
                stoUnidadAcademica.DataSource = unidadAcademicaListFiltered;
                stoUnidadAcademica.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }

        }

        /// <summary>
        /// Server side of the unit select: fetches the programs of the posted unit Id and binds
        /// them to the program store that the browser listener has just emptied; conversion or
        /// lookup failures go to the exception helper.
        /// </summary>
        private void cbbUnidadAcademica_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                
                ProgramaAcademicoUnidadAcademicaLookup programaAcademicoList = ProgramaAcademicoUnidadAcademicaLookup.Get(Convert.ToInt32(e.ExtraParams["UnidadAcademica"]));
                
                stoProgramaAcademico.DataSource = programaAcademicoList;
                stoProgramaAcademico.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        /// <summary>
        /// [METODO] :: ClienteCriteriaParametros
        /// 
        ///     <para>
        ///     [DESCRIPCION] :: Crea los parametros que recibe el cliente (javascript) a traves de acmpos
        ///     que no sean text, num, radiobutton, checkbox etc. es decir los que no manejan nativamente
        ///     el value
        ///     </para>
        ///     
        /// </summary>
        /// <param name="extraParams">[List - BusquedaParametros] Lista de los parametros
        /// </param>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // These parameter names are the keys StoreGrid_RefreshData reads from e.Parameters, so
            // a name changed here must be changed there too.
            extraParams.Add(new StoreParametros { Item = cbbAreaFormacion, Parametro = "AreaFormacion" });
            extraParams.Add(new StoreParametros { Item = cbbNivelAcademico, Parametro = "NivelAcademico" });
            extraParams.Add(new StoreParametros { Item = cbbProgramaAcademico, Parametro = "ProgramaAcademico" });
            extraParams.Add(new StoreParametros { Item = cbbUnidadAcademica, Parametro = "UnidadAcademica" });
            extraParams.Add(new StoreParametros { Item = txfCodigo, Parametro = "Codigo" });
        }

        /// <summary>
        /// [METODO] :: ClienteDefinicionIds
        /// 
        ///     <para>
        ///     [DESCRIPCION] :: Inicializa los IDs obligatorios
        ///     </para>
        ///     
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            // The browser scripts in ClienteCriteriaControles address these components as
            // ClientID, an underscore and the field name, such as stoProgramaAcademico; these IDs
            // come from the same field names, so renaming a field means renaming it in those
            // script strings as well.
            stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => stoUnidadAcademica));
            stoProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoProgramaAcademico));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoNivelAcademico));
            stoAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => stoAreaFormacion));

            cbbAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => cbbAreaFormacion));
            cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            cbbProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbProgramaAcademico));
            cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => cbbUnidadAcademica));

            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
        }

        /// <summary>
        /// [METODO] :: ClienteGridColumnas
        /// 
        ///     <para>
        ///     [DESCRIPCION] :: Define las columnas de la grilla de resultados
        ///     </para>
        ///     
        /// </summary>
        /// <param name="columnas">[List - BusquedaAvanzadaColumn] Lista de las columnas
        /// </param>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // NombrePropiedad values name properties of the CoeReconocimientoList items bound in
            // StoreGrid_RefreshData; Id is the hidden identifier of each row.
            columnas.Add(
                new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "Id",
                    EsPropiedadIdentificador = true,
                    Etiqueta = Textos.Id,
                    EsVisible = false
                }
            );

            // CoeId is carried with each row but not shown.
            columnas.Add(
                new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "CoeId",
                    Etiqueta = Textos.EstructuraCurricular,
                    EsVisible = false
                }
            );

            columnas.Add(
                new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "Codigo",
                    Etiqueta = Textos.Codigo,
                    AnchoColumna = 100
                }
            );

            // Nombre takes whatever width is left after the fixed 100-pixel Codigo column.
            columnas.Add(
                new BusquedaAvanzadaColumn
                {
                    NombrePropiedad = "Nombre",
                    Etiqueta = Textos.Nombre,
                    AutoExpandColumn = true
                }
            );
        }

        /// <summary>
        /// [METODO] :: ClienteConfiguracionInicial
        /// 
        ///     <para>
        ///     [DESCRIPCION] :: Configura validaciones y títulos, y carga los datos iniciales de los combos
        ///     </para>
        ///     
        /// </summary>
        /// <param name="manejadorValidaciones">[ManejadorValidaciones] Manejador de validaciones
        /// </param>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            #region VALIDACIONES
            // Validation rules come from the criteria type that StoreGrid_RefreshData later fills
            // and checks through IsValid.
            manejadorValidaciones.GenerarValidaciones(typeof(ModuloComponenteEducativo.BL.CoeReconocimientoCriteria));
            #endregion

            // Titles set by the caller are kept; only empty ones fall back to resource defaults.
            Title = (string.IsNullOrEmpty(Title)) ? Recursos.Web.Titulos.ComponentesEducativos : Title;
            TitleGridResultados = (string.IsNullOrEmpty(TitleGridResultados) ? Recursos.Web.Titulos.ResultadosBusqueda : TitleGridResultados);
            
            if (Configuracion != Configuraciones.Todos)
            {
                Title = (string.IsNullOrEmpty(Title)) ? ManejoCriterios.GetTitulo(Configuracion) : Title;
            }
            else
            {
                Title = (string.IsNullOrEmpty(Title)) ? Recursos.Web.Titulos.ComponentesEducativos : Title;
            }

            // Only area and level are filled up front; units and programs depend on an earlier
            // choice and are filled by the direct events.
            stoAreaFormacion.DataSource = AreaFormacionLookup.GetAreaFormacionLookup();
            stoAreaFormacion.DataBind();

            stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();
            // Hooks the grid store refresh to StoreGrid_RefreshData, which runs each search and
            // page change.
            EventStoreRefreshData += new StoreRefreshDataHandler(StoreGrid_RefreshData);
        }

        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            ModuloComponenteEducativo.BL.CoeReconocimientoCriteria criterio = ModuloComponenteEducativo.BL.CoeReconocimientoCriteria.NewCoeReconocimientoCriteria();

            // Start is -1 when no paging offset is sent; that becomes 0, the first page.
            int start = e.Start != -1 ? e.Start : 0;

            int integerAreaFormacion, integerUnidadAcademica, integerNivelAcademico, integerProgramaAcademico;
            // TryParse leaves 0 when a value is empty or not a number, and 0 becomes null below,
            // meaning no filter: "" gives null, "12" gives 12. An Id of 0 therefore cannot be
            // searched for.
            int.TryParse(e.Parameters["AreaFormacion"], out integerAreaFormacion);
            int.TryParse(e.Parameters["UnidadAcademica"], out integerUnidadAcademica);
            int.TryParse(e.Parameters["NivelAcademico"], out integerNivelAcademico);
            int.TryParse(e.Parameters["ProgramaAcademico"], out integerProgramaAcademico);
            string stringCodigo = e.Parameters["Codigo"];

            if (Configuracion == Configuraciones.Configurados)
            { 
                criterio.ConConfiguraciones = ManejoCriterios.GetRecurso(Configuraciones.Configurados);   
            }

            //FILTRO NO EDITABLES
            criterio.AreaFormacionId = (integerAreaFormacion != 0) ? integerAreaFormacion : (int?)null;
            criterio.UnidadAcademicaId = (integerUnidadAcademica != 0) ? integerUnidadAcademica : (int?)null;
            // The level combo's value is sent as UnidadOperativaId.
            criterio.UnidadOperativaId = (integerNivelAcademico != 0) ? integerNivelAcademico : (int?)null;
            criterio.ProgramaAcademicoId = (integerProgramaAcademico != 0) ? integerProgramaAcademico : (int?)null;
            // The code is passed through as received, empty or not, with no parsing.
            criterio.Codigo =  stringCodigo;
            ModuloComponenteEducativo.BL.CoeReconocimientoList lstCoeReconocimiento = null;

            // An invalid criteria object is never queried.
            if (criterio.IsValid)
            {
                // Fetches the page beginning at start; TotalResultSetCount counts every match, not
                // only this page, and goes into e.Total so the pager can work out the number of
                // pages.
                lstCoeReconocimiento = ModuloComponenteEducativo.BL.CoeReconocimientoList.Get(criterio, start);
                e.Total = lstCoeReconocimiento.TotalResultSetCount;

                DataSource = lstCoeReconocimiento;
                DataBind();

                // Zero matches still binds the empty list, clearing rows from an earlier search,
                // and then shows an informative message.
                if (lstCoeReconocimiento.TotalResultSetCount == 0)
                {
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
                    return;
                }

            }
            else
            {
                // Shows the broken rules as an alert; the grid rows and e.Total are left as they
                // were.
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", criterio.BrokenRulesCollection.ToString());
            }

        }

        #endregion

    }
}
