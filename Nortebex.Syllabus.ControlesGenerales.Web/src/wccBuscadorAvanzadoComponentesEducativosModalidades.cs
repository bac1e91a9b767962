/*
 * Provides an advanced search window for educational components by modality, with four drop-down
 * filters, a code and name pair and a paged results grid. The base class drives the control
 * through these overrides. ClienteDefinicionIds names the stores and fields.
 * ClienteCriteriaControles builds the filter form, ClienteConfiguracionInicial fills the lookup
 * stores and subscribes the search handler, and ClienteCriteriaParametros maps each control to a
 * request parameter. StoreGrid_RefreshData reads those parameters back into a ComponenteCriteria
 * and binds one page of results. Each combo copies its store's ID when the form is built, so the
 * IDs must be assigned before ClienteCriteriaControles runs.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
using Ext.Net;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Sets the tag markup produced when the control is placed on a page from the toolbox, with the
    /// server-side runat attribute.
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorAvanzadoComponentesEducativosModalidades runat=server></{0}:wccBuscadorAvanzadoComponentesEducativosModalidades>")]
    public class wccBuscadorAvanzadoComponentesEducativosModalidades
        : wccBuscadorAvanzadoBase
    {

        #region WebControls

        /// <summary>
        /// Filter combos, one per lookup. Each reads its items from the store of the same suffix
        /// declared below.
        /// </summary>
        private ComboBox cbbAreaFormacion = new ComboBox();
        private ComboBox cbbNivelAcademico = new ComboBox();
        private ComboBox cbbUnidadAcademica = new ComboBox();
        private ComboBox cbbTipo = new ComboBox();
        /// <summary>
        /// Client-side stores holding Id/Nombre pairs for the combos. They are filled server-side
        /// in ClienteConfiguracionInicial and filtered locally in the browser.
        /// </summary>
        private Ext.Net.Store stoAreaFormacion = new Ext.Net.Store();
        private Ext.Net.Store stoNivelAcademico = new Ext.Net.Store();
        private Ext.Net.Store stoUnidadAcademica = new Ext.Net.Store();
        private Ext.Net.Store stoTipo = new Ext.Net.Store();
        /// <summary>
        /// Groups the code and name text fields on one labelled line of the form.
        /// </summary>
        private CompositeField cfdCodigoNombre = new Ext.Net.CompositeField();
        private TextField txfCodigo = new TextField();
        private TextField txfNombre = new TextField();
        #endregion

        #region Sobrecargas

        /// <summary>
        /// Define los parámetros con los ids de los stores y los controles creados, que deben 
        /// enviarse al servidor cuando se llama a un método remoto de RefreshData()
        /// </summary>
        /// <param name="extraParams"></param>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            #region Parametros

            // The Parametro names are the keys StoreGrid_RefreshData reads from e.Parameters, so
            // renaming one here means renaming it there too. The modality combo travels under the
            // key "Tipo".
            extraParams.Add(new StoreParametros { Item = this.cbbAreaFormacion, Parametro = "AreaFormacion" });
            extraParams.Add(new StoreParametros { Item = this.cbbNivelAcademico, Parametro = "NivelAcademico" });
            extraParams.Add(new StoreParametros { Item = this.cbbTipo, Parametro = "Tipo" });
            extraParams.Add(new StoreParametros { Item = this.cbbUnidadAcademica, Parametro = "UnidadAcademica" });
            extraParams.Add(new StoreParametros { Item = this.txfCodigo, Parametro = "Codigo" });
            extraParams.Add(new StoreParametros { Item = this.txfNombre, Parametro = "Nombre" });

            #endregion
        }

        /// <summary>
        /// componentes de tipo store
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            //store
            stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => this.stoUnidadAcademica));
            // Each ID comes from the member's own name, extracted from the lambda expression and
            // passed through setID. The stores get their IDs here so the combos can point at them
            // by ID later.
            stoTipo.ID = setID(UtilidadesGenerales.GetName(() => this.stoTipo));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => this.stoNivelAcademico));
            stoAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => this.stoAreaFormacion));

            // The combos and text fields also get derived IDs, presumably so the parameter list
            // and client scripts can address them.
            this.cbbAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => cbbAreaFormacion));
            this.cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            this.cbbTipo.ID = setID(UtilidadesGenerales.GetName(() => cbbTipo));
            this.cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => cbbUnidadAcademica));
            this.txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
            this.txfNombre.ID = setID(UtilidadesGenerales.GetName(() => txfNombre));

        }

        /// <summary>
        /// Definición de las columnas del GridPanel de resultados de la búsqueda
        /// </summary>
        /// <param name="columnas"></param>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // The record key column is kept but hidden.
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Id",
                Etiqueta = Textos.Id,
                EsVisible = false
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Codigo",
                Etiqueta = Textos.Codigo,
                EsVisible = true
            });
            // Nombre has a fixed width of 100, while later columns such as Modalidad use
            // AutoExpandColumn to share the remaining width.
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Nombre",
                Etiqueta = Textos.Nombre,
                AnchoColumna = 100
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Modalidad",
                Etiqueta = Textos.Modalidad,
                AutoExpandColumn = true
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "UnidadAcademicaNombre",
                Etiqueta = Textos.UnidadAcademica,
                AnchoColumna=100
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "NivelAcademicoNombre",
                Etiqueta = Textos.NivelAcademico,
                AutoExpandColumn = true
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "TipoComponenteNombre",
                Etiqueta = Textos.Tipo,
                AutoExpandColumn = true
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "CreditosAcademicos",
                Etiqueta = Textos.CreditosAcademicos,
                AutoExpandColumn = true
            });
            // ModalidadId and NivelAcademicoId are hidden id columns next to their visible name
            // columns. NivelAcademicoId reuses the NivelAcademico label.
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "ModalidadId",
                Etiqueta = Textos.IdModalidad,
                EsVisible = false
            });
            
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "NivelAcademicoId",
                Etiqueta = Textos.NivelAcademico,
                EsVisible = false
            });

            // TieneHijos and NumHijos are declared hidden and without a label.
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "TieneHijos",
                EsVisible = false
            });
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "NumHijos",
                EsVisible = false
            });
        }

        /// <summary>
        /// Configuración inicial del buscador
        /// </summary>
        /// <param name="contenedor">formulario que contiene los controles de búsqueda</param>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            // Form layout stacks the two column rows and the code/name line vertically.
            contenedor.Layout = "Form";
           
            // The reader takes each record's identity from "Id" and also keeps "Nombre". These are
            // the same two fields the combo uses as ValueField and DisplayField.
            Ext.Net.JsonReader readerAreaFormacion = new Ext.Net.JsonReader { IDProperty = "Id" };
            readerAreaFormacion.Fields.Add(new RecordField("Id"));
            readerAreaFormacion.Fields.Add(new RecordField("Nombre"));
            stoAreaFormacion.Reader.Add(readerAreaFormacion);
            // The store is added to the control tree so it is rendered alongside the combo that
            // references it.
            this.Controls.Add(this.stoAreaFormacion);

          
            // A clear ("x") trigger that starts hidden and is shown only once a value exists, via
            // the listeners below.
            FieldTrigger trgAreaFormacion=new FieldTrigger{Icon=TriggerIcon.Clear,HideTrigger=true};
            this.cbbAreaFormacion.Triggers.Add(trgAreaFormacion);        
            cbbAreaFormacion.FieldLabel = Textos.AreaFormacion;
            this.cbbAreaFormacion.AnchorHorizontal = "95%";
            this.cbbAreaFormacion.EmptyText = Textos.EmptyText;
            this.cbbAreaFormacion.DisplayField = "Nombre";
            this.cbbAreaFormacion.ValueField = "Id";
            // ForceSelection rejects free text that does not match an item. TriggerAction.All
            // lists every item when the arrow is clicked. Local mode filters the preloaded store
            // without a server round trip.
            this.cbbAreaFormacion.ForceSelection = true;
            this.cbbAreaFormacion.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbAreaFormacion.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbAreaFormacion.SelectOnFocus = true;
            this.cbbAreaFormacion.TypeAhead = true;
            this.cbbAreaFormacion.ItemSelector = ComboItemSelector;
            this.cbbAreaFormacion.Template.Html = ComboTemplateHtml;
            // StoreID is copied from the store's ID at this moment, so ClienteDefinicionIds must
            // already have run.
            this.cbbAreaFormacion.StoreID = this.stoAreaFormacion.ID;
     
            // After any pick, the clear trigger becomes visible.
            cbbAreaFormacion.Listeners.Select.Handler = " this.triggers[0].show();";
            // Before a selection, the trigger's visibility follows the typed text. An empty raw
            // value, length 0, calls hide(), and anything else calls show().
            cbbAreaFormacion.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";   
         
            // triggers[0] is the clear trigger added above. Clicking it empties the combo and
            // hides the trigger again, so the filter is dropped from the next search.
            cbbAreaFormacion.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
          
            // Associates the combo with the AreaFormacionId property of ComponenteCriteria, the
            // same type ClienteConfiguracionInicial registers validations for.
            this.cbbAreaFormacion.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteCriteria.AreaFormacionId", ParameterMode.Value));


            // Same pattern as the area combo: Id/Nombre reader, hidden clear trigger, local
            // filtering, and a criteria property of NivelAcademicoId.
            Ext.Net.JsonReader readerNivelAcademico = new Ext.Net.JsonReader { IDProperty = "Id" };
            readerNivelAcademico.Fields.Add(new RecordField("Id"));
            readerNivelAcademico.Fields.Add(new RecordField("Nombre"));
            stoNivelAcademico.Reader.Add(readerNivelAcademico);
            this.Controls.Add(this.stoNivelAcademico);

            FieldTrigger trgNivelAcademico = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            this.cbbNivelAcademico.Triggers.Add(trgNivelAcademico);      
            cbbNivelAcademico.FieldLabel = Textos.NivelAcademico;
            this.cbbNivelAcademico.AnchorHorizontal = "95%";
            this.cbbNivelAcademico.EmptyText = Textos.EmptyText;
            this.cbbNivelAcademico.DisplayField = "Nombre";
            this.cbbNivelAcademico.ValueField = "Id";
            this.cbbNivelAcademico.ForceSelection = true;
            this.cbbNivelAcademico.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbNivelAcademico.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbNivelAcademico.SelectOnFocus = true;  
            this.cbbNivelAcademico.TypeAhead = true;
            this.cbbNivelAcademico.ItemSelector = ComboItemSelector;
            this.cbbNivelAcademico.Template.Html = ComboTemplateHtml;
            this.cbbNivelAcademico.StoreID = this.stoNivelAcademico.ID;
      
            cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";   

            cbbNivelAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
          
            this.cbbNivelAcademico.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteCriteria.NivelAcademicoId", ParameterMode.Value));

            // Same pattern again for the academic unit, tied to UnidadAcademicaId.
            Ext.Net.JsonReader readerUnidadAcademica = new Ext.Net.JsonReader { IDProperty = "Id" };
            readerUnidadAcademica.Fields.Add(new RecordField("Id"));
            readerUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(readerUnidadAcademica);
            this.Controls.Add(this.stoUnidadAcademica);

            FieldTrigger trgUnidadAcademica = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            this.cbbUnidadAcademica.Triggers.Add(trgUnidadAcademica);            
            cbbUnidadAcademica.FieldLabel = Textos.UnidadAcademica;
            this.cbbUnidadAcademica.AnchorHorizontal = "95%";
            this.cbbUnidadAcademica.EmptyText = Textos.EmptyText;
            this.cbbUnidadAcademica.DisplayField = "Nombre";
            this.cbbUnidadAcademica.ValueField = "Id";
            this.cbbUnidadAcademica.ForceSelection = true;
            this.cbbUnidadAcademica.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbUnidadAcademica.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbUnidadAcademica.SelectOnFocus = true;
            this.cbbUnidadAcademica.TypeAhead = true;
            this.cbbUnidadAcademica.ItemSelector = ComboItemSelector;
            this.cbbUnidadAcademica.Template.Html = ComboTemplateHtml;
            this.cbbUnidadAcademica.StoreID = this.stoUnidadAcademica.ID;
          
            cbbUnidadAcademica.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";   

            cbbUnidadAcademica.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
           
            this.cbbUnidadAcademica.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteCriteria.UnidadAcademicaId", ParameterMode.Value));

            // The reader is named for modality but feeds stoTipo, which is loaded from
            // ModalidadEstudioLookup in ClienteConfiguracionInicial.
            Ext.Net.JsonReader readerModalidad = new Ext.Net.JsonReader { IDProperty = "Id" };
            readerModalidad.Fields.Add(new RecordField("Id"));
            readerModalidad.Fields.Add(new RecordField("Nombre"));
            stoTipo.Reader.Add(readerModalidad);
            this.Controls.Add(this.stoTipo);

            FieldTrigger trgTipo = new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = true };
            this.cbbTipo.Triggers.Add(trgTipo);            
            // The label shown to the user is Modalidad, even though the member is cbbTipo.
            cbbTipo.FieldLabel = Textos.Modalidad;
            this.cbbTipo.AnchorHorizontal = "95%";
            this.cbbTipo.EmptyText = Textos.EmptyText;
            this.cbbTipo.DisplayField = "Nombre";
            this.cbbTipo.ValueField = "Id";
            this.cbbTipo.ForceSelection = true;
            this.cbbTipo.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbTipo.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbTipo.SelectOnFocus = true;
            this.cbbTipo.TypeAhead = true;
            this.cbbTipo.ItemSelector = ComboItemSelector;
            this.cbbTipo.Template.Html = ComboTemplateHtml;
            this.cbbTipo.StoreID = this.stoTipo.ID;
          
            cbbTipo.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbTipo.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";   
 
            cbbTipo.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
          
            // This combo is labelled and loaded as a modality; its value goes into ModalidadId and
            // is sent as the "Tipo" parameter.
            this.cbbTipo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteCriteria.ModalidadId", ParameterMode.Value));


            // The composite line takes the full width. The code box, 100 wide, and the name box,
            // 305 wide, hide their own labels and show their captions as empty text.
            this.cfdCodigoNombre.AnchorHorizontal = "100%";
            this.cfdCodigoNombre.FieldLabel = Textos.ComponenteEducativo;

            this.txfCodigo.HideLabel = true;
            this.txfCodigo.EmptyText = Textos.Codigo;
            this.txfCodigo.Width = 100;
            // Links the code box to ComponenteCriteria.Codigo, matching the "Codigo" parameter
            // sent to the search.
            this.txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteCriteria.Codigo", ParameterMode.Value));

            this.txfNombre.HideLabel = true;
            this.txfNombre.EmptyText = Textos.Nombre;
            this.txfNombre.Width = 305;
            this.txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteCriteria.Nombre", ParameterMode.Value));
            this.cfdCodigoNombre.Items.Add(txfCodigo);
            this.cfdCodigoNombre.Items.Add(txfNombre);
          
            // Each row is a Column-layout panel 30 high holding two Form panels at ColumnWidth .5.
            // Each panel takes half the row and uses a 95-pixel label area.
            Panel pnlPrincipal = new Panel{
                  Border = false,
                  Layout = "Column",
                  Height=30,
              };

              Panel pnlIzquierda = new Panel
              {
                  Border = false,
                  Layout = "Form",
                  ColumnWidth=.5,
                  LabelWidth=95,
              };              
              pnlIzquierda.Add(this.cbbAreaFormacion);

              Panel pnlDerecha = new Panel
              {
                  Border = false,
                  Layout = "Form",
                  ColumnWidth = .5,
                  LabelWidth = 95,
              };
              
              pnlDerecha.Add(this.cbbNivelAcademico);

              Panel pnlSegundoPanelPrincipal = new Panel
              {
                  Border = false,
                  Layout = "Column",
                  Height = 30,
              };

              Panel pnlSegundoIzquierda = new Panel
              {
                  Border = false,
                  Layout = "Form",
                  ColumnWidth = .5,
                  LabelWidth = 95,
              };
              pnlSegundoIzquierda.Add(this.cbbUnidadAcademica);

              Panel pnlSegundaDerecha = new Panel
              {
                  Border = false,
                  Layout = "Form",
                  ColumnWidth = .5,
                  LabelWidth = 95,
              };
              pnlSegundaDerecha.Add(this.cbbTipo);

              // Regardless of the panel names, the first row shows area of formation next to
              // modality, and the second row shows academic unit next to academic level.
              pnlPrincipal.Add(pnlIzquierda);
              pnlPrincipal.Add(pnlSegundaDerecha);

              pnlSegundoPanelPrincipal.Add(pnlSegundoIzquierda);
              pnlSegundoPanelPrincipal.Add(pnlDerecha);

              // Items are added in display order: the first row, the second row, then the
              // code/name line.
              contenedor.Items.Add(pnlPrincipal);
              contenedor.Items.Add(pnlSegundoPanelPrincipal);
              contenedor.Items.Add(this.cfdCodigoNombre);           
        }

        /// <summary>
        /// Define el título de la búsqueda, y configuración inicial
        /// </summary>
        /// <param name="manejadorValidaciones"></param>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {

            // Builds client validation rules from the ComponenteCriteria type, the same type
            // StoreGrid_RefreshData validates server-side.
            manejadorValidaciones.GenerarValidaciones(typeof(Nortebex.Syllabus.ModuloComponenteEducativo.BL.ComponenteCriteria));

         
            // A title already set on the control, for example in markup, is kept. Only an empty or
            // null one falls back to the default text. The grid title works the same way.
            this.Title = string.IsNullOrEmpty(this.Title) ? Titulos.ComponentesEducativos : this.Title; //título para la ventana
            this.TitleGridResultados = string.IsNullOrEmpty(this.TitleGridResultados) ? Titulos.ResultadosBusqueda : this.TitleGridResultados;
            // The window width is fixed at 700, which the two half-width columns and the 100 + 305
            // code/name line are laid out within.
            this.Width=700;
            // Each lookup is bound once here. Since the combos use local mode, every later
            // filtering works on this preloaded data.
            stoAreaFormacion.DataSource = AreaFormacionLookup.GetAreaFormacionLookup();
            stoAreaFormacion.DataBind();

            stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();

            stoTipo.DataSource = ModalidadEstudioLookup.GetNameValueList();
            stoTipo.DataBind();

            stoUnidadAcademica.DataSource = UnidadAcademicaLookup.GetNameValueList();
            stoUnidadAcademica.DataBind();

            // Attaches the search method below to the base class's refresh event, which fires when
            // the results grid asks for data.
            this.EventStoreRefreshData += new StoreRefreshDataHandler(StoreGrid_RefreshData);
        }

   
        /// <summary>
        /// Proceso de búsqueda en la base de datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {

            // A fresh criteria object is built for every request, so no filter state carries over
            // between searches.
            ComponenteCriteria Criteria = ComponenteCriteria.New();

            // A start of -1 is treated as the first record, offset 0.
            int Inicio = e.Start != -1 ? e.Start : 0;
            int areaFormacionId;
            int unidadAcademicaId;
            int nivelAcademicoId;
            int tipo;
            // TryParse leaves the output at 0 when the parameter is missing, empty or not numeric.
            // For example, "" gives 0, while "7" gives 7.
            int.TryParse(e.Parameters["AreaFormacion"], out areaFormacionId);
            int.TryParse(e.Parameters["UnidadAcademica"], out unidadAcademicaId);
            int.TryParse(e.Parameters["NivelAcademico"], out nivelAcademicoId);
            int.TryParse(e.Parameters["Tipo"], out tipo);

            // A 0 from a cleared combo or a failed parse becomes null, meaning "no filter". For
            // example, AreaFormacion "7" gives 7, and "" gives null.
            Criteria.AreaFormacionId = areaFormacionId != 0 ? (int?)areaFormacionId : null;
            Criteria.UnidadAcademicaId = unidadAcademicaId != 0 ? (int?)unidadAcademicaId : null;
            Criteria.NivelAcademicoId = nivelAcademicoId != 0 ? (int?)nivelAcademicoId : null;
            Criteria.ModalidadId = tipo != 0 ? (int?)tipo : null;
            // Name and code are passed through unchanged. Any empty value is left for the criteria
            // rules to judge.
            Criteria.Nombre = e.Parameters["Nombre"];
            Criteria.Codigo = e.Parameters["Codigo"];
          

            // Only a criteria object that passes its business rules reaches the data layer.
            if (Criteria.IsValid)
            {
                // Fetches one page using the start offset and the fixed value 20 as page size.
                Nortebex.Syllabus.ModuloComponenteEducativo.BL.ComponenteModalidadList ListaResultados =
                    Nortebex.Syllabus.ModuloComponenteEducativo.BL.ComponenteModalidadList.Get(Criteria, Inicio, 20);
                // The total count, not the page length, is reported back so the grid's paging can
                // compute how many pages exist.
                e.Total = ListaResultados.TotalResultSetCount;
                // Binds the page of results to the control's grid.
                this.DataSource = ListaResultados; //lista de entidad
                this.DataBind();

                // An empty result still binds the empty list, then shows an informational message
                // in the browser.
                if (ListaResultados.TotalResultSetCount == 0) //mensaje cuando la lista no tiene registros
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
            }
            else
            {
                // On invalid criteria no query is made. The broken rules are shown as an alert,
                // and the grid keeps its previous contents.
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", Criteria.BrokenRulesCollection.ToString());
            }

        }

        #endregion

    }
}
