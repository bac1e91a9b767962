/*
 * Builds an Ext.Net grid for editing academic-training rows (grade, institution, title name,
 * specialty, abbreviation and a principal check) and emits the browser-side JavaScript that drives
 * it. OnInit runs InitDatosWindows to set up the lookup stores and the combo and text editors,
 * then InitDatosGrid to place those editors in columns and wire the row editor, toolbar and delete
 * command. On the initial, non-Ajax request it also fills the four lookup stores and registers a
 * script that attaches functions such as ListenerCommand, CancelEdit, AfterEdit, ValidateEdit and
 * isValid to the grid's client object. The server-side listeners call those functions by name.
 * SetValue binds rows to the data store, and the field-name constants keep the readers, columns
 * and script in agreement.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ext.Net;
using Acciones = Nortebex.Syllabus.Framework.Web.UI.Formularios.Acciones;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Derives from GridPanel, so the control is itself the grid, and this.ClientID serves as the
    /// client-side object on which the generated script hangs its functions and state.
    /// </summary>
    [ToolboxData("<{0}:gdpInformacionAcademica runat=server></{0}:gdpInformacionAcademica>")]
    public class gdpInformacionAcademica : GridPanel
    {
        #region Declaracion de Componentes de Grilla

        Ext.Net.Button btnNuevo = new Ext.Net.Button();
        Toolbar tlbMenu = new Toolbar();

        /// <summary>
        /// Holds the rows being edited. Its reader and StoreID are set in InitDatosGrid, and
        /// SetValue fills it.
        /// </summary>
        Store stoDatos = new Store();

        RowSelectionModel selFilasGrillas = new RowSelectionModel();

        /// <summary>
        /// Plugged into the grid in InitDatosGrid. Its Id is set in InitDatosWindows, and the
        /// client script reaches it through getRowEditor() when adding, deleting and cancelling
        /// rows.
        /// </summary>
        RowEditor rweRowEditorInformacion = new RowEditor();

        Ext.Net.GridView rdvGridView = new Ext.Net.GridView();


        /// <summary>
        /// Each editor below is paired with its own lookup store. The combo displays the store's
        /// Nombre and stores its Id in the grid row, and a renderer maps the Id back to Nombre for
        /// display.
        /// </summary>
        TextField txfNombre = new Ext.Net.TextField();
        ComboBox cbbGradoAcademico = new ComboBox();
        Store stoGradoAcademico = new Store();

        ComboBox cbbInstitucionEducativa = new ComboBox();
        Store stoInstitucionEducativa = new Store();

        ComboBox cbbEspecialidad = new ComboBox();
        Store stoEspecialidad = new Store();

        ComboBox cbbAbrebiatura = new ComboBox();
        Store stoAbrebiatura = new Store();
        /// <summary>
        /// Configured in InitDatosWindows but added to the column model in InitDatosGrid, so both
        /// methods must run, in that order, before rendering.
        /// </summary>
        CheckColumn chkPrincipal = new CheckColumn();

        #endregion

        #region Nombres propiedades de datos Informacion Academica

        /// <summary>
        /// Prefix for every editor's PropiedadObjeto config, giving values such as
        /// "PersonaFormacionAcademica.GradoAcademicoId". It is read in InitDatosWindows during
        /// OnInit, so a different value has to be set before OnInit runs to have any effect.
        /// </summary>
        string _ClassNameValidacion = typeof(PersonaFormacionAcademica).Name;
        public string ClassNameValidacion
        {
            get { return _ClassNameValidacion; }
            set { _ClassNameValidacion = value; }
        }
        
        /// <summary>
        /// These names are shared by the data store reader, the column DataIndex values and the
        /// generated script. Renaming one changes the JSON field expected from the bound objects
        /// and the keys the client code reads. The institution column uses the field
        /// "OrganizacionId".
        /// </summary>
        private const string cntId = "Id";
        private const string cntGradoAcademicoId = "GradoAcademicoId";
        private const string cntInstitucionEducativaId = "OrganizacionId";
        private const string cntNombre = "Nombre";
        private const string cntEspecialidad = "EspecialidadId";
        private const string cntAbrebiatura = "Abrebiatura";
        private const string cntPrincipal = "Principal";
        #endregion

        #region Metodos privados de enlace de datos a los controles
        /// <summary>
        /// Configures the editors and their lookup stores. It must run before InitDatosGrid, which
        /// adds these editors to columns, and before the script is built, since the script embeds
        /// cbbEspecialidad.ClientID, which depends on the ID set here.
        /// </summary>
        private void InitDatosWindows(EventArgs e)
        {
            #region Carga de las propiedades del objeto principal
            // Each child Id is prefixed with the grid's own Id so that two instances of this grid
            // on one page get distinct client ids. StoreID references and the script lookups rely
            // on these exact values.
            txfNombre.ID = string.Format("{0}_{1}", this.ID, "txfNombre");
            cbbGradoAcademico.ID = string.Format("{0}_{1}", this.ID, "cbbGradoAcademico");
            stoGradoAcademico.ID = string.Format("{0}_{1}", this.ID, "stoGradoAcademico");
            cbbInstitucionEducativa.ID = string.Format("{0}_{1}", this.ID, "cbbInstitucionEducativa");
            stoInstitucionEducativa.ID = string.Format("{0}_{1}", this.ID, "stoInstitucionEducativa");
            cbbEspecialidad.ID = string.Format("{0}_{1}", this.ID, "cbbEspecialidad");
            stoEspecialidad.ID = string.Format("{0}_{1}", this.ID, "stoEspecialidad");
            rweRowEditorInformacion.ID = string.Format("{0}_{1}", this.ID, "rweRowEditorInformacion");
            stoAbrebiatura.ID = string.Format("{0}_{1}", this.ID, "stoAbrebiatura");
            cbbAbrebiatura.ID = string.Format("{0}_{1}", this.ID, "cbbAbrebiatura");

            
            // Every lookup store reads records of Id and Nombre keyed by Id. The renderers in the
            // client script search these stores by the literal 'Id' and read 'Nombre', so they
            // depend on this shape.
            var reader = new JsonReader() { IDProperty = cntId };
            reader.Fields.Add(new RecordField() { Name = cntId });
            reader.Fields.Add(new RecordField() { Name = cntNombre });
            this.stoGradoAcademico.Reader.Add(reader);
            // Stores are added as child controls so they are rendered to the page. The combos then
            // point to them only by StoreID.
            this.Controls.Add(stoGradoAcademico);

            cbbGradoAcademico.HideLabel = true;
            cbbGradoAcademico.EmptyText = Textos.EmptyText;
            cbbGradoAcademico.DisplayField = cntNombre;
            cbbGradoAcademico.ValueField = cntId;
            cbbGradoAcademico.ForceSelection = true;
            cbbGradoAcademico.TriggerAction = TriggerAction.All;
            // Local mode with TriggerAction All makes the combo filter the store already loaded on
            // the page instead of querying the server, and show every item when the trigger is
            // clicked.
            cbbGradoAcademico.Mode = DataLoadMode.Local;
            cbbGradoAcademico.SelectOnFocus = true;
            cbbGradoAcademico.TypeAhead = true;
            cbbGradoAcademico.StoreID = this.stoGradoAcademico.ID;
            cbbGradoAcademico.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntGradoAcademicoId), ParameterMode.Value));
            // Picking a grade calls the client Select function, which decides whether the
            // specialty combo may be left blank.
            cbbGradoAcademico.Listeners.Select.Handler = string.Format("return {0}.Select(item,record,index);", this.ClientID);

            txfNombre.HideLabel = true;
            txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntNombre), ParameterMode.Value));
            
            reader = new JsonReader() { IDProperty = cntId };
            reader.Fields.Add(new RecordField() { Name = cntId });
            reader.Fields.Add(new RecordField() { Name = cntNombre });
            this.stoInstitucionEducativa.Reader.Add(reader);
            this.Controls.Add(stoInstitucionEducativa);

            cbbInstitucionEducativa.HideLabel = true;
            cbbInstitucionEducativa.EmptyText = Textos.EmptyText;
            cbbInstitucionEducativa.DisplayField = cntNombre;
            cbbInstitucionEducativa.ValueField = cntId;
            cbbInstitucionEducativa.ForceSelection = true;
            cbbInstitucionEducativa.TriggerAction = TriggerAction.All;
            cbbInstitucionEducativa.Mode = DataLoadMode.Local;
            cbbInstitucionEducativa.SelectOnFocus = true;
            cbbInstitucionEducativa.TypeAhead = true;
            cbbInstitucionEducativa.StoreID = this.stoInstitucionEducativa.ID;
            cbbInstitucionEducativa.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntInstitucionEducativaId), ParameterMode.Value));

            reader = new JsonReader() { IDProperty = cntId };
            reader.Fields.Add(new RecordField() { Name = cntId });
            reader.Fields.Add(new RecordField() { Name = cntNombre });
            this.stoEspecialidad.Reader.Add(reader);
            this.Controls.Add(stoEspecialidad);

            cbbEspecialidad.HideLabel = true;
            cbbEspecialidad.EmptyText = Textos.EmptyText;
            cbbEspecialidad.DisplayField = cntNombre;
            cbbEspecialidad.ValueField = cntId;
            cbbEspecialidad.ForceSelection = true;
            cbbEspecialidad.TriggerAction = TriggerAction.All;
            cbbEspecialidad.Mode = DataLoadMode.Local;
            cbbEspecialidad.SelectOnFocus = true;
            cbbEspecialidad.TypeAhead = true;
            cbbEspecialidad.StoreID = this.stoEspecialidad.ID;
            cbbEspecialidad.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntEspecialidad), ParameterMode.Value));
            // Trigger 0 is the clear icon added below. Select shows it, and BeforeSelect hides it
            // while the raw text is empty. Clicking it clears the value, so the specialty can be
            // left unset.
            cbbEspecialidad.Listeners.Select.Handler = "this.triggers[0].show();";
            cbbEspecialidad.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            cbbEspecialidad.Triggers.Add(new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = false });
            cbbEspecialidad.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue();   }";

            // ColumnID "Principal" is what the grid's BeforeEdit function looks up with
            // getIndexById to decide whether this check may be edited.
            chkPrincipal.DataIndex = cntPrincipal;
            chkPrincipal.Editable = true;
            chkPrincipal.SingleSelect = true;
            chkPrincipal.Header = Textos.PrincipalTitulo;
            chkPrincipal.ColumnID = cntPrincipal;
            reader = new JsonReader() { IDProperty = cntId };
            reader.Fields.Add(new RecordField() { Name = cntId });
            reader.Fields.Add(new RecordField() { Name = cntNombre });
            this.stoAbrebiatura.Reader.Add(reader);
            this.Controls.Add(stoAbrebiatura);
            
            cbbAbrebiatura.TriggerAction = TriggerAction.All; 
              cbbAbrebiatura.HideLabel = true;
            cbbAbrebiatura.EmptyText = Textos.EmptyText;
            cbbAbrebiatura.DisplayField = cntNombre;
            cbbAbrebiatura.ValueField = cntId;
            // Unlike the other combos, ForceSelection is false here, so the field may keep typed
            // text that matches no item in the abbreviation store.
            cbbAbrebiatura.ForceSelection = false ;
            cbbAbrebiatura.Mode = DataLoadMode.Local;
            cbbAbrebiatura.SelectOnFocus = true;
            cbbAbrebiatura.TypeAhead = true;
            cbbAbrebiatura.StoreID = this.stoAbrebiatura.ID;

            cbbAbrebiatura.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, cntAbrebiatura), ParameterMode.Value));
            // Same clear-trigger arrangement as the specialty combo: trigger 0 clears the value,
            // and an empty abbreviation later forces Principal to false in AfterEdit.
            cbbAbrebiatura.Triggers.Add(new FieldTrigger { Icon = TriggerIcon.Clear, HideTrigger = false });
            cbbAbrebiatura.Listeners.Select.Handler = "this.triggers[0].show();";
            cbbAbrebiatura.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            cbbAbrebiatura.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue();  }";

            #endregion

        }
        
        /// <summary>
        /// Builds the grid layout: toolbar, selection model, data store reader, delete command,
        /// columns with their editors and renderers, and the row editor. The listeners set here
        /// call client functions by name, and those functions are defined only by the script
        /// registered in OnInit.
        /// </summary>
        private void InitDatosGrid(EventArgs e)
        {
            #region Carga de propiedades del objeto
            this.btnNuevo.ID = string.Format("{0}_{1}", this.ID, "btnNuevo");
            this.tlbMenu.ID = string.Format("{0}_{1}", this.ID, "tlbMenu");
            this.stoDatos.ID = string.Format("{0}_{1}", this.ID, "stoDatos");
            this.selFilasGrillas.ID = string.Format("{0}_{1}", this.ID, "selFilasGrillas");

            this.btnNuevo.Text = Textos.Nuevo;
            // The click calls the client btnNuevoClick, which inserts a blank row at the top and
            // opens the row editor on it.
            this.btnNuevo.Listeners.Click.Handler = string.Format("{0}.btnNuevoClick();", this.ClientID);
            this.btnNuevo.Icon = Icon.Add;
            this.StripeRows = true;


            // The ToolbarFill takes up the free space, so the Nuevo button sits at the right end
            // of the toolbar.
            this.tlbMenu.Items.Add(new ToolbarFill());
            this.tlbMenu.Items.Add(btnNuevo);
            this.TopBar.Add(tlbMenu);
            this.Flex = 1;
            
            // Single selection matches the client code, which tracks one selected record at a
            // time.
            this.selFilasGrillas.SingleSelect = true;
            this.SelectionModel.Add(selFilasGrillas);
            var reader = new JsonReader();
            // Id is read as an int and becomes 0 when absent from the data. GradoAcademicoId and
            // OrganizacionId are typed int. EspecialidadId and Abrebiatura are untyped, so they
            // keep whatever the bound objects or combos supply.
            reader.Fields.Add(new RecordField { Name = cntId, Type = RecordFieldType.Int, DefaultValue = "0" });
            reader.Fields.Add(new RecordField { Name = cntGradoAcademicoId, Type = RecordFieldType.Int });
            reader.Fields.Add(new RecordField { Name = cntInstitucionEducativaId, Type = RecordFieldType.Int });
            reader.Fields.Add(new RecordField { Name = cntEspecialidad });
            reader.Fields.Add(new RecordField { Name = cntNombre, Type = RecordFieldType.String });
            reader.Fields.Add(new RecordField { Name = cntAbrebiatura });
            reader.Fields.Add(new RecordField { Name = cntPrincipal, Type = RecordFieldType.Boolean });
            reader.IDProperty = cntId;
            stoDatos.SkipIdForNewRecords = false;
            
            this.stoDatos.Reader.Add(reader);
            this.Controls.Add(stoDatos);

            var CommandColumn = new CommandColumn { Width = 35 };
            var gcmdEliminar = new GridCommand { Icon = Icon.Delete};
            gcmdEliminar.ToolTip.Text = Textos.Eliminar;
            // The command name comes from the Acciones enum, the same source as the string the
            // client ListenerCommand compares against, so the two always match.
            gcmdEliminar.CommandName = Enum.GetName(typeof(Acciones), Acciones.Eliminar);
            CommandColumn.Commands.Add(gcmdEliminar);

            // Every command click is routed to the client ListenerCommand along with the row's
            // record.
            this.Listeners.Command.Handler = string.Format("{0}.ListenerCommand(command,record,rowIndex,colIndex);", this.ClientID);
            // For the Principal column only, editing is refused (return false) while the row's
            // Abrebiatura is empty or null. For other columns the function returns nothing, which
            // does not cancel the edit. The doubled braces are escapes for string.Format.
            this.Listeners.BeforeEdit.Fn = string.Format("function(e) {{ \n if (e.grid.getColumnModel().getIndexById('Principal') == e.column){{\n   if(e.record.data.Abrebiatura=='' || e.record.data.Abrebiatura==null) return false; else return true;   }} }} ", this.ClientID);
            this.ColumnModel.Columns.Add(CommandColumn);
            // A hidden Id column. It keeps the record key in the column model without showing it.
            var clmPersona = new Column
            {
                DataIndex = cntId,
                Hidden = true,
                Sortable = false,
                Header = "",
                Align = Alignment.Left,
                Resizable = false
            };
            var clmGradoAcademicoId = new Column
            {
                DataIndex = cntGradoAcademicoId,
                Hidden = false,
                Sortable = false,
                Header = Textos.GradoAcademico,
                Width = 180,
                Resizable = false
            };
            var clmInstitucionEducativaId = new Column
            {
                DataIndex = cntInstitucionEducativaId,
                Hidden = false,
                Sortable = false,
                Header = Textos.InstitucionEducativa,
                Width = 250,
                Resizable = false
            };
            var clmNombre = new Column
            {
                DataIndex = cntNombre,
                Hidden = false,
                Sortable = false,
                Header = Textos.NombreTitulo,
                Width = 200,
                Resizable = false
            };
            var clmEspecialidadId = new Column
            {
                DataIndex = cntEspecialidad,
                Hidden = false,
                Sortable = false,
                Header = Textos.Especialidad,
                Width = 250,
                Resizable = false
            };
            var clmAbrebiatura = new Column
            {
                DataIndex = cntAbrebiatura,
                Hidden = false,
                Sortable = false,
                Header = Textos.Abreviatura,
                Width=150,
                Resizable = false
            };

            // Columns whose editor stores an Id get a renderer that shows the matching Nombre. The
            // Nombre column has no renderer, so its free text is shown as typed.
            clmGradoAcademicoId.Editor.Add(cbbGradoAcademico);
            clmGradoAcademicoId.Renderer.Handler = string.Format("return {0}.Renders.GradoAcademico(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);

            clmInstitucionEducativaId.Editor.Add(cbbInstitucionEducativa);
            clmInstitucionEducativaId.Renderer.Handler = string.Format("return {0}.Renders.InstitucionEducativa(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);

            clmEspecialidadId.Editor.Add(cbbEspecialidad);
            clmEspecialidadId.Renderer.Handler = string.Format("return {0}.Renders.Especialidad(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);

            clmNombre.Editor.Add(txfNombre);
            
            clmAbrebiatura.Editor.Add(cbbAbrebiatura);
            clmAbrebiatura.Renderer.Handler = string.Format("return {0}.Renders.Abrebiatura(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);

            // The command column was added first, so the order is delete button, hidden Id, the
            // visible fields, and the Principal check last.
            this.ColumnModel.Columns.Add(clmPersona);
            this.ColumnModel.Columns.Add(clmGradoAcademicoId);
            this.ColumnModel.Columns.Add(clmInstitucionEducativaId);
            this.ColumnModel.Columns.Add(clmNombre);
            this.ColumnModel.Columns.Add(clmEspecialidadId);
            this.ColumnModel.Columns.Add(clmAbrebiatura);
            this.ColumnModel.Columns.Add(chkPrincipal);
            
            this.StoreID = this.stoDatos.ID;
            
            this.rweRowEditorInformacion.SaveText = Textos.Aceptar;
            // A double-click opens the row editor.
            this.rweRowEditorInformacion.ClicksToEdit = 2;
            this.rweRowEditorInformacion.CancelText = Textos.Cancelar;
            this.rweRowEditorInformacion.ErrorText = Mensajes.DatosIncompletos;
            this.rweRowEditorInformacion.ErrorSummary = false;
            // These four listeners hand control to the client functions CancelEdit, AfterEdit,
            // BeforeEdit and ValidateEdit. Only ValidateEdit's return value is passed back to the
            // editor.
            this.rweRowEditorInformacion.Listeners.CancelEdit.Handler = string.Format("{0}.CancelEdit(el,forced);", this.ClientID);
            this.rweRowEditorInformacion.Listeners.AfterEdit.Handler = string.Format("{0}.AfterEdit(el,rowIndex);", this.ClientID);
            this.rweRowEditorInformacion.Listeners.BeforeEdit.Handler = string.Format("{0}.BeforeEdit(el,rowIndex);", this.ClientID);
            this.rweRowEditorInformacion.Listeners.ValidateEdit.Handler = string.Format("return {0}.ValidateEdit(el,o,r,rowIndex);", this.ClientID);
            
            this.Plugins.Add(rweRowEditorInformacion);
            // Turns off the dirty-cell markers the grid view would otherwise draw on edited cells.
            this.rdvGridView.MarkDirty = false;
            this.View.Add(rdvGridView);
            #endregion
        }
        #endregion 

        #region Carga de controles en sus respectivos eventos de la pagina
        protected override void OnInit(EventArgs e)
        {
            // Restores the default class name if a caller set the property to null, so the
            // PropiedadObjeto values built next are not prefixed with an empty name.
            if (ClassNameValidacion == null)
            {
                this.ClassNameValidacion = typeof(Nortebex.Syllabus.Nucleo.BL.PersonaFormacionAcademica).Name;
            }


            // The base initialisation runs first, then the editors, then the grid that uses them;
            // reversing the last two would put unconfigured editors into the columns.
            base.OnInit(e);
            this.InitDatosWindows(e);
            this.InitDatosGrid(e);
            // Lookup data and the client script are produced only for the initial page render.
            // Ajax requests rebuild the server-side configuration but neither reload the lookups
            // nor re-register the functions.
            if (!ExtNet.IsAjaxRequest)
            {
                stoGradoAcademico.DataSource = GradoAcademicoLookup.GetGradoAcademicoLookup();
                stoGradoAcademico.DataBind();
                // The institution list is filtered by an organisation-grouping item code, while
                // the other three lookups take no argument.
                stoInstitucionEducativa.DataSource = OrganizacionLookup.GetOrganizacionLookup(CodigosItems.ITEM_ORGANIZACION_AGRUPACION_EUCATIVA);
                stoInstitucionEducativa.DataBind();
                stoEspecialidad.DataSource = TipoEspecialidadLookup.GetTipoEspecialidadLookup();
                stoEspecialidad.DataBind();

                stoAbrebiatura.DataSource = AbrevTituloLookup.GetAbrevTituloLookup();
                stoAbrebiatura.DataBind();
                StringBuilder src = new StringBuilder();

                // RecordSelected carries the row chosen through a command between ListenerCommand
                // and the confirmation callback EjecutaEliminacion.
                src.Append(string.Format("\n{0}.RecordSelected = null;", this.ClientID));
                // For the delete command it stores the record, asks for confirmation with
                // EjecutaEliminacion as the callback, and returns false. Other commands only
                // update RecordSelected.
                src.Append(string.Format("\n{0}.ListenerCommand = function(cmd, record, Index){{", this.ClientID));

                src.Append(string.Format("\n     {0}.RecordSelected = record;", this.ClientID));
                src.Append(string.Format("\n     if (cmd == '{0}') {{", Enum.GetName(typeof(Acciones), Acciones.Eliminar)));
                src.Append(string.Format("\n         Sy.confirmarAceptarCancelarAlerta(Sy.Recursos.Mensajes.EstaSeguroEliminar, {0}.EjecutaEliminacion);", this.ClientID));
                src.Append(string.Format("\n         return false;"));
                src.Append(string.Format("\n     }}"));
                src.Append(string.Format("\n}};"));

                // It runs with the button the user pressed. Editing is stopped first in every
                // case, and only 'ok' removes the stored record from the store and clears
                // RecordSelected.
                src.Append(string.Format("\n{0}.EjecutaEliminacion = function(btn){{", this.ClientID));
                src.Append(string.Format("\n   {0}.getRowEditor().stopEditing();", this.ClientID));
                src.Append(string.Format("\n   if (btn == 'ok') {{"));
                src.Append(string.Format("\n       {0}.getStore().remove({0}.RecordSelected); ", this.ClientID));
                src.Append(string.Format("\n       {0}.RecordSelected = null;", this.ClientID));
                src.Append(string.Format("\n   }}"));
                src.Append(string.Format("\n}};"));

                src.Append(string.Format("\n{0}.btnNuevoClick = function(cmd, record, Index){{", this.ClientID));
                // The flag is raised after stopEditing, so that CancelEdit, if the editor fires it
                // while closing an existing row, keeps that row. The blank row goes in at index 0,
                // and the editor opens there. Principal and Abrebiatura are not set, so BeforeEdit
                // keeps the check locked until an abbreviation is chosen.
                src.Append(string.Format("\n     {0}.getRowEditor().stopEditing(); ", this.ClientID));
                src.Append(string.Format("\n     {0}.IsNewRecord = true;", this.ClientID));
                src.Append(string.Format("\n     {0}.insertRecord(0, {{ ", this.ClientID));
                src.Append(string.Format("\n     {0}:null,", cntGradoAcademicoId));
                src.Append(string.Format("\n     {0}:null,", cntInstitucionEducativaId));
                src.Append(string.Format("\n     {0}:'',", cntNombre));
                src.Append(string.Format("\n     {0}:''", cntEspecialidad));
                src.Append(string.Format("\n     }}); "));
                src.Append(string.Format("\n     {0}.getView().refresh(); ", this.ClientID));
                src.Append(string.Format("\n     {0}.getSelectionModel().selectRow(0); ", this.ClientID));
                src.Append(string.Format("\n     {0}.getRowEditor().startEditing(0); ", this.ClientID));
                src.Append(string.Format("\n}}"));
                // Looks up the Id of the bachillerato grade item in the grade catalogue and writes
                // it into the script as a literal number. The specialty rules below compare grade
                // Ids against it.
                int idItemTubGradoAcademico = GetIdItemCmd.Execute(CodigosItems.ITEM_GRADO_ACADEMICO_BACHILLERATO, CodigosCatalogos.CATALOGO_GRADO_ACADEMICO);
                // The combo's select listener passes the chosen grade's Id to
                // ControlEspecialidadBachillerato.
                src.Append(string.Format("\n{0}.Select = function(combo, record, index){{", this.ClientID));
                src.Append(string.Format("\n       {0}.ControlEspecialidadBachillerato(record.get('Id'));", this.ClientID));
                src.Append(string.Format("\n}}"));
                // If the lookup above returned 12, a grade Id of 12 (or "12", via parseInt) sets
                // allowBlank false on the specialty combo and any other Id sets it true. isValid
                // then re-evaluates the combo so its invalid mark matches the new rule at once.
                src.Append(string.Format("\n{0}.ControlEspecialidadBachillerato = function(gradoAcademicoId){{", this.ClientID));
                src.Append(string.Format("\n       if (parseInt(gradoAcademicoId)=={0}){{ ", idItemTubGradoAcademico));
                src.Append(string.Format("\n             {0}.allowBlank = false; ", cbbEspecialidad.ClientID));
                src.Append(string.Format("\n       }}else{{ "));
                src.Append(string.Format("\n             {0}.allowBlank = true; ", cbbEspecialidad.ClientID));
                src.Append(string.Format("\n       }} "));
                src.Append(string.Format("\n       {0}.isValid(); ", cbbEspecialidad.ClientID));
                src.Append(string.Format("\n}}"));

                
                // IsNewRecord is true only between btnNuevoClick and the end of that edit. It
                // tells CancelEdit whether the row being edited is a blank one that should
                // disappear.
                src.Append(string.Format("\n{0}.IsNewRecord = false;", this.ClientID));
                // Cancelling a row added by Nuevo clears the flag, closes the editor and removes
                // the blank record. Cancelling an edit of an existing row leaves the row
                // untouched.
                src.Append(string.Format("\n{0}.CancelEdit = function(el,forced){{", this.ClientID));
                src.Append(string.Format("\n       if ({0}.IsNewRecord == true){{", this.ClientID));
                src.Append(string.Format("\n         {0}.IsNewRecord = false;", this.ClientID));
                src.Append(string.Format("\n         {0}.getRowEditor().stopEditing();", this.ClientID));
                src.Append(string.Format("\n         {0}.getStore().remove(el.record); ", this.ClientID));
                src.Append(string.Format("\n       }}"));
                src.Append(string.Format("\n}}"));

                // After a saved edit the row stops counting as new. If no abbreviation was chosen,
                // Principal is forced to false. That assignment writes to record.data directly
                // instead of through set, so the view is refreshed to redraw the check.
                src.Append(string.Format("\n{0}.AfterEdit = function(el,rowIndex){{", this.ClientID));
                src.Append(string.Format("\n     {0}.IsNewRecord = false;", this.ClientID));
                src.Append(string.Format("\n     if(el.record.data.Abrebiatura=='' || el.record.data.Abrebiatura==null )  {{ "));
                src.Append(string.Format("\n     el.record.data.Principal=false;}} "));
                src.Append(string.Format("\n       {0}.getView().refresh(); ", this.ClientID));
                src.Append(string.Format("\n}}"));
                // When the editor opens on a row, the specialty rule is applied from that row's
                // stored grade Id. An existing bachillerato row is therefore required to have a
                // specialty before the user touches the grade combo.
                src.Append(string.Format("\n{0}.BeforeEdit = function(el,rowIndex){{", this.ClientID));
                src.Append(string.Format("\n     {0}.ControlEspecialidadBachillerato({0}.getStore().getAt(rowIndex).get('{1}'));", this.ClientID, cntGradoAcademicoId));
                src.Append(string.Format("\n}}"));
                // Each renderer searches its lookup store for the item whose Id equals the cell
                // value and shows its Nombre. When Syllabus.Js.FindItemStore finds nothing, for
                // example a null grade in a freshly inserted row, the cell shows an empty string.
                src.Append(string.Format("\n{0}.Renders = new Object();", this.ClientID));
                src.Append(string.Format("\n{0}.Renders.GradoAcademico = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                src.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value);", this.stoGradoAcademico.ClientID));
                src.Append(string.Format("\n if (item_find) return item_find.get('Nombre');", this.stoGradoAcademico.ClientID));
                src.Append(string.Format("\n return '';"));
                src.Append(string.Format("\n }}"));
                src.Append(string.Format("\n{0}.Renders.InstitucionEducativa = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                src.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id', value); ", this.stoInstitucionEducativa.ClientID));
                src.Append(string.Format("\n if (item_find) return item_find.get('Nombre');", this.stoInstitucionEducativa.ClientID));
                src.Append(string.Format("\n return '';"));
                src.Append(string.Format("\n }}"));

                src.Append(string.Format("\n{0}.Renders.Especialidad = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                src.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value); ", this.stoEspecialidad.ClientID));
                src.Append(string.Format("\n if (item_find) return item_find.get('Nombre');", this.stoEspecialidad.ClientID));
                src.Append(string.Format("\n return '';"));
                src.Append(string.Format("\n }} "));

                src.Append(string.Format("\n{0}.Renders.Abrebiatura = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                src.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id', value); ", this.stoAbrebiatura.ClientID));
                src.Append(string.Format("\n if (item_find) return item_find.get('Nombre');", this.stoAbrebiatura.ClientID));
                src.Append(string.Format("\n return '';"));
                src.Append(string.Format("\n }}"));


                // Receives the edited values in o. For a bachillerato grade with a specialty that
                // is null, blank or parses to 0, it shows the incomplete-data alert. It returns
                // true in every case, so the alert does not stop the edit from being saved.
                src.Append(string.Format("\n{0}.ValidateEdit = function(el,o,r,rowIndex){{", this.ClientID));
                src.Append(string.Format("\n      if (o.{0}=={1}){{", cntGradoAcademicoId, idItemTubGradoAcademico));
                src.Append(string.Format("\n         if (o.{0}==null || o.{0}.toString().trim()=='' || parseInt(o.{0})==0){{", cntEspecialidad));
                src.Append(string.Format("\n             Sy.showMsgAlerta(Sy.Recursos.Mensajes.DatosIncompletos); "));
                src.Append(string.Format("\n         }}"));
                src.Append(string.Format("\n      }}"));

                src.Append(string.Format("\n      return true;"));
                src.Append(string.Format("\n}}"));

                // Holds the message from the last failed isValid call; a caller reads it after
                // isValid returns false.
                src.Append(string.Format("\n{0}.ErrorValidacion = '';", this.ClientID));
                // Client-side check for the whole grid. An empty store fails with the
                // no-academic-information message. Otherwise the first row missing a required
                // value fails with the incomplete-data message, and only when every row passes
                // does it return true.
                src.Append(string.Format("\n{0}.isValid = function(){{", this.ClientID));
                src.Append(string.Format("\n     if ({0}.getStore().getCount()==0){{", this.ClientID));
                src.Append(string.Format("\n         {0}.ErrorValidacion = Sy.Recursos.Mensajes.Nohaingresadoinformacionacademica;", this.ClientID));
                src.Append(string.Format("\n         return false;"));
                src.Append(string.Format("\n     }}"));
                // A for-in loop over the items array also visits non-index keys.
                // Syllabus.Js.EsValidoIndexForEach is consulted on each key and the loop stops at
                // the first one it rejects.
                src.Append(string.Format("\n     for (var itemIndex in {0}.getStore().data.items){{", this.ClientID));
                src.Append(string.Format("\n         if (!Syllabus.Js.EsValidoIndexForEach(itemIndex)) break;"));
                src.Append(string.Format("\n         var item = {0}.getStore().data.items[itemIndex]", this.ClientID));
                // Nombre must contain non-whitespace text.
                src.Append(string.Format("\n         if (item.get('{0}')==null || item.get('{0}').toString().trim()==''){{", cntNombre));
                src.Append(string.Format("\n             {0}.ErrorValidacion = Sy.Recursos.Mensajes.DatosIncompletos;", this.ClientID));
                src.Append(string.Format("\n             return false;"));
                src.Append(string.Format("\n         }}"));
                // Grade and institution Ids count as missing when null, blank or parsing to 0, so
                // a row whose Id is 0 fails here.
                src.Append(string.Format("\n         if (item.get('{0}')==null || item.get('{0}').toString().trim()=='' || parseInt(item.get('{0}')) == 0){{", cntGradoAcademicoId));
                src.Append(string.Format("\n             {0}.ErrorValidacion = Sy.Recursos.Mensajes.DatosIncompletos;", this.ClientID));
                src.Append(string.Format("\n             return false;"));
                src.Append(string.Format("\n         }}"));
                src.Append(string.Format("\n         if (item.get('{0}')==null || item.get('{0}').toString().trim()=='' || parseInt(item.get('{0}')) == 0){{", cntInstitucionEducativaId));
                src.Append(string.Format("\n             {0}.ErrorValidacion = Sy.Recursos.Mensajes.DatosIncompletos;", this.ClientID));
                src.Append(string.Format("\n             return false;"));
                src.Append(string.Format("\n         }}"));
                // The loose == lets a stored "12" match the literal 12. Only rows with the
                // bachillerato grade must also carry a specialty that is not blank or 0.
                src.Append(string.Format("\n         if (item.get('{0}')=={1}){{", cntGradoAcademicoId, idItemTubGradoAcademico));
                src.Append(string.Format("\n             if (item.get('{0}')==null || item.get('{0}').toString().trim()=='' || parseInt(item.get('{0}'))==0){{", cntEspecialidad));
                src.Append(string.Format("\n                 {0}.ErrorValidacion = Sy.Recursos.Mensajes.DatosIncompletos; ", this.ClientID));
                src.Append(string.Format("\n                 return false;"));
                src.Append(string.Format("\n             }}"));
                src.Append(string.Format("\n         }}"));
                src.Append(string.Format("\n     }}"));
                src.Append(string.Format("\n     return true;"));
                src.Append(string.Format("\n}} \n"));

                // Registers the assembled script with the page, so the functions exist on the
                // client before any of the listeners above can call them.
                this.AddScript(src.ToString());
            }

        }
        #endregion

        #region Metodos del control padre ( Persona Formacion Academica )

        /// <summary>
        /// Binds the given collection to the data store. Each object's properties are read through
        /// the reader's field names, so they must match the constants above.
        /// </summary>
        public void SetValue(PersonaFormacionAcademicas formacionesAcademicas)
        {
            stoDatos.DataSource = formacionesAcademicas;
            stoDatos.DataBind();
        }

        #endregion
        /// <summary>
        /// Returns the given name unchanged.
        /// </summary>
        private String GetNameProperty(String nameId)
        {
            return nameId;
        }
    }
}
