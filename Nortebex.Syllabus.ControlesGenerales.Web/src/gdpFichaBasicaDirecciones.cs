/*
 * Builds an editable grid of a person's addresses on top of an Ext.Net GridPanel. During OnInit,
 * InitDatosWindows prepares the editor fields and the address-type lookup store, and InitDatosGrid
 * then wires them into columns, a row editor and a toolbar around the stoDatos store. On a full
 * page load, OnInit also binds the lookup data and emits client script. That script attaches
 * functions to the grid's client object for adding, deleting, cancelling and validating rows.
 * Server code loads rows with SetValue and clears or commits them with Reset and CommitChanges,
 * while all editing between those calls happens in the browser.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Nortebex.Syllabus.Nucleo.BL;
using System.Linq.Expressions;
using Ext.Net;
using Nortebex.Syllabus.Recursos.Web;
using Acciones = Nortebex.Syllabus.Framework.Web.UI.Formularios.Acciones;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Lets the control be placed in markup as a server tag. Every child ID it creates is prefixed
    /// with this control's ID, so several instances can share a page.
    /// </summary>
    [ToolboxData("<{0}:gdpFichaBasicaDirecciones runat=server></{0}:gdpFichaBasicaDirecciones>")]
    public class gdpFichaBasicaDirecciones : GridPanel
    {

        /// <summary>
        /// Starts a new row. Its client ID is also passed to Sy.fixRowEditor at the end of OnInit.
        /// </summary>
        private Ext.Net.Button btnNuevo = new Ext.Net.Button();
        private Toolbar tlbMenu = new Toolbar();
        /// <summary>
        /// Holds the address rows shown in the grid. SetValue, Reset and CommitChanges all act on
        /// this store.
        /// </summary>
        private Store stoDatos = new Store();
        private RowSelectionModel selFilasGrillas = new RowSelectionModel();
        /// <summary>
        /// Inline editor plugin that shows the editor fields placed in the column editors when a
        /// row is edited.
        /// </summary>
        private RowEditor rweRowEditor = new RowEditor();
        private Ext.Net.GridView rdvGridView = new Ext.Net.GridView();
        private Ext.Net.Label lblTitulo = new Ext.Net.Label();
     
        #region xController

        private TextField txfNumero = new TextField();
        private ComboBox cbbTipoDireccion = new ComboBox();
        /// <summary>
        /// Lookup store for address types. Both the combo editor and the client renderer of the
        /// Tipo column read it.
        /// </summary>
        private Store stoTipoDireccion = new Store();
        private TextField txfCallePrincipal = new TextField();
        private TextField txfCalleTransversal = new TextField();
        private TextField txfReferencia = new TextField();
        private Store stoDirecciones = new Store();
        /// <summary>
        /// Used only as the target of the property expressions passed to
        /// UtilidadesGenerales.GetName. This keeps record field names, column data indexes and
        /// script keys tied to PersonaDireccion's property names.
        /// </summary>
        private PersonaDireccion instancePersonaDireccion = PersonaDireccion.NewPersonaDireccion();
      

        /// <summary>
        /// Prefix of every PropiedadObjeto value. It must be set before OnInit, because
        /// InitDatosWindows reads it once while building the editor configs.
        /// </summary>
        private string _ClassNameValidacion = typeof(PersonaDireccion).Name;
        public string ClassNameValidacion
        {
            get
            {
                return _ClassNameValidacion;
            }
            set
            {
                _ClassNameValidacion = value;
            }

        }

        /// <summary>
        /// Copied into the toolbar label during OnInit, so it must be set before then.
        /// </summary>
        private string _Titulo = "";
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

        /// <summary>
        /// Returns nameId unchanged, so each field, column and script key is exactly the name that
        /// UtilidadesGenerales.GetName yields.
        /// </summary>
        private string GetNameProperty(string nameId)
        {
            return nameId;
        }




        /// <summary>
        /// Value mode emits the value as a quoted string into the client config. For example, with
        /// the default class name, the Tipo field gets PropiedadObjeto: "PersonaDireccion.Tipo".
        /// </summary>
        protected void setCustomConfigValidacion(Ext.Net.Component componente, string value)
        {
            componente.CustomConfig.Add(new ConfigItem("PropiedadObjeto",
                String.Format("{0}.{1}", ClassNameValidacion,value),
                ParameterMode.Value));
        }

        /// <summary>
        /// Scopes a child ID to this instance. For example, with ID "gdpDirecciones",
        /// setID("stoDatos") gives "gdpDirecciones_stoDatos".
        /// </summary>
        protected string setID(string nameID)
        {
            return String.Format("{0}_{1}", ID, nameID);
        }

        /// <summary>
        /// Prepares the five editor fields and the address-type store. It only sets IDs and
        /// configuration; InitDatosGrid later places the fields into the column editors.
        /// </summary>
        private void InitDatosWindows(EventArgs e)
        {

                   #region txfTipo
            // The ID is assigned before the config item is added. Each field's PropiedadObjeto
            // pairs it with one PersonaDireccion property, here Tipo.
            cbbTipoDireccion.ID = setID("cbbTipoDireccion");
            setCustomConfigValidacion(cbbTipoDireccion, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Tipo)));
     
            #endregion

            #region stoTipoDireccion
            stoTipoDireccion.ID = setID("stoTipoDireccion");
     
            // Lookup records expose Id and Nombre, with Id as the record id. The combo's
            // ValueField and DisplayField and the Renders.Direccion script use these same two
            // names, so renaming one means renaming all.
            JsonReader rdrTipo = new JsonReader();
            rdrTipo.IDProperty = "Id";
            rdrTipo.Fields.Add(new RecordField { Name = "Id" });
            rdrTipo.Fields.Add(new RecordField { Name = "Nombre" });

            stoTipoDireccion.Reader.Add(rdrTipo);
            // Added as a child of the grid so it is rendered along with it. The combo refers to it
            // only by ID.
            this.Controls.Add(stoTipoDireccion);
            #endregion
            #region cbbTipo
            cbbTipoDireccion.HideLabel = true;
            cbbTipoDireccion.EmptyText =Textos.EmptyText;
            cbbTipoDireccion.DisplayField = "Nombre";
            cbbTipoDireccion.ValueField = "Id";
            // ForceSelection limits the value to one of the store's entries. Local mode with
            // TriggerAction.All lists every loaded type from the client-side store without a
            // server query.
            cbbTipoDireccion.ForceSelection = true;
            cbbTipoDireccion.TriggerAction = TriggerAction.All;
            cbbTipoDireccion.Mode = DataLoadMode.Local;
            cbbTipoDireccion.SelectOnFocus = true;
            cbbTipoDireccion.TypeAhead = true;
            // Links the combo to its store by ID, which is why stoTipoDireccion.ID is assigned
            // earlier in this method.
            cbbTipoDireccion.StoreID = stoTipoDireccion.ID;
            #endregion

            #region txfCallePrincipal
            txfCallePrincipal.ID = setID("txfCallePrincipal");
            setCustomConfigValidacion(txfCallePrincipal, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CallePrincipal)));
         
            #endregion

            #region txfCalleTransversal
            txfCalleTransversal.ID = setID("txfCalleTransversal");
            setCustomConfigValidacion(txfCalleTransversal, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CalleTransversal)));
         
            #endregion
            #region txfNumero
            txfNumero.ID = setID("txfNumero");
            // Limits the house number to 15 characters.
            txfNumero.MaxLength = 15;
            setCustomConfigValidacion(txfNumero, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.NumeroCasa)));
        
            #endregion
         

            #region txfReferencia
            txfReferencia.ID = setID("txfReferencia");
            setCustomConfigValidacion(txfReferencia, GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Referencia)));
            #endregion
        }

    
        /// <summary>
        /// Assembles the visible grid: toolbar, selection model, the stoDatos reader, the delete
        /// command column, the six data columns with their editors, and the row editor plugin.
        /// Client handlers are written as calls on this grid's ClientID, and the functions they
        /// call are defined by the script OnInit emits.
        /// </summary>
        private void InitDatosGrid(EventArgs e)
        {

           #region btnNuevo

            btnNuevo.ID = setID("btnNuevo");
        
            btnNuevo.Text = Textos.Nuevo;
            // Calls the client function btnNuevoClick that OnInit defines. For example, with
            // ClientID "ctl00_gdp" the handler reads ctl00_gdp.btnNuevoClick();.
            btnNuevo.Listeners.Click.Handler = String.Format("{0}.btnNuevoClick();", ClientID);
            btnNuevo.Icon = Icon.ApplicationAdd; 
            #endregion

            #region tlbMenu
            tlbMenu.ID = setID("tlbMenu");
            lblTitulo.Text = Titulo;
            tlbMenu.Items.Add(lblTitulo);
            // The fill pushes the button to the right edge and leaves the title at the left.
            tlbMenu.Items.Add(new ToolbarFill());
            tlbMenu.Items.Add(btnNuevo);
            #endregion

            #region xGrid
            this.TopBar.Add(tlbMenu);

            // Flex 1 lets the grid take the remaining space inside a box-layout container.
            this.Flex = 1;

            stoDatos.ID = setID("stoDatos");

            selFilasGrillas.ID = setID("selFilasGrillas");
            // Single selection matches the client script, which tracks one RecordSelected at a
            // time and selects row 0 after an insert.
            selFilasGrillas.SingleSelect = true;
            this.SelectionModel.Add(selFilasGrillas);


            #region dataReader(Columnas Objeto)
            JsonReader jrdrGridColumnas = new JsonReader();
            // Field names come from PersonaDireccion properties, so the data SetValue binds and
            // the keys btnNuevoClick inserts map onto the same record fields. Id is typed as int
            // with a default of 0.
            jrdrGridColumnas.Fields.Add
                (new RecordField
                {
                    Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Id)),
                    Type = RecordFieldType.Int,
                    DefaultValue="0"
                });

            jrdrGridColumnas.Fields.Add
                        (new RecordField
                        {
                            Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Tipo)),
                            Type = RecordFieldType.Int
                        });

            jrdrGridColumnas.Fields.Add
                        (new RecordField
                        {
                            Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CallePrincipal)),
                            Type = RecordFieldType.String,
                        });

            jrdrGridColumnas.Fields.Add
                        (new RecordField
                        {
                            Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.NumeroCasa)),
                            Type = RecordFieldType.String,
                        });

                    jrdrGridColumnas.Fields.Add
                                (new RecordField
                                {
                                    Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CalleTransversal)),
                                    Type = RecordFieldType.String,
                                });

                    jrdrGridColumnas.Fields.Add
                                (new RecordField
                                {
                                    Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Referencia)),
                                    Type = RecordFieldType.String,
                                });
                    // Record ids are the Id values; for unsaved rows these are the negative
                    // numbers produced by getIncremental.
                    jrdrGridColumnas.IDProperty = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Id));
                    #endregion

                  

            // With false, new records are not made to skip their Id, so the client-assigned value
            // stays on them.
            stoDatos.SkipIdForNewRecords = false;
            stoDatos.Reader.Add(jrdrGridColumnas);
            this.Controls.Add(stoDatos);
            #endregion

            #region Columnas
                    // Narrow column holding one delete icon. It is added before the data columns,
                    // so it appears first.
                    CommandColumn cmdColumn = new CommandColumn();
                        cmdColumn.Width = 35;
                        GridCommand gdcolumn = new GridCommand();
                            // The command name is the enum member's name, which is the same text
                            // the ListenerCommand script compares cmd against, so both sides
                            // follow the enum.
                            gdcolumn.CommandName = Enum.GetName(typeof(Acciones), Acciones.Eliminar);
                            gdcolumn.Icon = Icon.Delete;
                            gdcolumn.ToolTip.Text = Textos.Eliminar;
                        cmdColumn.Commands.Add(gdcolumn);
                        // Every command click goes to ListenerCommand. That script function
                        // declares only cmd, record and Index, so rowIndex lands in Index and
                        // colIndex is not read.
                        this.Listeners.Command.Handler = String.Format("{0}.ListenerCommand(command,record,rowIndex,colIndex);", ClientID);
                    this.ColumnModel.Columns.Add(cmdColumn);
                  

             jrdrGridColumnas.Fields.Add
                                              (new RecordField
                                              {
                                                  Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Id)),
                                                  Type = RecordFieldType.Int,
                                                  DefaultValue = "0"
                                              });

                        jrdrGridColumnas.Fields.Add
                                    (new RecordField
                                    {
                                        Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Tipo)),
                                        Type = RecordFieldType.Int
                                    });

                        jrdrGridColumnas.Fields.Add
                                    (new RecordField
                                    {
                                        Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CallePrincipal)),
                                        Type = RecordFieldType.String,
                                    });

                        jrdrGridColumnas.Fields.Add
                                    (new RecordField
                                    {
                                        Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CalleTransversal)),
                                        Type = RecordFieldType.String,
                                    });

                        jrdrGridColumnas.Fields.Add
                                    (new RecordField
                                    {
                                        Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.NumeroCasa)),
                                        Type = RecordFieldType.String,
                                    });

                        jrdrGridColumnas.Fields.Add
                                    (new RecordField
                                    {
                                        Name = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Referencia)),
                                        Type = RecordFieldType.String,
                                    });

                    // Hidden Id column that keeps the record id in the column model without
                    // showing it.
                    Column colIdxField = new Column
                                      {
                                          DataIndex = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Id)),
                                          Hidden = true,
                                          Sortable = false,
                                          Header = "",
                                          Align = global::Ext.Net.Alignment.Left,
                                      };


                
                  // Despite its name, this column shows Tipo; its renderer turns the stored type
                  // Id into a name.
                  Column colIdField = new Column             {
                                          DataIndex = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Tipo)),
                                          Hidden = false,
                                          Sortable = false,
                                          Header = Textos.Tipo,
                                          Width = Unit.Pixel(100),
                                         Resizable = false,              
                                         };

                          // colNumeroField shows CallePrincipal, colTextoCmFField shows
                          // NumeroCasa, colTextoCmmField shows CalleTransversal and
                          // colTextoSalField shows Referencia.
                          Column colNumeroField = new Column
                                          {
                                              DataIndex = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CallePrincipal)),
                                              Hidden = false,
                                              Sortable = false,
                                              Header = Textos.CallePrincipal,
                                              Width = Unit.Pixel(200),
                                             Resizable = false,                           
                                          };

                          Column colTextoCmFField = new Column
                                          {
                                              DataIndex = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.NumeroCasa)),
                                              Hidden = false,
                                              Sortable = false,
                                              Header = Textos.Numero,
                                              Width = Unit.Pixel(100),
                                             Resizable = false,
                                           
                                          };

                        Column colTextoCmmField = new Column
                                          {
                                              DataIndex = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CalleTransversal)),
                                              Hidden = false,
                                              Sortable = false,
                                              Header = Textos.CalleTransversal,
                                              Width = Unit.Pixel(200),
                                             Resizable = false,
                                           
                                          };


                            Column colTextoSalField = new Column
                                              {
                                                  DataIndex = GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Referencia)),
                                                  Hidden = false,
                                                  Sortable = false,
                                                  Header = Textos.Referencia,
                                                  Width = Unit.Pixel(200),
                                                 Resizable = false,
                                           
                                              };


              
                    // Renders.Direccion finds the lookup record whose Id equals the cell value and
                    // returns its Nombre. A null or unmatched Tipo renders as an empty string
                    // instead of the raw number.
                    colIdField.Renderer.Handler = String.Format("return {0}.Renders.Direccion(value,metadata,record,rowIndex,colIndex,store);",ClientID);
            
              
                   // Each editor field is placed in its own column, so the row editor shows that
                   // field under the column when a row opens.
                   colIdField.Editor.Add(cbbTipoDireccion);
           
              
                    colNumeroField.Editor.Add(txfCallePrincipal);
           
               
                    colTextoCmFField.Editor.Add(txfNumero);
           
               
                    colTextoCmmField.Editor.Add(txfCalleTransversal);
               
               
                    colTextoSalField.Editor.Add(txfReferencia);
                 


            
            // The order of these adds sets the left-to-right order after the command column:
            // hidden Id, Tipo, CallePrincipal, NumeroCasa, CalleTransversal, Referencia.
            this.ColumnModel.Columns.Add(colIdxField);    
            this.ColumnModel.Columns.Add(colIdField);   
            this.ColumnModel.Columns.Add(colNumeroField);  
            this.ColumnModel.Columns.Add(colTextoCmFField);  
            this.ColumnModel.Columns.Add(colTextoCmmField);
            this.ColumnModel.Columns.Add(colTextoSalField);
            #endregion


            #region Sy.Editor
            // Binds the grid to stoDatos by ID, so stoDatos.ID must already be set.
            this.StoreID = stoDatos.ID;

            // Button captions and the invalid-data text come from the shared Textos and Mensajes
            // resources.
            rweRowEditor.SaveText = Textos.Aceptar;
            rweRowEditor.CancelText =Textos.Cancelar;
            rweRowEditor.ErrorText = Mensajes.DatosIncompletos;
            // Two clicks open the editor on an existing row, while btnNuevoClick opens it directly
            // with startEditing.
            rweRowEditor.ClicksToEdit = 2;
            rweRowEditor.ErrorSummary = false;


            
            // Cancel and after-edit go to the client CancelEdit and AfterEdit functions, which
            // together manage the IsNewRecord flag that btnNuevoClick raises.
            rweRowEditor.Listeners.CancelEdit.Handler = String.Format("{0}.CancelEdit(el,forced);",ClientID);
            rweRowEditor.Listeners.AfterEdit.Handler = String.Format("{0}.AfterEdit(el,rowIndex);",ClientID);

            this.Plugins.Add(rweRowEditor);

            // MarkDirty false hides changed-cell markers, even though edits stay uncommitted in
            // the store until CommitChanges.
            rdvGridView.MarkDirty = false;
            this.View.Add(rdvGridView);
            #endregion
        }

        #region PageLoad
        /// <summary>
        /// Order matters: base.OnInit runs first, then InitDatosWindows configures the editor
        /// fields and lookup store before InitDatosGrid places them into columns. Script and lookup
        /// data are emitted only on a full page load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
          

            // Falls back to Estudiante only when the property was explicitly set to null. If left
            // unset, it keeps the PersonaDireccion default.
            if(ClassNameValidacion==null)
            {
                ClassNameValidacion= "Estudiante";
            }

            base.OnInit(e);

            InitDatosWindows(e);
            InitDatosGrid(e);



            // Ajax requests skip this block, so the lookup binding and the client functions are
            // produced only on the initial page load.
            if (!ExtNet.IsAjaxRequest)
            {
                #region stoTipoDireccion
                // Loads the type list that the combo editor and the Tipo renderer read. It is not
                // rebound on Ajax requests.
                stoTipoDireccion.DataSource = DireccionTipoLookup.GetNameValueList();
                stoTipoDireccion.DataBind();
                #endregion
                #region Listener
                StringBuilder sb = new StringBuilder();
                // RecordSelected holds the row chosen through the command column until
                // EjecutaEliminacion runs after the confirmation prompt.
                sb.Append(String.Format("\n{0}.RecordSelected = null;", ClientID)); 
                sb.Append(String.Format("\n{0}.ListenerCommand = function(cmd, record, Index){{",ClientID));
                sb.Append(String.Format("\n     {0}.RecordSelected = record;", ClientID ));      



                // Only the delete command is handled. It opens a confirmation with
                // EjecutaEliminacion as the callback and then returns false.
                sb.Append(String.Format("\n     if (cmd == '{0}') {{",Enum.GetName(typeof(Acciones),Acciones.Eliminar)));
                sb.Append(String.Format("\n         Sy.confirmarAceptarCancelarAlerta(Sy.Recursos.Mensajes.EstaSeguroEliminar, {0}.EjecutaEliminacion);",ClientID));
                sb.Append(String.Format("\n         return false;"));
                sb.Append(String.Format("\n     }}"));
                sb.Append(String.Format("\n}};"));
            

                sb.Append(String.Format("\n{0}.EjecutaEliminacion = function(btn){{",ClientID));
                // Any open editor is closed whatever the answer. The stored record is removed, and
                // RecordSelected cleared, only when the prompt returns 'ok'.
                sb.Append(String.Format("\n   {0}.getRowEditor().stopEditing();",ClientID));
                sb.Append(String.Format("\n   if (btn == 'ok') {{"));
                sb.Append(String.Format("\n       {0}.getStore().remove({0}.RecordSelected); ", ClientID));
                sb.Append(String.Format("\n       {0}.RecordSelected = null;", ClientID));
                sb.Append(String.Format("\n   }}"));
                sb.Append(String.Format("\n}};"));

                // Counter for temporary ids of unsaved rows. Each getIncremental call decrements
                // before returning, so the first new row gets -1 and the next -2. This keeps new
                // rows apart from one another and from the default Id of 0.
                sb.Append(String.Format("\n{0}.Incremental = 0",ClientID));
                sb.Append(String.Format("\n{0}.getIncremental = function(){{",ClientID));
                sb.Append(String.Format("\n     {0}.Incremental -= 1;",ClientID));
                sb.Append(String.Format("\n     return  {0}.Incremental",ClientID));
                sb.Append(String.Format("\n}};"));

                sb.Append(String.Format("\n{0}.btnNuevoClick = function(cmd, record, Index){{",ClientID));
                // Closes any open edit first, so the previous row is settled before a blank one is
                // inserted.
                sb.Append(String.Format("\n     {0}.getRowEditor().stopEditing(); ", ClientID));
                // The flag marks the row being edited as one that was just inserted. CancelEdit
                // uses it to drop that row instead of leaving a blank record in the store; it is
                // raised after the open editor is closed, so an existing row cancelled there stays.
                sb.Append(String.Format("\n     {0}.IsNewRecord = true;",ClientID));
                // Inserts at index 0 with a fresh negative Id, null Tipo and street fields, and
                // empty strings for NumeroCasa and Referencia. The view is then refreshed, row 0
                // selected and the editor opened on it.
                sb.Append(String.Format("\n     {0}.insertRecord(0, {{ ",ClientID));
                sb.Append(String.Format("\n     {1}:{0}.getIncremental(),",ClientID,GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Id))));
                sb.Append(String.Format("\n     {0}:null,",GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Tipo))));
                sb.Append(String.Format("\n     {0}:null,",GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CallePrincipal))));
                sb.Append(String.Format("\n     {0}:'',",GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.NumeroCasa))));
                sb.Append(String.Format("\n     {0}:null,",GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.CalleTransversal))));
                sb.Append(String.Format("\n     {0}:''",GetNameProperty(UtilidadesGenerales.GetName(() => instancePersonaDireccion.Referencia))));
                sb.Append(String.Format("\n     }}); ")); 
                sb.Append(String.Format("\n     {0}.getView().refresh(); ",ClientID));
                sb.Append(String.Format("\n     {0}.getSelectionModel().selectRow(0); ",ClientID));
                sb.Append(String.Format("\n     {0}.getRowEditor().startEditing(0); ", ClientID)); 
                sb.Append(String.Format("\n}};"));
 

                // IsNewRecord starts false, so cancelling an edit on a row loaded by SetValue
                // leaves the record in the store.
                sb.Append(String.Format("\n{0}.IsNewRecord = false;",ClientID));
                sb.Append(String.Format("\n{0}.CancelEdit = function(el,forced){{",ClientID));
                sb.Append(String.Format("\n       if ({0}.IsNewRecord == true){{",ClientID));
                sb.Append(String.Format("\n         {0}.IsNewRecord = false;",ClientID));
                sb.Append(String.Format("\n         {0}.getRowEditor().stopEditing();",ClientID));
                sb.Append(String.Format("\n         {0}.getStore().remove(el.record); ", ClientID));
                sb.Append(String.Format("\n       }}"));
                sb.Append(String.Format("\n}};"));

                // After a save the flag is cleared, so a later cancel on the same row no longer
                // removes it.
                sb.Append(String.Format("\n{0}.AfterEdit = function(el,rowIndex){{",ClientID));
                sb.Append(String.Format("\n     {0}.IsNewRecord = false;",ClientID));
                sb.Append(String.Format("\n}};"));

                sb.Append(String.Format("\n{0}.Renders = new Object();",ClientID));


                // Looks up stoTipoDireccion by its client ID through Syllabus.Js.FindItemStore on
                // the Id field. A miss, including the null Tipo of a fresh row, renders as empty
                // text.
                sb.Append(String.Format("\n{0}.Renders.Direccion = function(value,metadata,record,rowIndex,colIndex,store){{",ClientID));
                sb.Append(String.Format("\n var item_find = Syllabus.Js.FindItemStore({0},'Id',value);",stoTipoDireccion.ClientID));                
                sb.Append(String.Format("\n if (item_find) return item_find.get('Nombre');",stoTipoDireccion.ClientID));
                sb.Append(String.Format("\n return '';"));

                sb.Append(String.Format("\n }};"));

                // isValid only checks that at least one row exists and does not inspect row
                // contents. On an empty store it sets ErrorValidacion to the
                // Nohaingresadounadireccion message and returns false.
                sb.Append(String.Format("\n{0}.ErrorValidacion = '';",ClientID));
                sb.Append(String.Format("\n{0}.isValid = function(){{", ClientID));
                sb.Append(String.Format("\n     {0}.ErrorValidacion = '';", ClientID));
                sb.Append(String.Format("\n     if ({0}.getStore().getCount()==0){{", ClientID));
                sb.Append(String.Format("\n         {0}.ErrorValidacion = Sy.Recursos.Mensajes.Nohaingresadounadireccion;", ClientID));
                sb.Append(String.Format("\n         return false;", ClientID));
                sb.Append(String.Format("\n     }}"));
                sb.Append(String.Format("\n     return true;"));
                sb.Append(String.Format("\n}}; \n"));

                // The functions are added as one script block. Each is attached to the grid's
                // client object under the same ClientID the handlers in InitDatosGrid call.
                this.AddScript(sb.ToString());

                // Passes the row editor's and the new button's client IDs to the shared
                // Sy.fixRowEditor helper. The doubled braces are format escapes that produce a
                // plain object literal.
                this.AddScript("Sy.fixRowEditor({{rowEditor: {0}, btnsDisabled: {1} }});", rweRowEditor.ClientID, 
                    btnNuevo.ClientID);
                #endregion
            }
        }
        #endregion

          
        #endregion

        #region Setters
        /// <summary>
        /// Replaces the grid contents by binding the given collection to stoDatos. Records are read
        /// through the reader built in InitDatosGrid and keyed by Id.
        /// </summary>
        public void SetValue(PersonaDireccions direcciones)
        {
            stoDatos.DataSource = direcciones;
            stoDatos.DataBind();
        }


        /// <summary>
        /// Removes every row from stoDatos but leaves the columns, editors and client functions in
        /// place.
        /// </summary>
        internal void Reset()
        {
            stoDatos.RemoveAll();
        }
        #endregion


        /// <summary>
        /// Calls the store's CommitChanges on stoDatos, the same store SetValue fills and Reset
        /// empties.
        /// </summary>
        public void CommitChanges()
        {
          
            stoDatos.CommitChanges();

        }


    }
}
