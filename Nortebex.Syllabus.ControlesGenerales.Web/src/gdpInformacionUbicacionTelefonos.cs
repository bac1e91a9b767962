/*
 * Shows a person's telephone numbers in an Ext.Net grid and lets the user add, edit and delete
 * them inline with a row editor. OnInit calls InitDatosWindows to build the editor fields and
 * InitDatosGrid to build the store, columns and toolbar. The grid columns take those editor fields
 * as their editors. On the first full page load, OnInit also fills the phone type and operator
 * lookup stores and emits client functions on the grid's client object, which the listeners wired
 * in C# call by name. On the client, the operator list is kept consistent with the phone type
 * through each operator's PadreId. SetValue, Reset and CommitChanges let the page load, clear and
 * commit the rows from the server.
 */
using System;
using System.Linq;
using System.Text;
using Nortebex.Syllabus.Framework.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Recursos.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;
using Acciones = Nortebex.Syllabus.Framework.Web.UI.Formularios.Acciones;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Markup the designer inserts when the control is dropped on a page; {0} is replaced by the
    /// registered tag prefix.
    /// </summary>
    [ToolboxData("<{0}:gdpInformacionUbicacionTelefonos runat=server></{0}:gdpInformacionUbicacionTelefonos>")]
    public class gdpInformacionUbicacionTelefonos : GridPanel
    {
        /// <summary>
        /// Child components are created with the control, but their IDs are only assigned in the
        /// Init methods, prefixed with this control's ID.
        /// </summary>
        private Ext.Net.Button btnNuevo = new Ext.Net.Button();
        private Toolbar tlbMenu = new Toolbar();
        private Store stoDatos = new Store();
        private RowSelectionModel selFilasGrillas = new RowSelectionModel();
        private RowEditor rweRowEditorTelefono = new RowEditor();
        private Ext.Net.GridView rdvGridView = new Ext.Net.GridView();
        private Ext.Net.Label lblTitulo = new Ext.Net.Label();
        //Informcion de la ventana

        private TextField nfdNumero = new TextField();
        /// <summary>
        /// Editor fields for the row editor, one per editable column; each is attached to a column
        /// in InitDatosGrid.
        /// </summary>
        private TextField txfCodigoPais = new TextField();
        private TextField txfCodigoArea = new TextField();
        private NumberField nfdExtension = new NumberField();
        private ComboBox cbbTipoTelefono = new ComboBox();
        /// <summary>
        /// Lookup stores loaded once on the first page load; the combos filter them locally on the
        /// client.
        /// </summary>
        private Store stoTipoTelefono = new Store();
        private ComboBox cbbOperadora = new ComboBox();
        private Store stoOperadora = new Store();


        /// <summary>
        /// Used only inside GetName lambdas to obtain PersonaTelefono property names, so reader
        /// fields, column DataIndex values and validation configs follow the business class.
        /// </summary>
        private PersonaTelefono instancePersonaTelefono = PersonaTelefono.NewPersonaTelefono();

        #region Propiedades
        /// <summary>
        /// Defaults to the PersonaTelefono class name; OnInit puts this default back if the value
        /// was set to null.
        /// </summary>
        private string _ClassNameValidacion = typeof(PersonaTelefono).Name;
        /// <summary>
        /// Nombre de la clase mapeo de validación, por defecto 'PersonaTelefono'
        /// </summary>
        public string ClassNameValidacion
        {

            get
            {
                return _ClassNameValidacion;
            }
            // Must be set before OnInit, because InitDatosWindows reads it once to build every
            // PropiedadObjeto config; changing it afterwards leaves those configs unchanged.
            set
            {
                _ClassNameValidacion = value;
            }
        }


        /// <summary>
        /// Copied into the toolbar label in InitDatosGrid, so it has to be assigned before OnInit,
        /// for example in the page markup.
        /// </summary>
        private string _Titulo = "";
        /// <summary>
        /// Titulo del control para la grilla
        /// </summary>
        public string Titulo
        {

            get
            {
                return _Titulo;
            }
            set
            {
                _Titulo = value;
            }
        }
        #endregion



        /// <summary>
        /// Iniciar los datos de la ventana de inserción
        /// </summary>
        /// <param name="e"></param>
        private void InitDatosWindows(EventArgs e)
        {
            // Each child ID is this control's ID plus an underscore and the member name from
            // GetName, so two instances on one page never share IDs; the combos' StoreID
            // assignments below depend on these IDs already being set.
            nfdNumero.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => nfdNumero));
            txfCodigoPais.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => txfCodigoPais));
            txfCodigoArea.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => txfCodigoArea));
            nfdExtension.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => nfdExtension));
            cbbTipoTelefono.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => cbbTipoTelefono));
            stoTipoTelefono.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => stoTipoTelefono));
            cbbOperadora.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => cbbOperadora));
            stoOperadora.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => stoOperadora));
            rweRowEditorTelefono.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => rweRowEditorTelefono));

            #region Tipo de Telefono
            // The reader uses Id as the record id, so getById and the Id lookups in the client
            // renderers can find phone types by their value.
            JsonReader readerTiposTelefono = new JsonReader();
            readerTiposTelefono.IDProperty = "Id";
            readerTiposTelefono.Fields.Add(new RecordField { Name = "Id" });
            readerTiposTelefono.Fields.Add(new RecordField { Name = "Nombre" });
            stoTipoTelefono.Reader.Add(readerTiposTelefono);
            // The store is added to Controls so that it renders; the combo only points to it
            // through StoreID.
            this.Controls.Add(stoTipoTelefono);

            cbbTipoTelefono.HideLabel = true;
            cbbTipoTelefono.EmptyText = Textos.EmptyText;
            cbbTipoTelefono.DisplayField = "Nombre";
            cbbTipoTelefono.ValueField = "Id";
            // ForceSelection together with ValueField Id means the editor only ever writes an
            // existing type Id into the row.
            cbbTipoTelefono.ForceSelection = true;
            cbbTipoTelefono.TriggerAction = TriggerAction.All;
            // Local mode makes the combo filter the store loaded at page load instead of querying
            // the server when typing.
            cbbTipoTelefono.Mode = DataLoadMode.Local;

            cbbTipoTelefono.SelectOnFocus = true;
            cbbTipoTelefono.TypeAhead = true;
            cbbTipoTelefono.StoreID = stoTipoTelefono.ID;
            // A custom client config holding the validation class name and property joined by a
            // dot, for example PersonaTelefono.Tipo with the default class name.
            cbbTipoTelefono.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, UtilidadesGenerales.GetName(() => instancePersonaTelefono.Tipo)), ParameterMode.Value));

            // Selecting a type first narrows the operator list to that type's children, then
            // applies the cellphone rule to the area code field.
            cbbTipoTelefono.Listeners.Select.Handler = string.Format("{0}.filtrarOperadora(item,record,index);{0}.CodigoAreaIsValid(item,record,index);", this.ClientID);

            #endregion

            #region Codigo Pais
            txfCodigoPais.HideLabel = true;
            // Pre-filled country code; it matches the DefaultValue of the CodigoPais reader field
            // in InitDatosGrid.
            txfCodigoPais.SetValue("593");
            txfCodigoPais.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, UtilidadesGenerales.GetName(() => instancePersonaTelefono.CodigoPais)), ParameterMode.Value));
            #endregion

            #region CodigoArea
            txfCodigoArea.HideLabel = true;
            txfCodigoArea.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, UtilidadesGenerales.GetName(() => instancePersonaTelefono.CodigoArea)), ParameterMode.Value));
            // When the row editor shows this field on a row that already has a type, the cellphone
            // rule is applied again; the doubled braces escape string.Format, so the handler
            // contains the #{id} token for the type combo.
            txfCodigoArea.Listeners.Show.Handler = string.Format("if(#{{{1}}}.getValue()>0) {0}.CodigoAreaIsValid(#{{{1}}},null,null);", this.ClientID, cbbTipoTelefono.ID);
            #endregion

            #region Numero
            nfdNumero.HideLabel = true;
            nfdNumero.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, UtilidadesGenerales.GetName(() => instancePersonaTelefono.Numero)), ParameterMode.Value));
            #endregion

            #region Extension

            // Limits the extension to four characters.
            nfdExtension.MaxLength = 4;
            nfdExtension.HideLabel = true;
            nfdExtension.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, UtilidadesGenerales.GetName(() => instancePersonaTelefono.Extension)), ParameterMode.Value));

            #endregion

            #region Operadora
            // PadreId links each operator to its phone type, and the client filter functions
            // compare it with the type combo's Id.
            JsonReader readerOperadora = new JsonReader();
            readerOperadora.IDProperty = "Id";
            readerOperadora.Fields.Add(new RecordField { Name = "Id" });
            readerOperadora.Fields.Add(new RecordField { Name = "Nombre" });
            readerOperadora.Fields.Add(new RecordField { Name = "PadreId" });
            readerOperadora.Fields.Add(new RecordField { Name = "PadreNombre" });
            stoOperadora.Reader.Add(readerOperadora);
            this.Controls.Add(stoOperadora);

            cbbOperadora.HideLabel = true;
            cbbOperadora.EmptyText = Textos.EmptyText;
            cbbOperadora.DisplayField = "Nombre";
            cbbOperadora.ValueField = "Id";
            cbbOperadora.ForceSelection = true;
            // With AllowBlank false, the row editor treats a row without an operator as invalid
            // and will not save it.
            cbbOperadora.AllowBlank = false;
            cbbOperadora.TriggerAction = TriggerAction.All;
            cbbOperadora.Mode = DataLoadMode.Local;
            cbbOperadora.SelectOnFocus = true;
            cbbOperadora.TypeAhead = true;
            cbbOperadora.StoreID = stoOperadora.ID;
            cbbOperadora.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", ClassNameValidacion, UtilidadesGenerales.GetName(() => instancePersonaTelefono.Operadora)), ParameterMode.Value));

            // Choosing an operator sets the type combo to that operator's parent type.
            cbbOperadora.Listeners.Select.Handler = string.Format("{0}.filtrarTipoTelefono(item,record,index);", this.ClientID);
            // Opening the operator list re-filters it to the current type, or shows all operators
            // when no type is chosen.
            cbbOperadora.Listeners.Expand.Handler = string.Format("{0}.filtrarTipoTelefono1(item);", this.ClientID);
            #endregion

        }

        /// <summary>
        /// Iniciar datos del grid
        /// </summary>
        /// <param name="e"></param>
        private void InitDatosGrid(EventArgs e)
        {


            //Nuevo Objeto
            btnNuevo.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => btnNuevo));
            // Same ID prefixing as in InitDatosWindows, applied to the grid's toolbar, store and
            // selection model.
            tlbMenu.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => tlbMenu));
            stoDatos.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => stoDatos));
            selFilasGrillas.ID = string.Format("{0}_{1}", this.ID, UtilidadesGenerales.GetName(() => selFilasGrillas));
            btnNuevo.Text = Textos.Nuevo;
            // The click runs the client btnNuevoClick function emitted in OnInit, which inserts
            // and opens a blank row.
            btnNuevo.Listeners.Click.Handler = string.Format("{0}.btnNuevoClick();", this.ClientID);
            btnNuevo.Icon = Icon.Add;

            //Menu
            lblTitulo.Text = Titulo;
            // The order of items matters: the title sits on the left, and the ToolbarFill pushes
            // the Nuevo button to the right edge.
            tlbMenu.Items.Add(lblTitulo);
            tlbMenu.Items.Add(new ToolbarFill());
            tlbMenu.Items.Add(btnNuevo);
            this.TopBar.Add(tlbMenu);

            // Flex 1 lets the grid take the remaining space when its container uses a box layout.
            this.Flex = 1;
            //Configura el SelectionModel
            selFilasGrillas.SingleSelect = true;
            // Single selection matches btnNuevoClick, which selects only the newly inserted first
            // row.
            this.SelectionModel.Add(selFilasGrillas);

            #region Store
            JsonReader reader = new JsonReader();
            // The reader fields are named after PersonaTelefono properties, so a bound
            // PersonaTelefonos collection and client-inserted records use the same keys.
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Id), Type = RecordFieldType.Int, DefaultValue = "0" });
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Tipo), Type = RecordFieldType.Int });
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Operadora), Type = RecordFieldType.Int });
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Numero), Type = RecordFieldType.String });
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Extension), Type = RecordFieldType.String });
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.CodigoArea), Type = RecordFieldType.String });
            // Records without a country code get 593, the same default used by the editor field.
            reader.Fields.Add(new RecordField { Name = UtilidadesGenerales.GetName(() => instancePersonaTelefono.CodigoPais), Type = RecordFieldType.String, DefaultValue = "593" });
            reader.IDProperty = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Id);
            // With SkipIdForNewRecords false, the ids of rows added on the client are not dropped
            // from the data the store sends back.
            stoDatos.SkipIdForNewRecords = false;
            stoDatos.Reader.Add(reader);
            this.Controls.Add(stoDatos);
            #endregion

            #region Columnas

            //Para Eliminar Registro
            CommandColumn clmCommand = new CommandColumn();
            clmCommand.Width = new Unit(35);
            GridCommand gridCommandDelete = new GridCommand();
            gridCommandDelete.Icon = Icon.Delete;
            gridCommandDelete.ToolTip.Text = Textos.Eliminar;
            // The command name is the enum member name Eliminar; ListenerCommand compares against
            // the same Enum.GetName value, so the two always match.
            gridCommandDelete.CommandName = Enum.GetName(typeof(Acciones), Acciones.Eliminar);
            clmCommand.Commands.Add(gridCommandDelete);
            // Every grid command goes through ListenerCommand, which keeps the clicked record and
            // acts only on the delete command.
            this.Listeners.Command.Handler = string.Format("{0}.ListenerCommand(command,record,rowIndex,colIndex);", this.ClientID);

            // The command column is added before the other columns, so the delete icon is the
            // leftmost column.
            this.ColumnModel.Columns.Add(clmCommand);

            //id
            Column clmId = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Id),
                Hidden = true,
                Sortable = false,
                Header = "",
                Align = Alignment.Left
            };

            //Tipo
            Column clmTipo = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Tipo),
                Hidden = false,
                Sortable = false,
                Header = Textos.Tipo,
                Width = 120,
                Resizable = false
            };
            // Shows the type name instead of its numeric Id by looking the value up in
            // stoTipoTelefono.
            clmTipo.Renderer.Handler = string.Format("return {0}.Renders.Direccion(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            // The type combo becomes this column's field inside the row editor.
            clmTipo.Editor.Add(cbbTipoTelefono);

            //Operadora
            Column clmOperadora = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Operadora),
                Hidden = false,
                Sortable = false,
                Header = Textos.Operadora,
                Width = 150,
                Resizable = false
            };
            // Shows the operator name looked up in stoOperadora by Id, and an empty cell when no
            // operator is found.
            clmOperadora.Renderer.Handler = string.Format("return {0}.Renders.Operadora(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            clmOperadora.Editor.Add(cbbOperadora);

            //CodigoPais
            Column clmCodigoPais = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.CodigoPais),
                Hidden = false,
                Sortable = false,
                Align = Alignment.Left,
                Header = Textos.CodigoPais,
                Width = 90
            };
            // Country and area codes are edited as plain text fields.
            clmCodigoPais.Editor.Add(txfCodigoPais);

            //CodigoArea
            Column clmCodigoArea = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.CodigoArea),
                Hidden = false,
                Sortable = false,
                Align = Alignment.Left,
                Header = Textos.CodigoArea,
                Width = 90
            };
            clmCodigoArea.Editor.Add(txfCodigoArea);

            //Numero
            Column clmNumero = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Numero),
                Hidden = false,
                Sortable = false,
                Header = Textos.Numero,
                Width = 100,
                ColumnID = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Numero),
                Resizable = false
            };
            // Numero has a ColumnID as well as a DataIndex because AutoExpandColumn below refers
            // to columns by ColumnID.
            clmNumero.Editor.Add(nfdNumero);

            //Extension 
            Column clmExtension = new Column
            {
                DataIndex = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Extension),
                Hidden = false,
                Sortable = false,
                Header = Textos.Extension,
                Width = 60,
                Resizable = false
            };
            clmExtension.Editor.Add(nfdExtension);

            //Agregar Columnas
            this.ColumnModel.Columns.Add(clmId);
            // Columns are added in display order after the command column; the Id column stays
            // hidden.
            this.ColumnModel.Columns.Add(clmTipo);
            this.ColumnModel.Columns.Add(clmOperadora);
            this.ColumnModel.Columns.Add(clmCodigoPais);
            this.ColumnModel.Columns.Add(clmCodigoArea);
            this.ColumnModel.Columns.Add(clmNumero);
            this.ColumnModel.Columns.Add(clmExtension);


            #endregion

            // Binds the grid to the store created above.
            this.StoreID = stoDatos.ID;
            // Numero is the only column given a ColumnID, so it is the column that stretches to
            // fill unused width.
            this.AutoExpandColumn = UtilidadesGenerales.GetName(() => instancePersonaTelefono.Numero);


            //Row Editor
            rweRowEditorTelefono.SaveText = Textos.Aceptar;
            rweRowEditorTelefono.CancelText = Textos.Cancelar;
            rweRowEditorTelefono.ErrorText = Mensajes.DatosIncompletos;
            // A double click on a row opens the row editor.
            rweRowEditorTelefono.ClicksToEdit = 2;
            // With ErrorSummary off, the row editor shows no summary of invalid fields.
            rweRowEditorTelefono.ErrorSummary = false;
            // Cancel and save both call the client functions that maintain the IsNewRecord flag
            // and clear the operator filter.
            rweRowEditorTelefono.Listeners.CancelEdit.Handler = string.Format("{0}.CancelEdit(el,forced);", this.ClientID);
            rweRowEditorTelefono.Listeners.AfterEdit.Handler = string.Format("{0}.AfterEdit(el,rowIndex);", this.ClientID);
            this.Plugins.Add(rweRowEditorTelefono);


            // With MarkDirty off, edited cells are shown without the dirty marker.
            rdvGridView.MarkDirty = false;
            this.View.Add(rdvGridView);
        }

        /// <summary>
        /// Iniciar datos
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // Because the field has a default, this check only matters when a page assigned null
            // explicitly.
            if (ClassNameValidacion == null)
            {
                ClassNameValidacion = (typeof(Nucleo.BL.PersonaTelefono)).Name;
            }

            // The base initialization runs before the children are built; the editor fields are
            // configured first and then attached to columns by InitDatosGrid.
            base.OnInit(e);

            InitDatosWindows(e);
            InitDatosGrid(e);

            // The lookup data and the client functions are only sent on a full page load; Ajax
            // requests skip this block.
            if (!ExtNet.IsAjaxRequest)
            {
                #region Store Cargar Datos(Tipo y Operadora)

                // Phone types come from the type lookup list and are bound as Id and Nombre
                // records.
                stoTipoTelefono.DataSource = TelefonoTipoLookup.GetNameValueList();
                stoTipoTelefono.DataBind();

                // Operators come from the hierarchical lookup keyed by TIPOTELEFO; each item
                // carries the PadreId used by the client filters.
                stoOperadora.DataSource = SyLookupJerarquicoList.GetSyLookupJerarquico("TIPOTELEFO");
                stoOperadora.DataBind();

                #endregion

                #region Scripts


                // Every client function is attached as a property of the grid's client object, so
                // several instances on a page keep separate state.
                var strScripts = new StringBuilder();

                //Listener para Row Command
                strScripts.Append(string.Format("\n{0}.RecordSelected = null;", this.ClientID));
                strScripts.Append(string.Format("\n{0}.ListenerCommand = function(cmd, record, Index){{", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.RecordSelected = record;", this.ClientID));
                // Only the Eliminar command asks for confirmation, and the handler returns false
                // for it.
                strScripts.Append(string.Format("\n     if (cmd == '{0}') {{", Enum.GetName(typeof(Acciones), Acciones.Eliminar)));
                strScripts.Append(string.Format("\n         Sy.confirmarAceptarCancelarAlerta(Sy.Recursos.Mensajes.EstaSeguroEliminar, {0}.EjecutaEliminacion);", this.ClientID));
                strScripts.Append(string.Format("\n         return false;"));
                strScripts.Append(string.Format("\n     }}"));
                strScripts.Append(string.Format("\n}};"));


                // This is the confirmation callback: editing stops first so the editor is not left
                // open, and the row is removed only when the user answers ok.
                strScripts.Append(string.Format("\n{0}.EjecutaEliminacion = function(btn){{", this.ClientID));
                strScripts.Append(string.Format("\n   {0}.getRowEditor().stopEditing();", this.ClientID));
                strScripts.Append(string.Format("\n   if (btn == 'ok') {{"));
                strScripts.Append(string.Format("\n       {0}.getStore().remove({0}.RecordSelected); ", this.ClientID));
                strScripts.Append(string.Format("\n       {0}.RecordSelected = null;", this.ClientID));
                strScripts.Append(string.Format("\n   }}"));
                strScripts.Append(string.Format("\n}};"));

                // Inserts a blank row at index 0 with null type and operator and empty number and
                // extension, refreshes the view, selects the row and opens the editor on it.
                strScripts.Append(string.Format("\n{0}.btnNuevoClick = function(cmd, record, Index){{", this.ClientID));
                // The flag is set after the open editor is closed, so an existing row cancelled
                // there stays, and before the row is inserted so that CancelEdit knows to discard
                // this row if the user cancels.
                strScripts.Append(string.Format("\n     {0}.getRowEditor().stopEditing(); ", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.IsNewRecord = true;", this.ClientID));
                // The doubled braces escape string.Format, so the script contains a JavaScript
                // object literal.
                strScripts.Append(string.Format("\n     {0}.insertRecord(0, {{ ", this.ClientID));
                strScripts.Append(string.Format("\n     {0}:null,", UtilidadesGenerales.GetName(()=>instancePersonaTelefono.Tipo)));
                strScripts.Append(string.Format("\n     {0}:null,", UtilidadesGenerales.GetName(()=>instancePersonaTelefono.Operadora)));
                strScripts.Append(string.Format("\n     {0}:'',", UtilidadesGenerales.GetName(()=>instancePersonaTelefono.Numero)));
                strScripts.Append(string.Format("\n     {0}:''", UtilidadesGenerales.GetName(()=>instancePersonaTelefono.Extension)));
                strScripts.Append(string.Format("\n     }}); ", new object[0]));
                strScripts.Append(string.Format("\n     {0}.getView().refresh(); ", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.getSelectionModel().selectRow(0); ", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.getRowEditor().startEditing(0); ", this.ClientID));
                // The operator filter is cleared so that the previous row's type does not limit
                // the list shown for the new row.
                strScripts.Append(string.Format("\n     {0}.clearFilter();", this.stoOperadora.ClientID));
                strScripts.Append(string.Format("\n}};"));

                //Filtrar Operadora dependiendo del tipo de telefono
                strScripts.Append(string.Format("\n{0}.filtrarOperadora = function(combo, registro, index){{", this.ClientID));
                // Keeps only operators whose PadreId equals the chosen type Id. An operator
                // already chosen is cleared when its PadreId differs; for example, after changing
                // to type 1, an operator whose PadreId is 2 is cleared.
                strScripts.Append(string.Format("\n  {0}.getStore().filterBy(function(record,id)", this.cbbOperadora.ClientID));
                strScripts.Append(string.Format("\n  {{return record.get('PadreId') == registro.get('Id');}});"));
                strScripts.Append(string.Format("\n  if ({0}.getValue() > 0 ){{", this.cbbOperadora.ClientID));
                strScripts.Append(string.Format("\n      var recordOperadora = {0}.getById({1}.getValue());", this.stoOperadora.ClientID, this.cbbOperadora.ClientID));
                strScripts.Append(string.Format("\n      if(recordOperadora.get('PadreId') != registro.get('Id'))"));
                strScripts.Append(string.Format("\n         {0}.clearValue();", this.cbbOperadora.ClientID));
                strScripts.Append(string.Format("\n  }}"));
                strScripts.Append(string.Format("\n}};"));

                //Filtar el tipo de Telefono que me dio el combo
                strScripts.Append(string.Format("\n{0}.filtrarTipoTelefono = function(combo, record, index){{", this.ClientID));
                // Sets the type combo to the operator's PadreId only when it differs, so the type
                // always agrees with the chosen operator.
                strScripts.Append(string.Format("\n  if ({0}.getValue() != record.get('PadreId'))", this.cbbTipoTelefono.ClientID));
                strScripts.Append(string.Format("\n      {0}.setValue(record.get('PadreId'));", this.cbbTipoTelefono.ClientID));
                strScripts.Append(string.Format("\n}};"));

                strScripts.Append(string.Format("\n{0}.filtrarTipoTelefono1 = function(item){{", this.ClientID));
                strScripts.Append(string.Format("\n  {0}.getStore().filterBy(function(record,id)", this.cbbOperadora.ClientID));
                // When no type is chosen, !getValue() is true and every operator passes the
                // filter.
                strScripts.Append(string.Format("\n  {{return !{0}.getValue() || record.get('PadreId') == {0}.getValue();}});", this.cbbTipoTelefono.ClientID));
                strScripts.Append(string.Format("\n}};"));

                //Para el Combo Tipo de Telefono que el Codigo de Area y validado
                int valueCelular = TelefonoTipoLookup.GetNameValueList().ObtenerItem("CELULAR").Id;
                // The cellphone type Id is read on the server from the CELULAR lookup item and
                // written into the script as a literal. When the combo holds that Id, the area
                // code field allows blank, is disabled and is emptied; any other type enables it
                // again and makes it required.
                strScripts.Append(string.Format("\n{0}.CodigoAreaIsValid = function(combo, registro, index){{", this.ClientID));
                strScripts.Append(string.Format("\n  {0}.allowBlank=combo.getValue() == {1};", this.txfCodigoArea.ClientID, valueCelular));
                strScripts.Append(string.Format("\n  {0}.setDisabled(combo.getValue() == {1});", this.txfCodigoArea.ClientID, valueCelular));
                strScripts.Append(string.Format("\n  if(combo.getValue() == {0})", valueCelular));
                strScripts.Append(string.Format("\n     {0}.setValue('');", this.txfCodigoArea.ClientID));

                strScripts.Append(string.Format("\n}};"));

                //Evento para el Cancel Edit
                strScripts.Append(string.Format("\n{0}.IsNewRecord = false;", this.ClientID));
                // Cancelling removes the row only when it was just inserted by Nuevo, so
                // cancelling an edit of an existing row leaves that row in place; the operator
                // filter is always cleared.
                strScripts.Append(string.Format("\n{0}.CancelEdit = function(el,forced){{", this.ClientID));
                strScripts.Append(string.Format("\n       if ({0}.IsNewRecord == true){{", this.ClientID));
                strScripts.Append(string.Format("\n         {0}.IsNewRecord = false;", this.ClientID));
                strScripts.Append(string.Format("\n         {0}.getRowEditor().stopEditing();", this.ClientID));
                strScripts.Append(string.Format("\n         {0}.getStore().remove(el.record); ", this.ClientID));
                strScripts.Append(string.Format("\n       }}"));
                strScripts.Append(string.Format("\n       {0}.clearFilter();", this.stoOperadora.ClientID));
                strScripts.Append(string.Format("\n}};"));

                //Evento para el after Edit
                strScripts.Append(string.Format("\n{0}.AfterEdit = function(el,rowIndex){{", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.IsNewRecord = false;", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.clearFilter();", this.stoOperadora.ClientID));
                strScripts.Append(string.Format("\n}};"));

                //Renders Funciones
                strScripts.Append(string.Format("\n{0}.Renders = new Object();", this.ClientID));
                strScripts.Append(string.Format("\n{0}.Renders.Direccion = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                // FindItemStore searches the type store by Id; a new row with a null type finds
                // nothing and renders as an empty string.
                strScripts.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value);", this.stoTipoTelefono.ClientID));
                strScripts.Append(string.Format("\n if (item_find) return item_find.get('Nombre');"));
                strScripts.Append(string.Format("\n return '';"));
                strScripts.Append(string.Format("\n }};"));

                strScripts.Append(string.Format("\n{0}.Renders.Operadora = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                strScripts.Append(string.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value); ", this.stoOperadora.ClientID));
                strScripts.Append(string.Format("\n if (item_find) return item_find.get('Nombre');"));
                strScripts.Append(string.Format("\n return '';"));
                strScripts.Append(string.Format("\n }};"));

                //Proceso para la validacion
                strScripts.Append(string.Format("\n{0}.ErrorValidacion = '';", this.ClientID));
                strScripts.Append(string.Format("\n{0}.isValid = function(){{", this.ClientID));
                strScripts.Append(string.Format("\n     {0}.ErrorValidacion = '';", this.ClientID));
                // Validation only checks that at least one row exists; values inside the rows are
                // left to the row editor.
                strScripts.Append(string.Format("\n     if ({0}.getStore().getCount()==0){{", this.ClientID));
                strScripts.Append(string.Format("\n         {0}.ErrorValidacion = Sy.Recursos.Mensajes.Nohaingresadountelefono;", this.ClientID));
                strScripts.Append(string.Format("\n         return false;"));
                strScripts.Append(string.Format("\n     }}"));
                strScripts.Append(string.Format("\n     return true;"));
                strScripts.Append(string.Format("\n}}; \n"));

                // All client functions are registered as one script, so they exist before any
                // listener can call them.
                this.AddScript(strScripts.ToString());


                //Deshabilitando Row Editor
                this.AddScript("Sy.fixRowEditor({{rowEditor: {0}, btnsDisabled: {1} }});", this.rweRowEditorTelefono.ClientID, this.btnNuevo.ClientID);

                #endregion
            }


        }



        /// <summary>
        /// Sobrecargar el valor del store con los teléfonos
        /// </summary>
        /// <param name="telefonos"></param>
        public void SetValue(PersonaTelefonos telefonos)
        {

            // Replaces the grid rows with the given collection, whose property names must match
            // the reader fields defined in InitDatosGrid.
            stoDatos.DataSource = telefonos;
            stoDatos.DataBind();
        }

        internal void Reset()
        {
            // Removes every row from the store.
            stoDatos.RemoveAll();
        }

        /// <summary>
        /// Actualiza los cambios del store a columna guardada.
        /// </summary>
        public void CommitChanges()
        {
            // Commits the store's pending changes, so edited, added or removed rows are no longer
            // tracked as modified.
            this.stoDatos.CommitChanges();
        }


    }
}
