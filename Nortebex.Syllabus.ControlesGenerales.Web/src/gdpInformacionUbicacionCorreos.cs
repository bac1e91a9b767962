/*
 * Grid panel for editing a person's e-mail addresses on the client. OnInit builds the child
 * controls in two steps: InitDatosWindows creates the editor field and the e-mail type lookup
 * store, and InitDatosGrid creates the toolbar, the data store, the columns and the row editor. On
 * non-Ajax requests it then binds the lookup and emits script that defines functions on the grid's
 * client object. The client listeners set up in InitDatosGrid call those functions by name, so the
 * script and the wiring must keep the same names. Server code loads data with SetValue, clears it
 * with Reset and accepts edits with CommitChanges.
 */
using Ext.Net;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.UI;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{

    [ToolboxData("<{0}:gdpInformacionUbicacionCorreos runat=server></{0}:gdpInformacionUbicacionCorreos>")]
    public class gdpInformacionUbicacionCorreos : GridPanel
    {
        #region PRIVATE MEMBERs

        /// <summary>
        /// Its click calls the client function btnNuevoClick, and its client ID is passed to
        /// Sy.fixRowEditor at the end of OnInit.
        /// </summary>
        private Button btnNuevo = new Button();
        private Ext.Net.Toolbar tlbMenu = new Ext.Net.Toolbar();
        private Store stoDatos = new Store();
        private RowSelectionModel selFilasGrillas = new RowSelectionModel();
        private RowEditor rweRowEditor = new RowEditor();
        private GridView rdvGridView = new GridView();
        private Label lblTitulo = new Label();
        /// <summary>
        /// Used only inside GetName lambdas, so grid field names, column IDs and script keys follow
        /// the PersonaCorreo property names.
        /// </summary>
        private Nortebex.Syllabus.Nucleo.BL.PersonaCorreo instancePersonaCorreo = Nortebex.Syllabus.Nucleo.BL.PersonaCorreo.NewPersonaCorreo();
        private TextField txfCorreo = new TextField();
        /// <summary>
        /// Lookup of e-mail types with Id and Nombre fields; the client renderer Renders.TipoCorreo
        /// maps an Id to its Nombre through it.
        /// </summary>
        private Store stoTipoCorreo = new Store();
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Defaults to "PersonaCorreo"; InitDatosWindows puts it before the property name in the
        /// editor's PropiedadObjeto setting.
        /// </summary>
        private string _ClassNameValidacion = typeof(Nortebex.Syllabus.Nucleo.BL.PersonaCorreo).Name;
        public string ClassNameValidacion
        {
            get { return _ClassNameValidacion; }
            set { _ClassNameValidacion = value; }
        }
        private string _Titulo = "";
        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }
        /// <summary>
        /// Read only while OnInit writes the client script, so it must be set before
        /// initialisation, for example as a markup attribute.
        /// </summary>
        private bool _CorreosObligatorio = true;
        public bool CorreosObligatorio
        {
            get { return _CorreosObligatorio; }
            set { _CorreosObligatorio = value; }
        }
        #endregion

        #region METODOS Y/O FUNCIONES
       
        #region UTILITY METHODS
        /// <summary>
        /// Returns the name unchanged, so every field and column name is exactly the name given by
        /// UtilidadesGenerales.GetName.
        /// </summary>
        private string GetNameProperty(string nameId)
        {
            return nameId;
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Runs before InitDatosWindows because that method reads ClassNameValidacion for
            // PropiedadObjeto; a value explicitly set to null becomes "Estudiante".
            if (this.ClassNameValidacion == null) {
                this.ClassNameValidacion = "Estudiante";
            }
            base.OnInit(e);
            this.InitDatosWindows(e);
            this.InitDatosGrid(e);
            // On Ajax requests the lookup binding and the script are skipped, so the client
            // functions from the full page load stay in use.
            if (!ExtNet.IsAjaxRequest)
            {
                this.stoTipoCorreo.DataSource = Nortebex.Syllabus.Nucleo.BL.TipoCorreoLookup.GetTipoCorreoLookup();
                this.stoTipoCorreo.DataBind();
            #region Define Scripts
            StringBuilder sbJS = new StringBuilder();
                // RecordSelected carries the row picked in ListenerCommand over to the
                // confirmation callback EjecutaEliminacion.
                sbJS.Append(string.Format("\n{0}.RecordSelected = null;", this.ClientID));

                // The command name comes from the Eliminar enum name, the same string given to
                // gcmdEliminar.CommandName, so the comparison matches the delete button. Returning
                // false after the confirmation prompt stops further handling of that command.
                sbJS.Append(string.Format("\n{0}.ListenerCommand = function(cmd, record, Index){{", this.ClientID));
                sbJS.Append(string.Format("\n     {0}.RecordSelected = record;", this.ClientID));
                sbJS.Append(string.Format("\n     if (cmd == '{0}') {{", System.Enum.GetName(typeof(Formularios.Acciones), Formularios.Acciones.Eliminar)));
                sbJS.Append(string.Format("\n         Sy.confirmarAceptarCancelarAlerta(Sy.Recursos.Mensajes.EstaSeguroEliminar, {0}.EjecutaEliminacion);", this.ClientID));
                sbJS.Append(string.Format("\n         return false;", new object[0]));
                sbJS.Append(string.Format("\n     }}", new object[0]));
                sbJS.Append(string.Format("\n}};", new object[0]));

                // Acts only when the confirmation returns 'ok'. It stops editing, removes the
                // remembered record from the store and clears RecordSelected; any other button
                // leaves the row in place.
                sbJS.Append(string.Format("\n{0}.EjecutaEliminacion = function(btn){{", this.ClientID));
                sbJS.Append(string.Format("\n   if (btn == 'ok') {{", new object[0]));
                sbJS.Append(string.Format("\n       {0}.getRowEditor().stopEditing();", this.ClientID));
                sbJS.Append(string.Format("\n       {0}.getStore().remove({0}.RecordSelected); ", this.ClientID));

                sbJS.Append(string.Format("\n       {0}.RecordSelected = null;", this.ClientID));
                sbJS.Append(string.Format("\n   }}", new object[0]));
                sbJS.Append(string.Format("\n}};", new object[0]));


                // Inserts a blank record at index 0 with an empty address and a null type,
                // refreshes the view, selects row 0 and opens the editor on it.
                sbJS.Append(string.Format("\n{0}.btnNuevoClick = function(cmd, record, Index){{", this.ClientID));
                // Marks the row as new so CancelEdit can drop it again if the user cancels the
                // first edit; the open editor is closed first, so an existing row cancelled there
                // stays.
                sbJS.Append(string.Format("\n     {0}.getRowEditor().stopEditing(); ", this.ClientID));
                sbJS.Append(string.Format("\n     {0}.IsNewRecord = true;", this.ClientID));
                sbJS.Append(string.Format("\n     {0}.insertRecord(0, {{ ", this.ClientID));

                // The object keys come from GetName so they match the store's field names.
                sbJS.Append(string.Format("\n     {0}:'',", GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoElectronico))));
                sbJS.Append(string.Format("\n     {0}:null", GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoTipo))));
                sbJS.Append(string.Format("\n     }}); ", new object[0]));

                sbJS.Append(string.Format("\n     {0}.getView().refresh(); ", this.ClientID));
                sbJS.Append(string.Format("\n     {0}.getSelectionModel().selectRow(0); ", this.ClientID));
                sbJS.Append(string.Format("\n     {0}.getRowEditor().startEditing(0); ", this.ClientID));
                sbJS.Append(string.Format("\n}};", new object[0]));
                // Starts false, so cancelling an edit on a loaded row never removes it.
                sbJS.Append(string.Format("\n{0}.IsNewRecord = false;", this.ClientID));
                // Removes the edited record only while IsNewRecord is true, and clears the flag
                // first; a cancel on any other row does nothing here.
                sbJS.Append(string.Format("\n{0}.CancelEdit = function(el,forced){{", this.ClientID));
                sbJS.Append(string.Format("\n       if ({0}.IsNewRecord == true){{", this.ClientID));
                sbJS.Append(string.Format("\n         {0}.IsNewRecord = false;", this.ClientID));
                sbJS.Append(string.Format("\n         {0}.getRowEditor().stopEditing();", this.ClientID));
                sbJS.Append(string.Format("\n         {0}.getStore().remove(el.record); ", this.ClientID));
                sbJS.Append(string.Format("\n       }}", new object[0]));
                sbJS.Append(string.Format("\n}};", new object[0]));
                // Accepts every edit at this level; the row editor itself still reports invalid
                // fields through ErrorText.
                sbJS.Append(string.Format("\n{0}.ValidateEdit = function(el,o,r,rowIndex){{", this.ClientID));
                sbJS.Append(string.Format("\n      return true;", new object[0]));
                sbJS.Append(string.Format("\n}};", new object[0]));
                sbJS.Append(string.Format("\n{0}.ErrorValidacion = '';", this.ClientID));
                // ErrorValidacion is reset on each call so a message from an earlier failure does
                // not remain. Example: with CorreosObligatorio false and an empty store it returns
                // true. With it true and an empty store it sets the missing-address message and
                // returns false. A non-empty store must also pass EsUsadoTipoCorreoPrincipal(-1).
                sbJS.Append(string.Format("\n{0}.isValid = function(){{", this.ClientID));
                // The early return for an empty store is only written into the script when
                // addresses are optional.
                if (!this.CorreosObligatorio) {
                    sbJS.Append(string.Format("\n     if ({0}.getStore().getCount()==0) return true;", this.ClientID));
                }
                sbJS.Append(string.Format("\n         {0}.ErrorValidacion = '';", this.ClientID));
                sbJS.Append(string.Format("\n     if ({0}.getStore().getCount()==0){{", this.ClientID));
                sbJS.Append(string.Format("\n         {0}.ErrorValidacion = Sy.Recursos.Mensajes.Nohaingresadouncorreoelectronicoprincipal;", this.ClientID));
                sbJS.Append(string.Format("\n         return false;", new object[0]));
                sbJS.Append(string.Format("\n     }}", new object[0]));
                sbJS.Append(string.Format("\n     if (this.EsUsadoTipoCorreoPrincipal(-1)==false){{", this.ClientID));
                sbJS.Append(string.Format("\n         {0}.ErrorValidacion = Sy.Recursos.Mensajes.Nohaingresadouncorreoelectronicoprincipal;", this.ClientID));
                sbJS.Append(string.Format("\n         return false;", new object[0]));
                sbJS.Append(string.Format("\n     }}", new object[0]));
                sbJS.Append(string.Format("\n     return true;", new object[0]));
                sbJS.Append(string.Format("\n}};", new object[0]));

                // Clears IsNewRecord once a save succeeds, so a later cancel on that row keeps it.
                sbJS.Append(String.Format("\n{0}.AfterEdit = function(el,rowIndex){{", this.ClientID));
                sbJS.Append(string.Format("\n     {0}.IsNewRecord = false;", this.ClientID));
                sbJS.Append(String.Format("\n}};", new object[0]));
                // Renderer that looks up the cell value as an Id in stoTipoCorreo and shows its
                // Nombre, or an empty string when no entry matches.
                sbJS.Append(String.Format("\n{0}.Renders = new Object();", this.ClientID));
                sbJS.Append(String.Format("\n{0}.Renders.TipoCorreo = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                sbJS.Append(String.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value);", this.stoTipoCorreo.ClientID));
                sbJS.Append(String.Format("\n if (item_find) return item_find.get('Nombre');", new object[0]));
                sbJS.Append(String.Format("\n return '';", new object[0]));
                sbJS.Append(String.Format("\n }}; \n", new object[0]));
                #endregion
                // Registers the script after the grid's own setup, so the functions exist before
                // the user can press New or a command.
                this.AddScript(sbJS.ToString());
                //INI-FIX-REGION
                this.AddScript("Sy.fixRowEditor({{rowEditor: {0}, btnsDisabled: {1} }});", this.rweRowEditor.ClientID, this.btnNuevo.ClientID);
                //FIN-FIX-REGION
            }
        }

        #region METODO INIT PARTICULAR QUE CREA EL CONTROL EN SI
        private void InitDatosWindows(EventArgs e)
        {
            // Child IDs are built from this control's ID so several grids on one page do not
            // collide.
            this.txfCorreo.ID = string.Format("{0}_{1}", this.ID, "txfCorreo");

            this.stoTipoCorreo.ID = string.Format("{0}_{1}", this.ID, "stoTipoCorreo");

            // The Id and Nombre fields must match the 'Id' lookup and the get('Nombre') call in
            // Renders.TipoCorreo.
            JsonReader readerTipoCorreo = new JsonReader();
            readerTipoCorreo.IDProperty = "Id";
            readerTipoCorreo.Fields.Add(new RecordField("Id"));
            readerTipoCorreo.Fields.Add(new RecordField("Nombre"));
            this.stoTipoCorreo.Reader.Add(readerTipoCorreo);
            // The lookup store is added to Controls so it is rendered with the grid.
            this.Controls.Add(this.stoTipoCorreo);

            this.txfCorreo.HideLabel = true;
            // The "email" vtype makes the row editor reject text that is not shaped like an e-mail
            // address.
            this.txfCorreo.Vtype = "email";

            // Example: with the default class name the setting becomes
            // "PersonaCorreo.CorreoElectronico".
            this.txfCorreo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoElectronico))), ParameterMode.Value));
        }
        private void InitDatosGrid(EventArgs e)
        {
            this.btnNuevo.ID = string.Format("{0}_{1}", this.ID, "btnNuevo");
            this.tlbMenu.ID = string.Format("{0}_{1}", this.ID, "tlbMenu");
            this.stoDatos.ID = string.Format("{0}_{1}", this.ID, "stoDatos");
            this.selFilasGrillas.ID = string.Format("{0}_{1}", this.ID, "selFilasGrillas");
            this.rweRowEditor.ID = string.Format("{0}_{1}", this.ID, "rweRowEditor");
            this.rdvGridView.ID = string.Format("{0}_{1}", this.ID, "rdvGridView");

            this.btnNuevo.Text = Nortebex.Syllabus.Recursos.Web.Textos.Nuevo;
            // Calls the btnNuevoClick function defined in the OnInit script.
            this.btnNuevo.Listeners.Click.Handler = string.Format("{0}.btnNuevoClick();", this.ClientID);
            this.btnNuevo.Icon = Icon.Add;
            // Takes Titulo as it is during OnInit; a later change does not reach the label.
            this.lblTitulo.Text = this.Titulo;
            this.tlbMenu.Items.Add(this.lblTitulo);
            this.tlbMenu.Items.Add(new Ext.Net.ToolbarFill());
            this.tlbMenu.Items.Add(this.btnNuevo);
            this.TopBar.Add(this.tlbMenu);
            Flex = 1;
            // Single selection matches the single record that RecordSelected holds.
            this.selFilasGrillas.SingleSelect = true;

            this.SelectionModel.Add(this.selFilasGrillas);

            JsonReader readerGrid = new JsonReader();
            // The reader maps Id as an integer defaulting to "0" and CorreoElectronico as a
            // string, and uses Id as the record identity.
            readerGrid.Fields.Add(new RecordField() { Name = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.Id)), Type = RecordFieldType.Int, DefaultValue = "0" });
            readerGrid.Fields.Add(new RecordField() { Name = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoElectronico)), Type = RecordFieldType.String });
            readerGrid.IDProperty = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.Id));

            this.stoDatos.SkipIdForNewRecords = false;
            this.stoDatos.Reader.Add(readerGrid);
            // Adding the store to Controls renders it so that StoreID can refer to it.
            this.Controls.Add(this.stoDatos);

            CommandColumn cmColEliminar = new CommandColumn();
            cmColEliminar.Width = 35;
            GridCommand gcmdEliminar = new GridCommand();
            gcmdEliminar.Icon = Icon.Delete;
            gcmdEliminar.ToolTip.Text = Nortebex.Syllabus.Recursos.Web.Textos.Eliminar;
            // This name is the string that ListenerCommand compares against.
            gcmdEliminar.CommandName = System.Enum.GetName(typeof(Formularios.Acciones), Formularios.Acciones.Eliminar);
            cmColEliminar.Commands.Add(gcmdEliminar);

            // Every grid command goes to the client function ListenerCommand.
            this.Listeners.Command.Handler = string.Format("{0}.ListenerCommand(command,record,rowIndex,colIndex);", this.ClientID);

            // Refers to clmCorreo through its ColumnID, which is set to the same property name.
            this.AutoExpandColumn = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoElectronico));

            // Column order is delete command, hidden Id, then e-mail.
            this.ColumnModel.Columns.Add(cmColEliminar);
            // The hidden Id column keeps each record's key in the column model without showing it.
            Column clmId = new Column()
            {
                DataIndex = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.Id)),
                Hidden = true,
                Sortable = false,
                Header = "",
                Align = Alignment.Left,
                Resizable = false
            };
            Column clmCorreo = new Column()
            {
                ColumnID = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoElectronico)),
                DataIndex = this.GetNameProperty(UtilidadesGenerales.GetName(() => this.instancePersonaCorreo.CorreoElectronico)),
                Hidden = false,
                Sortable = false,
                Header = Nortebex.Syllabus.Recursos.Web.Textos.Email,
                Width = 200
            };
            // The row editor edits this column through txfCorreo.
            clmCorreo.Editor.Add(this.txfCorreo);

            this.ColumnModel.Columns.Add(clmId);
            this.ColumnModel.Columns.Add(clmCorreo);


            // Binds the grid to stoDatos by ID, so stoDatos.ID has to be set first, as at the
            // start of this method.
            this.StoreID = this.stoDatos.ID;


            this.rweRowEditor.SaveText = Nortebex.Syllabus.Recursos.Web.Textos.Aceptar;
            this.rweRowEditor.CancelText = Nortebex.Syllabus.Recursos.Web.Textos.Cancelar;
            this.rweRowEditor.ErrorText = Nortebex.Syllabus.Recursos.Web.Mensajes.DatosIncompletos;

            // A double click opens the row editor.
            this.rweRowEditor.ClicksToEdit = 2;
            this.rweRowEditor.ErrorSummary = false;

            // These handlers call the CancelEdit, AfterEdit and ValidateEdit functions from the
            // OnInit script; ValidateEdit's result is returned so that a false value would block
            // the save.
            this.rweRowEditor.Listeners.CancelEdit.Handler = string.Format("{0}.CancelEdit(el,forced);", this.ClientID);
            this.rweRowEditor.Listeners.AfterEdit.Handler = string.Format("{0}.AfterEdit(el,rowIndex);", this.ClientID);
            this.rweRowEditor.Listeners.ValidateEdit.Handler = string.Format("return {0}.ValidateEdit(el,o,r,rowIndex);", this.ClientID);
            this.Plugins.Add(this.rweRowEditor);
            this.rdvGridView.MarkDirty = false;
            this.View.Add(this.rdvGridView);
        }
        #endregion

        /// <summary>
        /// Replaces the grid's records with the given collection through data binding.
        /// </summary>
        public void SetValue(Nortebex.Syllabus.Nucleo.BL.PersonaCorreos correos){
            this.stoDatos.DataSource = correos;
            this.stoDatos.DataBind();
        }

        /// <summary>
        /// Removes every record from the data store.
        /// </summary>
        internal void Reset()
        {
            stoDatos.RemoveAll();
        }
        #endregion

        /// <summary>
        /// Accepts pending store changes so they are no longer treated as modified.
        /// </summary>
        public void CommitChanges()
        {
            stoDatos.CommitChanges();
        }
    }
}
