/*
 * Builds a grid of a person's addresses, together with a modal window for editing them, as one
 * Ext.NET control. OnInit assembles the grid and the window on every request. On the first,
 * non-AJAX request it also loads the lookup stores and emits a client script that holds the add,
 * edit, delete, render and validation functions. The country, province, canton and parish combos
 * cascade through server direct events, which clear the lower levels and refill the next store.
 * Editing a row goes to the server, which refills the stores and sends the ids back as a Valores
 * object for a one-shot client task to apply. Adds, edits and deletes change only the client
 * address store, which SetValue fills from the server.
 */
using System;
using System.Text;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
using Unit = System.Web.UI.WebControls.Unit;
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// The control itself is the grid. InitDatosGrid configures its TopBar, ColumnModel,
    /// SelectionModel, DirectEvents and Listeners. The edit window and all lookup stores are added
    /// to its Controls, so they render with it.
    /// </summary>
    [ToolboxData("<{0}:gdpInformacionUbicacionDirecciones runat=server></{0}:gdpInformacionUbicacionDirecciones>")]
    public class gdpInformacionUbicacionDirecciones : Framework.Web.UI.SyGridPanel
    {
        #region Campos
        /// <summary>
        /// Child controls are created with each instance. The Init methods give them ids prefixed
        /// with this control's ID, so two instances on one page get distinct ids.
        /// </summary>
        private Button btnNuevoDireccion = new Button();
        private Toolbar tlbNuevaDireccion = new Toolbar();
        /// <summary>
        /// Holds the address rows shown in the grid. It is the store that SetValue binds, and the
        /// one that the generated addRecord, set and remove calls change on the client.
        /// </summary>
        private Store stoDirecciones = new Store();
        private RowSelectionModel selFilasGrillas = new RowSelectionModel();
        private Label lblTitulo = new Label();
        private Window winEdicion = new Window();
        private FormPanel frpEdicion = new FormPanel();
        private Panel pnlTipoDocumento = new Panel();
        private Panel pnlTipoDocumento_Primera = new Panel();
        private Panel pnlTipoDocumento_Segunda = new Panel();
        private Panel pnlContenedor = new Panel();
        private Panel pnlContenedor_Primera = new Panel();
        private Panel pnlContenedor_Segunda = new Panel();
        private TextField txfCallePrincipal = new TextField();
        private TextField txfBarrio = new TextField();
        private TextField txfNumero = new TextField();
        private TextField txfCalleTransversal = new TextField();
        private TextArea txaReferencia = new TextArea();
        /// <summary>
        /// These are the cascading lookups. cargaStoreDefecto fills the country store, and each of
        /// the three lower stores is filled by the Select handler of the level above it.
        /// </summary>
        private ComboBox cbbPais = new ComboBox();
        private Store stoPais = new Store();
        private ComboBox cbbCanton = new ComboBox();
        private Store stoCanton = new Store();
        private ComboBox cbbProvincia = new ComboBox();
        private Store stoProvincia = new Store();
        private ComboBox cbbParroquia = new ComboBox();
        private Store stoParroquia = new Store();
        /// <summary>
        /// The type and zone stores are filled only by cargaStoreDefecto. The client renderers also
        /// read them to turn the ids kept in address rows into display names.
        /// </summary>
        private ComboBox cbbTipoDireccion = new ComboBox();
        private Store stoTipoDireccion = new Store();
        private ComboBox cbbZonaResidencia = new ComboBox();
        private Store stoZonaResidencia = new Store();
        private Button btnAceptar = new Button();
        private Button btnCancelar = new Button();
        /// <summary>
        /// These are the field names shared by the grid store reader, the Command event parameters,
        /// the generated script and the PropiedadObjeto values. cntId is also the parameter name
        /// that the combo Select events send and that their handlers read.
        /// </summary>
        private const string cntId = "Id";
        /// <summary>
        /// The address type id is stored under the name "Tipo". Records, parameters and the Valores
        /// object all use that key for the type combo's value.
        /// </summary>
        private const string cntTipoDireccionId = "Tipo";
        private const string cntPaisId = "PaisId";
        private const string cntPaisNombre = "PaisNombre";
        private const string cntProvinciaId = "ProvinciaId";
        private const string cntProvinciaNombre = "ProvinciaNombre";
        private const string cntCantonId = "CantonId";
        private const string cntCantonNombre = "CantonNombre";
        private const string cntParroquiaId = "ParroquiaId";
        private const string cntParroquiaNombre = "ParroquiaNombre";
        private const string cntZonaResidenciaId = "ZonaResidenciaId";
        private const string cntBarrio = "Barrio";
        private const string cntCallePrincipal = "CallePrincipal";
        private const string cntCalleTransversal = "CalleTransversal";
        private const string cntNumero = "NumeroCasa";
        private const string cntReferencia = "Referencia";

        /// <summary>
        /// This is the prefix of every PropiedadObjeto value. It starts as the name of the
        /// PersonaDireccion type, so OnInit's fallback to "Estudiante" applies only when a caller
        /// sets it to null.
        /// </summary>
        private string _ClassNameValidacion = typeof(PersonaDireccion).Name;
        /// <summary>
        /// InitDatosGrid copies this into lblTitulo once, so it must be set before OnInit for the
        /// title to appear in the toolbar.
        /// </summary>
        private string _Titulo = "";

        #endregion

        #region Propiedades

        /// <summary>
        /// Propiedad que indica el ClassName de la clase a la que hace referencia los controles
        /// </summary>
        public string ClassNameValidacion
        {
            get { return this._ClassNameValidacion; }
            set { this._ClassNameValidacion = value; }
        }

        /// <summary>
        /// Propiedad que indica el Titulo del listado
        /// </summary>
        public string Titulo
        {
            get { return this._Titulo; }
            set { this._Titulo = value; }
        }
        private string ex;

        /// <summary>
        /// Holds the client ids of other grids, separated by commas. On the first load OnInit
        /// writes one stopEditing call per id into RowsEditorsCancel, so a value set after OnInit
        /// is not used. For example, "gridA, gridB" yields gridA.getRowEditor().stopEditing(); and
        /// gridB.getRowEditor().stopEditing();
        /// </summary>
        public string GridPanelsIDS
        {
            get
            {
                return ex;
            }
            set
            {
                ex = value;
            }
        }

        #endregion

        #region Metodos privados
        /// <summary>
        /// Metodo que contiene la inicalización de las propiedades de los controles
        /// </summary>
        /// <param name="e">Detalles de ejecución</param>
        private void InitDatosWindows(EventArgs e)
        {
            #region IDs


            // Runs on every request, direct events included. The ids must therefore come out the
            // same each time for the server handlers to address the same client components. They
            // are built from this.ID, which has to be set before OnInit.
            this.pnlContenedor.ID = string.Format("{0}_{1}", this.ID, "pnlContenedor");
            this.pnlContenedor_Primera.ID = string.Format("{0}_{1}", this.ID, "pnlContenedor_Primera");
            this.pnlContenedor_Segunda.ID = string.Format("{0}_{1}", this.ID, "pnlContenedor_Segunda");

            this.txfCallePrincipal.ID = string.Format("{0}_{1}", this.ID, "txfCallePrincipal");
            this.txfBarrio.ID = string.Format("{0}_{1}", this.ID, "txfBarrio");
            this.txfNumero.ID = string.Format("{0}_{1}", this.ID, "txfNumero");
            this.txfCalleTransversal.ID = string.Format("{0}_{1}", this.ID, "txfCalleTransversal");
            // The text area's id ends in "txfDireccion". Every script built from
            // txaReferencia.ClientID refers to that id.
            this.txaReferencia.ID = string.Format("{0}_{1}", this.ID, "txfDireccion");

            this.cbbPais.ID = string.Format("{0}_{1}", this.ID, "cbbPais");
            this.stoPais.ID = string.Format("{0}_{1}", this.ID, "stoPais");
            this.cbbCanton.ID = string.Format("{0}_{1}", this.ID, "cbbCanton");
            this.stoCanton.ID = string.Format("{0}_{1}", this.ID, "stoCanton");

            this.cbbProvincia.ID = string.Format("{0}_{1}", this.ID, "cbbProvincia");
            this.stoProvincia.ID = string.Format("{0}_{1}", this.ID, "stoProvincia");
            this.cbbParroquia.ID = string.Format("{0}_{1}", this.ID, "cbbParroquia");
            this.stoParroquia.ID = string.Format("{0}_{1}", this.ID, "stoParroquia");

            this.cbbTipoDireccion.ID = string.Format("{0}_{1}", this.ID, "cbbTipoDireccion");
            this.stoTipoDireccion.ID = string.Format("{0}_{1}", this.ID, "stoTipoDireccion");
            this.cbbZonaResidencia.ID = string.Format("{0}_{1}", this.ID, "cbbZonaResidencia");
            this.stoZonaResidencia.ID = string.Format("{0}_{1}", this.ID, "stoZonaResidencia");

            this.btnAceptar.ID = string.Format("{0}_{1}", this.ID, "btnAceptar");
            this.btnCancelar.ID = string.Format("{0}_{1}", this.ID, "btnCancelar");
            #endregion

            #region Combobox Tipo de Direccion

            // Records use Id as their record id and read Id and Nombre with no mapping. The type
            // lookup data must therefore carry members with exactly those names.
            JsonReader jsonTipoDireccion = new JsonReader()
            {
                IDProperty = cntId,
                Fields =
                {
                    new RecordField() { Name=cntId },
                    new RecordField() { Name="Nombre" }

                }
            };
            this.stoTipoDireccion.Reader.Add(jsonTipoDireccion);
            // Each store is added to this control's Controls rather than to the window. It renders
            // as part of the control, and its combo reaches it through StoreID.
            this.Controls.Add(this.stoTipoDireccion);

            this.cbbTipoDireccion.FieldLabel = Textos.Tipo;
            this.cbbTipoDireccion.AnchorHorizontal = "100%";
            this.cbbTipoDireccion.EmptyText = Textos.EmptyText;
            this.cbbTipoDireccion.DisplayField = "Nombre";
            this.cbbTipoDireccion.ValueField = cntId;
            // ForceSelection with Mode Local limits the combo to records already loaded in its
            // store. TriggerAction All makes the dropdown list every record instead of filtering
            // by the typed text.
            this.cbbTipoDireccion.ForceSelection = true;
            this.cbbTipoDireccion.TriggerAction = TriggerAction.All;
            this.cbbTipoDireccion.Mode = DataLoadMode.Local;
            this.cbbTipoDireccion.SelectOnFocus = true;
            this.cbbTipoDireccion.TypeAhead = true;
            this.cbbTipoDireccion.StoreID = this.stoTipoDireccion.ID;
            // PropiedadObjeto is emitted as the string "ClassName.Property". With the default class this
            // gives "PersonaDireccion.Tipo". It follows ClassNameValidacion, so that property must
            // be set before OnInit.
            this.cbbTipoDireccion.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntTipoDireccionId), ParameterMode.Value));

            #endregion

            #region Panel Tipo de Direccion

            // The two half-width columns sit in a Column layout and split the row evenly. Only the
            // first holds a field; the second stays empty beside the type combo.
            this.pnlTipoDocumento_Primera.ColumnWidth = 0.50d;
            this.pnlTipoDocumento_Primera.Height = 40;
            this.pnlTipoDocumento_Primera.Layout = "Form";
            this.pnlTipoDocumento_Primera.Border = false;
            // Reuses this grid's own BodyStyle value, so the panels inside the window take the
            // same body style as the grid.
            this.pnlTipoDocumento_Primera.BodyStyle = this.BodyStyle;
            this.pnlTipoDocumento_Primera.Padding = 6;
            this.pnlTipoDocumento_Primera.Items.Add(this.cbbTipoDireccion);

            this.pnlTipoDocumento_Segunda.ColumnWidth = 0.50d;
            this.pnlTipoDocumento_Segunda.Height = 40;
            this.pnlTipoDocumento_Segunda.Layout = "Form";
            this.pnlTipoDocumento_Segunda.Border = false;
            this.pnlTipoDocumento_Segunda.BodyStyle = this.BodyStyle;
            this.pnlTipoDocumento_Segunda.Padding = 6;

            this.pnlTipoDocumento.Layout = "Column";
            this.pnlTipoDocumento.Height = 40;
            this.pnlTipoDocumento.BodyStyle = this.BodyStyle;
            this.pnlTipoDocumento.Border = false;
            this.pnlTipoDocumento.Items.Add(this.pnlTipoDocumento_Primera);
            this.pnlTipoDocumento.Items.Add(this.pnlTipoDocumento_Segunda);
            #endregion

            #region Combobox Pais
            // Like the type reader, the country reader maps Id and Nombre directly, with no
            // Key/Value mapping.
            var jsonTipoDocumento = new JsonReader()
            {
                IDProperty = cntId,
                Fields =
                {
                    new RecordField(cntId),
                    new RecordField("Nombre")

                }
            };
            this.stoPais.Reader.Add(jsonTipoDocumento);
            this.Controls.Add(this.stoPais);

            this.cbbPais.FieldLabel = Textos.Pais;
            this.cbbPais.AnchorHorizontal = "100%";
            this.cbbPais.EmptyText = Textos.EmptyText;
            this.cbbPais.DisplayField = "Nombre";
            this.cbbPais.ValueField = cntId;
            this.cbbPais.ForceSelection = true;
            this.cbbPais.TriggerAction = TriggerAction.All;
            this.cbbPais.Mode = DataLoadMode.Local;
            this.cbbPais.SelectOnFocus = true;
            this.cbbPais.TypeAhead = true;
            this.cbbPais.StoreID = this.stoPais.ID;
            this.cbbPais.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntPaisId), ParameterMode.Value));
            // Selecting a country posts a direct event. It carries the combo's current value under
            // the Id parameter, and Pais_Select_Event reads that value to refill the province
            // store. ShowMask shows a loading mask while the request runs.
            this.cbbPais.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(this.Pais_Select_Event);
            this.cbbPais.DirectEvents.Select.ExtraParams.Add(new Parameter()
            {
                Name = cntId,
                Mode = ParameterMode.Value,
                Value = string.Format("{0}.getValue()", this.cbbPais.ClientID)
            });
            this.cbbPais.DirectEvents.Select.EventMask.ShowMask = true;
            this.cbbPais.DirectEvents.Select.EventMask.RemoveMask = true;
            #endregion

            #region Combobox Canton
            // Maps Key to Id and Value to Nombre. The data loaded into this store must carry Key
            // and Value members, which become the Id and Nombre used by the combo and by
            // setValuesCombos' find('Id', ...).
            JsonReader jsonCanton = new JsonReader()
            {
                IDProperty = cntId,
                Fields =
                {
                    new RecordField() { Name=cntId, Mapping="Key" },
                    new RecordField() { Name="Nombre", Mapping="Value" }

                }
            };
            this.stoCanton.Reader.Add(jsonCanton);
            this.Controls.Add(this.stoCanton);

            this.cbbCanton.FieldLabel = Textos.Cantón;
            this.cbbCanton.AnchorHorizontal = "100%";
            this.cbbCanton.EmptyText = Textos.EmptyText;
            this.cbbCanton.DisplayField = "Nombre";
            this.cbbCanton.ValueField = cntId;
            this.cbbCanton.ForceSelection = true;
            this.cbbCanton.TriggerAction = TriggerAction.All;
            this.cbbCanton.Mode = DataLoadMode.Local;
            this.cbbCanton.SelectOnFocus = true;
            this.cbbCanton.TypeAhead = true;
            this.cbbCanton.StoreID = this.stoCanton.ID;
            this.cbbCanton.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntCantonId), ParameterMode.Value));
            // A canton selection sends its value as Id to Canton_Select_Event, which refills the
            // parish store. Adding the parameter before the handler makes no difference; both are
            // read when the event fires.
            this.cbbCanton.DirectEvents.Select.ExtraParams.Add(new Parameter()
            {
                Name = cntId,
                Mode = ParameterMode.Value,
                Value = string.Format("{0}.getValue()", this.cbbCanton.ClientID)
            });
            this.cbbCanton.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(this.Canton_Select_Event);
            this.cbbCanton.DirectEvents.Select.EventMask.ShowMask = true;
            this.cbbCanton.DirectEvents.Select.EventMask.RemoveMask = true;
            #endregion

            #region Combobox Zona de Redidencia

            // The zone reader has the same Id and Nombre shape as the type and country readers.
            JsonReader jsonZonaRedidencia = new JsonReader()
            {
                IDProperty = cntId,
                Fields =
                {
                    new RecordField() { Name=cntId },
                    new RecordField() { Name="Nombre" }

                }
            };
            this.stoZonaResidencia.Reader.Add(jsonZonaRedidencia);
            this.Controls.Add(this.stoZonaResidencia);

            this.cbbZonaResidencia.FieldLabel = Textos.ZonaResidencia;
            this.cbbZonaResidencia.AnchorHorizontal = "100%";
            this.cbbZonaResidencia.EmptyText = Textos.EmptyText;
            this.cbbZonaResidencia.DisplayField = "Nombre";
            this.cbbZonaResidencia.ValueField = cntId;
            this.cbbZonaResidencia.ForceSelection = true;
            this.cbbZonaResidencia.TriggerAction = TriggerAction.All;
            this.cbbZonaResidencia.Mode = DataLoadMode.Local;
            this.cbbZonaResidencia.SelectOnFocus = true;
            this.cbbZonaResidencia.TypeAhead = true;
            this.cbbZonaResidencia.StoreID = this.stoZonaResidencia.ID;
            // No Select event is wired for the zone combo, so choosing a zone does not reload any
            // other store.
            this.cbbZonaResidencia.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntZonaResidenciaId), ParameterMode.Value));

            #endregion

            #region Combobox Provincia
            // The province reader maps Key and Value the same way the canton reader does.
            JsonReader jsonProvincia = new JsonReader()
            {
                IDProperty = cntId,
                Fields =
                {
                    new RecordField() { Name=cntId, Mapping="Key" },
                    new RecordField() { Name="Nombre", Mapping="Value" }

                }
            };
            this.stoProvincia.Reader.Add(jsonProvincia);
            this.Controls.Add(this.stoProvincia);

            this.cbbProvincia.FieldLabel = Textos.Provincia;
            this.cbbProvincia.AnchorHorizontal = "100%";
            this.cbbProvincia.EmptyText = Textos.EmptyText;
            this.cbbProvincia.DisplayField = "Nombre";
            this.cbbProvincia.ValueField = cntId;
            this.cbbProvincia.ForceSelection = true;
            this.cbbProvincia.TriggerAction = TriggerAction.All;
            this.cbbProvincia.Mode = DataLoadMode.Local;
            this.cbbProvincia.SelectOnFocus = true;
            this.cbbProvincia.TypeAhead = true;
            this.cbbProvincia.StoreID = this.stoProvincia.ID;
            // A province selection posts its value to Provincia_Select_Event, which clears canton
            // and parish and loads cantons for it.
            this.cbbProvincia.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntProvinciaId), ParameterMode.Value));
            this.cbbProvincia.DirectEvents.Select.ExtraParams.Add(new Parameter()
            {
                Name = cntId,
                Mode = ParameterMode.Value,
                Value = string.Format("{0}.getValue()", this.cbbProvincia.ClientID)
            });
            this.cbbProvincia.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(this.Provincia_Select_Event);
            this.cbbProvincia.DirectEvents.Select.EventMask.ShowMask = true;
            this.cbbProvincia.DirectEvents.Select.EventMask.RemoveMask = true;
            #endregion

            #region Combobox Parroquia
            // Parish is the last level of the cascade. Its combo has no Select handler and only
            // reads a store that Canton_Select_Event or Grid_Command_Event fills.
            JsonReader jsonParroquia = new JsonReader()
            {
                IDProperty = cntId,
                Fields =
                {
                    new RecordField() { Name=cntId, Mapping="Key" },
                    new RecordField() { Name="Nombre", Mapping="Value" }

                }
            };
            this.stoParroquia.Reader.Add(jsonParroquia);
            this.Controls.Add(this.stoParroquia);

            this.cbbParroquia.FieldLabel = Textos.Parroquia;
            this.cbbParroquia.AnchorHorizontal = "100%";
            this.cbbParroquia.EmptyText = Textos.EmptyText;
            this.cbbParroquia.DisplayField = "Nombre";
            this.cbbParroquia.ValueField = cntId;
            this.cbbParroquia.ForceSelection = true;
            this.cbbParroquia.TriggerAction = TriggerAction.All;
            this.cbbParroquia.Mode = DataLoadMode.Local;
            this.cbbParroquia.SelectOnFocus = true;
            this.cbbParroquia.TypeAhead = true;
            this.cbbParroquia.StoreID = this.stoParroquia.ID;
            this.cbbParroquia.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntParroquiaId), ParameterMode.Value));
            #endregion
            #region Panel principal
            // The left column stacks the five combos top to bottom in cascade order (country,
            // province, canton, parish), followed by residence zone.
            this.pnlContenedor_Primera.ColumnWidth = 0.50;
            this.pnlContenedor_Primera.Height = new Unit(200);
            this.pnlContenedor_Primera.Layout = "Form";
            this.pnlContenedor_Primera.Border = false;
            this.pnlContenedor_Primera.BodyStyle = this.BodyStyle;
            this.pnlContenedor_Primera.Padding = 6;
            this.pnlContenedor_Primera.Items.Add(this.cbbPais);
            this.pnlContenedor_Primera.Items.Add(this.cbbProvincia);
            this.pnlContenedor_Primera.Items.Add(this.cbbCanton);
            this.pnlContenedor_Primera.Items.Add(this.cbbParroquia);
            this.pnlContenedor_Primera.Items.Add(this.cbbZonaResidencia);


            this.txfBarrio.FieldLabel = Textos.Barrio;
            this.txfBarrio.AnchorHorizontal = "100%";
            // Barrio is the only field here set with AllowBlank false. Left blank, it makes the
            // form invalid, so btnAceptarClick shows an alert and keeps the window open.
            this.txfBarrio.AllowBlank = false;
            this.txfBarrio.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntBarrio), ParameterMode.Value));

            this.txfNumero.FieldLabel = Textos.Nro;
            this.txfNumero.AnchorHorizontal = "100%";
            this.txfNumero.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntNumero), ParameterMode.Value));

            this.txaReferencia.FieldLabel = Textos.Referencia;
            this.txaReferencia.AnchorHorizontal = "100%";
            this.txaReferencia.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntReferencia), ParameterMode.Value));

            this.txfCallePrincipal.FieldLabel = Textos.CallePrincipal;
            this.txfCallePrincipal.AnchorHorizontal = "100%";
            this.txfCallePrincipal.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntCallePrincipal), ParameterMode.Value));

            this.txfCalleTransversal.FieldLabel = Textos.CalleTransversal;
            this.txfCalleTransversal.AnchorHorizontal = "100%";
            this.txfCalleTransversal.CustomConfig.Add(new ConfigItem("PropiedadObjeto", string.Format("{0}.{1}", this.ClassNameValidacion, cntCalleTransversal), ParameterMode.Value));


            this.pnlContenedor_Segunda.ColumnWidth = 0.50;
            this.pnlContenedor_Segunda.Height = new Unit(120);
            this.pnlContenedor_Segunda.Layout = "Form";
            this.pnlContenedor_Segunda.Border = false;
            this.pnlContenedor_Segunda.BodyStyle = this.BodyStyle;
            this.pnlContenedor_Segunda.Padding = 6;
            this.pnlContenedor_Segunda.Items.Add(this.txfBarrio);
            this.pnlContenedor_Segunda.Items.Add(this.txfCallePrincipal);
            this.pnlContenedor_Segunda.Items.Add(this.txfCalleTransversal);
            this.pnlContenedor_Segunda.Items.Add(this.txfNumero);
            this.pnlContenedor_Segunda.Items.Add(this.txaReferencia);

            this.pnlContenedor.Layout = "Column";
            this.pnlContenedor.Height = new Unit(240);
            this.pnlContenedor.BodyStyle = this.BodyStyle;
            this.pnlContenedor.Border = false;
            this.pnlContenedor.Items.Add(this.pnlContenedor_Primera);
            this.pnlContenedor.Items.Add(this.pnlContenedor_Segunda);
            #endregion

            #region Formpanel
            // btnAceptarClick validates this form panel with getForm().isValid(), and
            // NuevaDireccion_Click_Event resets it. It holds the type row above the two-column
            // address block.
            this.frpEdicion.Border = false;
            this.frpEdicion.BodyStyle = "background-color:Transparent;";
            this.frpEdicion.Items.Add(this.pnlTipoDocumento);
            this.frpEdicion.Items.Add(this.pnlContenedor);
            #endregion

            #region Botones
            this.btnAceptar.Text = Recursos.Web.Textos.Aceptar;
            // Both buttons call functions that OnInit's script attaches to this grid's client
            // object. Accepting or cancelling happens only in the browser, with no server request.
            this.btnAceptar.Listeners.Click.Handler = string.Format("{0}.btnAceptarClick();", this.ClientID);

            this.btnCancelar.Text = Recursos.Web.Textos.Cancelar;
            this.btnCancelar.Listeners.Click.Handler = string.Format("{0}.btnCancelarClick();", this.ClientID);
            #endregion

            #region Windows
            // The window starts hidden and modal. The server handlers call Show, and the client
            // Aceptar and Cancelar functions hide it again. Its fixed height of 290 holds the
            // 40-pixel type row and the 240-pixel address block.
            this.winEdicion.Title = Recursos.Web.Titulos.DatosdeUbicacion;
            this.winEdicion.Frame = true;
            this.winEdicion.ButtonAlign = Alignment.Right;
            this.winEdicion.Width = new Unit(600);
            this.winEdicion.ConstrainHeader = true;
            this.winEdicion.Layout = "Fit";
            this.winEdicion.Modal = true;
            this.winEdicion.Hidden = true;
            this.winEdicion.Height = new Unit(290);
            this.winEdicion.Resizable = false;
            this.winEdicion.BodyStyle = this.BodyStyle;
            this.winEdicion.Items.Add(this.frpEdicion);
            this.winEdicion.Buttons.Add(this.btnAceptar);
            this.winEdicion.Buttons.Add(this.btnCancelar);
            this.Controls.Add(this.winEdicion);
            #endregion
        }

        /// <summary>
        /// Metodo que contiene la inicalización de las propiedades de los controles
        /// </summary>
        /// <param name="e">Detalles de ejecución</param>
        private void InitDatosGrid(EventArgs e)
        {
            #region IDs
            // Configures the grid itself: its ids, toolbar, selection model, store reader, command
            // column, direct and client Command events, columns and renderers. Like
            // InitDatosWindows, it runs on every request.
            this.btnNuevoDireccion.ID = string.Format("{0}_{1}", this.ID, "btnNuevoDireccion");
            this.tlbNuevaDireccion.ID = string.Format("{0}_{1}", this.ID, "tlbNuevaDireccion");
            this.stoDirecciones.ID = string.Format("{0}_{1}", this.ID, "stoDirecciones");
            this.selFilasGrillas.ID = string.Format("{0}_{1}", this.ID, "selFilasGrillas");
            this.lblTitulo.ID = string.Format("{0}_{1}", this.ID, "lblTitulo");
            #endregion
            #region Botones

            this.btnNuevoDireccion.Text = Recursos.Web.Textos.Nuevo;
            // On click, the client handler sets RecordSelected to null, so the next Aceptar adds a
            // record instead of updating one. It also stops row editing in the grids listed in
            // GridPanelsIDS. The direct event has NuevaDireccion_Click_Event reset the form and
            // show the window.
            this.btnNuevoDireccion.DirectEvents.Click.Event += new ComponentDirectEvent.DirectEventHandler(NuevaDireccion_Click_Event);
            this.btnNuevoDireccion.Listeners.Click.Handler = string.Format(@"
{0}.RecordSelected = null; {0}.RowsEditorsCancel();", this.ClientID);
            this.btnNuevoDireccion.DirectEvents.Click.EventMask.ShowMask = true;
            this.btnNuevoDireccion.DirectEvents.Click.EventMask.RemoveMask = true;
            this.btnNuevoDireccion.Icon = Icon.Add;
            #endregion

            #region Label
            this.lblTitulo.Text = this.Titulo;
            #endregion

            #region Toolbar
            // ToolbarFill pushes the New button to the right end of the toolbar, with the title
            // label on the left.
            this.tlbNuevaDireccion.Items.Add(this.lblTitulo);
            this.tlbNuevaDireccion.Items.Add(new ToolbarFill());
            this.tlbNuevaDireccion.Items.Add(this.btnNuevoDireccion);
            this.TopBar.Add(this.tlbNuevaDireccion);
            this.Flex = 1;
            #endregion
            // Single selection only affects row highlighting. The record being edited or deleted
            // is held in RecordSelected, which ListenerCommand sets from the row whose command was
            // clicked.
            this.selFilasGrillas.SingleSelect = true;
            this.SelectionModel.Add(this.selFilasGrillas);
            #region Reader
            // Address rows use these field names. Ids are typed Int and names String. The bound
            // PersonaDireccions items and the objects built in btnAceptarClick must use the same
            // names, and Id has a default value of 0.
            JsonReader jsonStoreDireccion = new JsonReader()
            {
                Fields=
                {
                    new RecordField() { Name=cntId, Type=RecordFieldType.Int, DefaultValue="0" },
                    new RecordField() { Name=cntTipoDireccionId, Type=RecordFieldType.Int },
                    new RecordField() { Name=cntZonaResidenciaId, Type=RecordFieldType.Int },
                    new RecordField() { Name=cntPaisId, Type=RecordFieldType.Int},
                    new RecordField() { Name=cntPaisNombre, Type=RecordFieldType.String },
                    new RecordField() { Name=cntProvinciaId, Type=RecordFieldType.Int},
                    new RecordField() { Name=cntProvinciaNombre, Type=RecordFieldType.String},
                    new RecordField() { Name=cntParroquiaId, Type=RecordFieldType.Int},
                    new RecordField() { Name=cntParroquiaNombre,Type=RecordFieldType.String},
                    new RecordField() { Name=cntCantonId, Type=RecordFieldType.Int},
                    new RecordField() { Name=cntCantonNombre, Type=RecordFieldType.String},
                    new RecordField() { Name=cntCallePrincipal, Type=RecordFieldType.String},
                    new RecordField() { Name=cntCalleTransversal, Type=RecordFieldType.String},
                    new RecordField() { Name=cntBarrio, Type=RecordFieldType.String},
                    new RecordField() { Name=cntNumero, Type=RecordFieldType.String},
                    new RecordField() { Name=cntReferencia, Type=RecordFieldType.String}

                },
                IDProperty = cntId
            };

            // With SkipIdForNewRecords false, the store does not skip the Id field for records
            // added on the client.
            this.stoDirecciones.SkipIdForNewRecords = false;
            this.stoDirecciones.Reader.Add(jsonStoreDireccion);
            this.Controls.Add(this.stoDirecciones);
            #endregion
            #region CommandColumn

            #region Activos
            // A single 35-pixel command column whose cog button opens a menu with Editar and
            // Eliminar. Each item's CommandName is the name of the matching Acciones enum member,
            // and ListenerCommand compares against that name.
            var col1 = new CommandColumn { Width = 35 };
           var cmdClasificar = new GridCommand { Icon=Icon.Cog, ToolTip={ Text= Textos.Opciones } };

                cmdClasificar.Menu.Items.Add(new MenuCommand() {  Icon = Icon.Pencil, Text = Recursos.Web.Textos.Editar, CommandName = Enum.GetName(typeof(Framework.Web.UI.Formularios.Acciones), Framework.Web.UI.Formularios.Acciones.Editar) });
                cmdClasificar.Menu.Items.Add(new MenuCommand() { Icon = Icon.Delete, Text = Recursos.Web.Textos.Eliminar, CommandName = Enum.GetName(typeof(Framework.Web.UI.Formularios.Acciones), Framework.Web.UI.Formularios.Acciones.Eliminar) });


            
            col1.Commands.Add(cmdClasificar);

            // The grid's Command direct event runs Grid_Command_Event. The parameters added below
            // send every field of the clicked row, each read in the browser with record.get(name),
            // so the server can refill the window without loading the address again.
            this.DirectEvents.Command.Event += new ComponentDirectEvent.DirectEventHandler(Grid_Command_Event);
            this.DirectEvents.Command.EventMask.ShowMask = true;
            this.DirectEvents.Command.EventMask.RemoveMask = true;
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = "command",
                Value = "command",
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntId),
                Value = string.Format("record.get('{0}')", cntId),
                Mode = ParameterMode.Value
            });

            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntTipoDireccionId),
                Value = string.Format("record.get('{0}')", cntTipoDireccionId),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntZonaResidenciaId),
                Value = string.Format("record.get('{0}')", cntZonaResidenciaId),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntPaisId),
                Value = string.Format("record.get('{0}')", cntPaisId),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntProvinciaId),
                Value = string.Format("record.get('{0}')", cntProvinciaId),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntParroquiaId),
                Value = string.Format("record.get('{0}')", cntParroquiaId),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntCantonId),
                Value = string.Format("record.get('{0}')", cntCantonId),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntCallePrincipal),
                Value = string.Format("record.get('{0}')", cntCallePrincipal),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntCalleTransversal),
                Value = string.Format("record.get('{0}')", cntCalleTransversal),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntBarrio),
                Value = string.Format("record.get('{0}')", cntBarrio),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntNumero),
                Value = string.Format("record.get('{0}')", cntNumero),
                Mode = ParameterMode.Value
            });
            this.DirectEvents.Command.ExtraParams.Add(new Parameter()
            {
                Name = string.Format("{0}", cntReferencia),
                Value = string.Format("record.get('{0}')", cntReferencia),
                Mode = ParameterMode.Value
            });

            // On every command, the client listener calls ListenerCommand with the command name
            // and the row record, and returns its result to Ext. Editar returns true. Any other
            // command asks for confirmation and returns false.
            this.Listeners.Command.Handler = string.Format("return {0}.ListenerCommand(command,record,rowIndex,colIndex);", this.ClientID);
            #endregion

            #endregion

            this.ColumnModel.Columns.Add(col1);

            // Matches colPais's ColumnID. The column headed Localidad takes up whatever width the
            // fixed-width columns leave.
            this.AutoExpandColumn = cntPaisId;
            // This hidden column keeps Id in the column model. Sortable is off here, as on every
            // column in this grid.
            this.ColumnModel.Columns.Add(new Ext.Net.Column()
            {
                DataIndex = cntId,
                Hidden = true,
                Sortable = false
            });
            // The value in this column is the numeric type id. Its renderer swaps it for the name
            // found in stoTipoDireccion.
            Ext.Net.Column colTipoDireccion = new Ext.Net.Column()
            {
                DataIndex = cntTipoDireccionId,
                Sortable = false,
                Header = Textos.Tipo,
                Width = new Unit(100),
                Resizable = false

            };
         
            // Bound to PaisId, but its Localidad renderer ignores the value and writes Barrio,
            // CallePrincipal, CalleTransversal and NumeroCasa from the record.
            Ext.Net.Column colPais = new Ext.Net.Column()
            {
                ColumnID = cntPaisId,
                DataIndex = cntPaisId,
                Sortable = false,
                Header = Textos.Localidad,
                Resizable = true,
                Align=Alignment.Left

            };
            // Bound to Barrio, but its Ubicacion renderer writes the country, province, canton and
            // parish names stored in the record.
            Ext.Net.Column colDireccion = new Ext.Net.Column()
            {
                DataIndex = cntBarrio,
                Sortable = false,
                Header = Textos.Ubicacion,
                Width = new Unit(200),
                Resizable = true,
                Align = Alignment.Left

            };
            Ext.Net.Column colZonaResidencia = new Ext.Net.Column()
            {
                DataIndex = cntZonaResidenciaId,
                Sortable = false,
                Header = Textos.ZonaResidencia,
                Width = new Unit(200),
                Resizable = true,
               

            };
            Ext.Net.Column colReferencia = new Ext.Net.Column()
            {
                DataIndex = cntReferencia,
                Sortable = false,
                Header = Textos.Referencia,
                Width = new Unit(200),
                Resizable = true,
               
            };
          
            // Each renderer calls a function on this grid's client Renders object. That object
            // exists only after OnInit's first-load script has run.
            colTipoDireccion.Renderer.Handler = string.Format("return {0}.Renders.TipoDireccion(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            colPais.Renderer.Handler = string.Format("return {0}.Renders.Localidad(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            colDireccion.Renderer.Handler = string.Format("return {0}.Renders.Ubicacion(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            colZonaResidencia.Renderer.Handler = string.Format("return {0}.Renders.ZonaResidencia(value,metadata,record,rowIndex,colIndex,store);", this.ClientID);
            // Referencia is HTML-encoded before display, so markup typed into the reference text
            // shows as plain text.
            colReferencia.Renderer.Handler = "return Ext.util.Format.htmlEncode(value);";

            // The columns appear in this order: command, hidden Id, type, Ubicacion, Localidad,
            // zone, reference.
            this.ColumnModel.Columns.Add(colTipoDireccion);
            this.ColumnModel.Columns.Add(colDireccion);
            this.ColumnModel.Columns.Add(colPais);
            this.ColumnModel.Columns.Add(colZonaResidencia);
            this.ColumnModel.Columns.Add(colReferencia);
            this.StoreID = this.stoDirecciones.ID;
        }


        /// <summary>
        /// Sets the fallback class name first, because InitDatosWindows formats every
        /// PropiedadObjeto from it. Then base.OnInit runs, followed by the grid and the window
        /// setup. The script below reads ClientIDs from both, so it has to come after them. ID,
        /// Titulo and GridPanelsIDS are read here as well.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (ClassNameValidacion == null)
            {
                ClassNameValidacion = "Estudiante";
            }
            base.OnInit(e);

            this.InitDatosGrid(e);
            this.InitDatosWindows(e);
            // Runs only on the initial page request. Direct events return to a page where these
            // client functions, and the lookup stores loaded here, already exist in the browser,
            // so this script is not sent again.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
            
      
                this.cargaStoreDefecto();


            
                StringBuilder JS = new StringBuilder();
                // RecordSelected is the grid row being edited. Null means the next Aceptar adds a
                // new record.
                JS.Append(string.Format(@"
{0}.RecordSelected = null;", this.ClientID));
                JS.Append(string.Format(@"
{0}.ListenerCommand = function(cmd, record, Index){{", this.ClientID));
                JS.Append(string.Format(@"
     {0}.RecordSelected = record;", this.ClientID));
                JS.Append(string.Format(@"
     if (cmd == '{0}') {{", Enum.GetName(typeof(Framework.Web.UI.Formularios.Acciones), Framework.Web.UI.Formularios.Acciones.Editar)));
                JS.Append(string.Format(@"
         return true; "));
                JS.Append(string.Format(@"
     }}else{{"));
                JS.Append(string.Format(@"
         Sy.confirmarAceptarCancelarAlerta(Sy.Recursos.Mensajes.EstaSeguroEliminar, {0}.EjecutaEliminacion);", this.ClientID));
                JS.Append(string.Format(@"
         return false; "));
                JS.Append(string.Format(@"
     }}"));
                JS.Append(string.Format(@"
}};"));

                // Callback for the confirmation dialog. Only 'ok' removes RecordSelected from the
                // grid store and clears it. Any other button leaves both the store and
                // RecordSelected unchanged.
                JS.Append(string.Format(@"
{0}.EjecutaEliminacion = function(btn){{", this.ClientID));
                JS.Append(string.Format(@"
   if (btn == 'ok') {{"));
                JS.Append(string.Format(@"
       {0}.getStore().remove({0}.RecordSelected); ", this.ClientID));
                JS.Append(string.Format(@"
       {0}.RecordSelected = null;", this.ClientID));
                JS.Append(string.Format(@"
   }}"));
                JS.Append(string.Format(@"
}};"));


                JS.Append(string.Format(@"
{0}.btnAceptarClick = function(cmd, record, Index){{", this.ClientID));
                JS.Append(string.Format(@"
     if ({0}.getForm().isValid() == false){{", this.frpEdicion.ClientID));
                JS.Append(string.Format(@"
             Sy.showMsgAlerta(Sy.Recursos.Mensajes.DatosIncompletos);"));
                JS.Append(string.Format(@"
             return;"));
                JS.Append(string.Format(@"
     }}"));
                // RecordSelected is null after a New click or a delete, so a new record is added.
                // After Editar it holds the row, so each field is set on that record in place.
                JS.Append(string.Format(@"
     if ({0}.RecordSelected == null){{", this.ClientID));
                JS.Append(string.Format(@"
         {0}.addRecord({{", this.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntTipoDireccionId, cbbTipoDireccion.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntZonaResidenciaId, cbbZonaResidencia.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntPaisId, this.cbbPais.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getRawValue(),", cntPaisNombre, this.cbbPais.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntProvinciaId, this.cbbProvincia.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getRawValue(),", cntProvinciaNombre, this.cbbProvincia.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntParroquiaId, this.cbbParroquia.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getRawValue(),", cntParroquiaNombre, this.cbbParroquia.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntCantonId, this.cbbCanton.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getRawValue(),", cntCantonNombre, this.cbbCanton.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntCallePrincipal, this.txfCallePrincipal.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntCalleTransversal, this.txfCalleTransversal.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntBarrio, this.txfBarrio.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue(),", cntNumero, this.txfNumero.ClientID));
                JS.Append(string.Format(@"
         {0}:{1}.getValue()", cntReferencia, this.txaReferencia.ClientID));
                JS.Append(string.Format(@"
         }}); "));
                JS.Append(string.Format(@"
     }}else{{"));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntTipoDireccionId, cbbTipoDireccion.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntZonaResidenciaId, cbbZonaResidencia.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntPaisId, this.cbbPais.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getRawValue());", this.ClientID, cntPaisNombre, this.cbbPais.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntProvinciaId, this.cbbProvincia.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getRawValue());", this.ClientID, cntProvinciaNombre, this.cbbProvincia.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntParroquiaId, this.cbbParroquia.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getRawValue());", this.ClientID, cntParroquiaNombre, this.cbbParroquia.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntCantonId, this.cbbCanton.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getRawValue());", this.ClientID, cntCantonNombre, this.cbbCanton.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntCallePrincipal, this.txfCallePrincipal.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntCalleTransversal, this.txfCalleTransversal.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntBarrio, this.txfBarrio.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntNumero, this.txfNumero.ClientID));
                JS.Append(string.Format(@"
         {0}.RecordSelected.set('{1}', {2}.getValue());", this.ClientID, cntReferencia, this.txaReferencia.ClientID));
                JS.Append(string.Format(@"
     }}"));
                // The window closes after either branch; it stays open only when validation fails
                // above.
                JS.Append(string.Format(@"
     {0}.hide(); ", this.winEdicion.ClientID));
                JS.Append(string.Format(@"
}};"));


                // Cancelling only hides the window. RecordSelected keeps whatever row it held,
                // until a New click or a command replaces it.
                JS.Append(string.Format(@"
{0}.btnCancelarClick = function(){{", this.ClientID));
                JS.Append(string.Format(@"
       {0}.hide(); ", this.winEdicion.ClientID));
                JS.Append(string.Format(@"
}};"));

                // Valores is filled by the script that Grid_Command_Event sends. It holds the ids
                // the combos should show for the row being edited.
                JS.Append(string.Format(@"
{0}.Valores = null;", this.ClientID));

                // An Ext.TaskMgr task object. Its run function sets a combo only when that combo's
                // store already holds a record with the wanted Id, because find returns -1
                // otherwise. It then stops itself, so each start runs it once. For example, if
                // Valores.PaisId is 5 and stoPais contains Id 5, cbbPais is set to 5. With
                // ProvinciaId 0 and no province Id 0, the province combo stays empty.
                JS.Append(string.Format(@"
{0}.setValuesCombos = {{", this.ClientID));

                JS.Append(string.Format(@"
    run: function(){{"));


                JS.Append(string.Format(@"
         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ",
          stoTipoDireccion.ClientID, cntTipoDireccionId, this.cbbTipoDireccion.ClientID, this.ClientID));
                JS.Append(string.Format(@"
         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ",
          stoZonaResidencia.ClientID, cntZonaResidenciaId, this.cbbZonaResidencia.ClientID, this.ClientID));
                JS.Append(string.Format(@"
         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ",
          stoPais.ClientID, cntPaisId, this.cbbPais.ClientID, this.ClientID));
                JS.Append(string.Format(@"
         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ",
          this.stoProvincia.ClientID, cntProvinciaId, this.cbbProvincia.ClientID, this.ClientID));
                JS.Append(string.Format(@"
         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ",
         this.stoCanton.ClientID, cntCantonId, this.cbbCanton.ClientID, this.ClientID));
                JS.Append(string.Format(@"
         if ({0}.find('Id', {3}.Valores.{1})!=-1) {2}.setValue({3}.Valores.{1}); ",
         this.stoParroquia.ClientID, cntParroquiaId, this.cbbParroquia.ClientID, this.ClientID));
                JS.Append(string.Format(@"
         Ext.TaskMgr.stop({0}.setValuesCombos); ", this.ClientID));

                JS.Append(string.Format(@"
    }},"));
                // The interval is in milliseconds, so 3000 means three seconds between runs.
                // Because run stops the task, it does not repeat.
                JS.Append(string.Format(@"
    interval: 3000 //setea valores a los combobox después de 3 segundos"));
                JS.Append(string.Format(@"
}};"));


                // Holds the column renderer functions that InitDatosGrid's Renderer handlers call
                // through this grid's client object.
                JS.Append(string.Format(@"
{0}.Renders = new Object();", this.ClientID));



                JS.Append(string.Format(@"
{0}.Renders.Ubicacion = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));

                JS.Append(string.Format(@"
 return String.format({0}, Ext.util.Format.htmlEncode(record.data.{1}), Ext.util.Format.htmlEncode(record.data.{2}), Ext.util.Format.htmlEncode(record.data.{3}), Ext.util.Format.htmlEncode(record.data.{4}));",
 Ext.Net.JSON.Serialize(string.Format(@"<div align='left' style='font-family:Arial, Helvetica, sans-serif; font-size: 12px; color: #131313;' ><span><strong>{0}</strong>: {{0}}</span><br /><span><strong>{1}</strong>: {{1}}</span><br /><span><strong>{2}</strong>: {{2}}</span><br /><span><strong>{3}</strong>:{{3}}</span></div>", Textos.Pais, Textos.Provincia, Textos.Canton, Textos.Parroquia)),
 cntPaisNombre, cntProvinciaNombre, cntCantonNombre, cntParroquiaNombre));



                JS.Append(string.Format(@"
 }};"));


                JS.Append(string.Format(@"
{0}.Renders.Localidad = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));

                JS.Append(string.Format(@"
 return String.format({0}, Ext.util.Format.htmlEncode(record.data.{1}), Ext.util.Format.htmlEncode(record.data.{2}), Ext.util.Format.htmlEncode(record.data.{3}), Ext.util.Format.htmlEncode(record.data.{4}));",
 Ext.Net.JSON.Serialize(string.Format(@"<div align='left' style='font-family:Arial, Helvetica, sans-serif; font-size: 12px; color: #131313;'><span><strong>{0}</strong>: {{0}}</span><br /><span><strong>{1}</strong>: {{1}}</span><br /><span><strong>{2}</strong>: {{2}}</span><br /><span><strong>{3}</strong>: {{3}}</span></div>", Textos.Barrio, Textos.CallePrincipal, Textos.CalleSecundaria, Textos.Nro)),
 cntBarrio, cntCallePrincipal, cntCalleTransversal, cntNumero));



                JS.Append(string.Format(@"
 }};"));

                JS.Append(string.Format(@"
{0}.Renders.TipoDireccion = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                JS.Append(string.Format(@"
 var item_find = Syllabus.Js.FindItemStore({0},'Id',value); ", this.stoTipoDireccion.ClientID));
                JS.Append(string.Format(@"
 if (item_find) return item_find.get('Nombre');", this.stoTipoDireccion.ClientID));
                JS.Append(string.Format(@"
 return '';", this.stoTipoDireccion.ClientID));
                JS.Append(string.Format(@"
 }};"));

                JS.Append(string.Format(@"
{0}.Renders.ZonaResidencia = function(value,metadata,record,rowIndex,colIndex,store){{", this.ClientID));
                JS.Append(string.Format(@"
 var item_find = Syllabus.Js.FindItemStore({0},'Id',value); ", this.stoZonaResidencia.ClientID));
                JS.Append(string.Format(@"
 if (item_find) return item_find.get('Nombre');", this.stoZonaResidencia.ClientID));
                JS.Append(string.Format(@"
 return '';", this.stoZonaResidencia.ClientID));
                JS.Append(string.Format(@"
 }};"));

                // Other code can call grid.isValid(). With no address rows it returns false and
                // leaves the message in ErrorValidacion; otherwise it returns true.
                JS.Append(string.Format(@"
{0}.ErrorValidacion = '';", this.ClientID));
                JS.Append(string.Format(@"
{0}.isValid = function(){{", this.ClientID));
                JS.Append(string.Format(@"
     if ({0}.getStore().getCount()==0){{", this.ClientID));
                JS.Append(string.Format(@"
         {0}.ErrorValidacion = Sy.Recursos.Mensajes.Nohaingresadounadireccion;", this.ClientID));
                JS.Append(string.Format(@"
         return false;"));
                JS.Append(string.Format(@"
     }}"));
                JS.Append(string.Format(@"
     return true;"));
                JS.Append(string.Format(@"
}}; 
"));

                // Stops row editing in each grid listed in GridPanelsIDS, then returns true. Both
                // the New button and the edit response call it.
                JS.Append(string.Format(@"
{0}.RowsEditorsCancel = function(){{", this.ClientID));

                // A null GridPanelsIDS gives an empty array, so the function contains only its
                // return. Entries are trimmed, so spaces after the commas are allowed.
                string[] gridIDS = GridPanelsIDS == null ? new string[0] : GridPanelsIDS.Split(',');

                foreach (string gridid in gridIDS)
                {
                    JS.Append(string.Format(@"
  {0}.getRowEditor().stopEditing();", gridid.Trim()));
                }

                JS.Append(string.Format(@"
     return true;"));
                JS.Append(string.Format(@"
}}; 
"));

                // Registers the assembled script once on the initial page load. Every function in
                // it hangs off this grid's client object.
                this.AddScript(JS.ToString());

            }

        }

       
        #endregion

        #region Metodos publicos

        /// <summary>
        /// Binds the given addresses to the grid store. Their members must match the reader's field
        /// names (Id, Tipo, PaisId, PaisNombre and the rest) for the columns and renderers to find
        /// them.
        /// </summary>
        public void SetValue(PersonaDireccions direcciones)
        {
            this.stoDirecciones.DataSource = direcciones;
            this.stoDirecciones.DataBind();
        }
        /// <summary>
        /// Loads the three lookups that do not depend on another choice: country, address type and
        /// residence zone. Province, canton and parish depend on the level above, so the Select
        /// handlers and Grid_Command_Event load them.
        /// </summary>
        private void cargaStoreDefecto()
        {
            this.stoPais.DataSource = PaisLookup.GetNameValueList();
            this.stoPais.DataBind();
            this.stoTipoDireccion.DataSource = Nucleo.BL.DireccionTipoLookup.GetNameValueList();
            this.stoTipoDireccion.DataBind();

            this.stoZonaResidencia.DataSource = ZonaLookup.GetNameValueList();
            this.stoZonaResidencia.DataBind();


        }

        #endregion

        #region Eventos DirectEvents
        /// <summary>
        /// Clears all three lower levels, both store records and combo values, before loading
        /// provinces. Otherwise a previous country's province, canton or parish could stay
        /// selectable. Convert.ToInt32 throws on an empty or non-numeric Id, and the catch below
        /// handles it.
        /// </summary>
        private void Pais_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                int paisId = Convert.ToInt32(e.ExtraParams[cntId]);
                this.stoProvincia.RemoveAll();
                this.cbbProvincia.Reset();
                this.stoCanton.RemoveAll();
                this.cbbCanton.Reset();
                this.stoParroquia.RemoveAll();
                this.cbbParroquia.Reset();
                pnlInformacionPersonal.CargaProvincia(this.stoProvincia, paisId);
            }
            catch (Exception ex)
            {
                // Any failure goes to CatchExceptionDirect instead of leaving the direct event.
                Nortebex.Syllabus.Framework.Web.UI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }
        /// <summary>
        /// Clears canton and parish before loading the cantons of the chosen province. Country
        /// stays as it is.
        /// </summary>
        private void Provincia_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                int provinciaId = Convert.ToInt32(e.ExtraParams[cntId]);
                this.stoCanton.RemoveAll();
                this.cbbCanton.Reset();
                this.stoParroquia.RemoveAll();
                this.cbbParroquia.Reset();
                pnlInformacionPersonal.CargaCantones(this.stoCanton, provinciaId);
            }
            catch (Exception ex)
            {
                Nortebex.Syllabus.Framework.Web.UI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }
        /// <summary>
        /// Only the parish level depends on the canton, so only it is cleared before the parishes
        /// are loaded.
        /// </summary>
        private void Canton_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                int cantonId = Convert.ToInt32(e.ExtraParams[cntId]);
                this.stoParroquia.RemoveAll();
                this.cbbParroquia.Reset();
                pnlInformacionPersonal.CargaParroquias(this.stoParroquia, cantonId);
            }
            catch (Exception ex)
            {
                Nortebex.Syllabus.Framework.Web.UI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }



        /// <summary>
        /// Reloads the independent lookups and empties the three dependent stores, since no country
        /// is chosen yet. It then resets every field in the form and shows the window.
        /// </summary>
        private void NuevaDireccion_Click_Event(object sender, DirectEventArgs e)
        {
            try
            {

                this.cargaStoreDefecto();
                this.stoProvincia.RemoveAll();
                this.stoParroquia.RemoveAll();
                this.stoCanton.RemoveAll();
                this.frpEdicion.Reset();
                this.winEdicion.Show();


            }
            catch (Exception ex)
            {
                Nortebex.Syllabus.Framework.Web.UI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }
        /// <summary>
        /// int.TryParse leaves 0 for a missing or non-numeric id. A 0 id skips loading the store
        /// below it, and setValuesCombos then finds no match for it.
        /// </summary>
        private void Grid_Command_Event(object sender, DirectEventArgs e)
        {
            try
            {

                int TipoDireccionId;
                int.TryParse(e.ExtraParams[cntTipoDireccionId].ToString(), out TipoDireccionId);
                int ZonaResidenciaId;
                int.TryParse(e.ExtraParams[cntZonaResidenciaId], out ZonaResidenciaId);
                int PaisId;
                int.TryParse(e.ExtraParams[cntPaisId].ToString(), out PaisId);
                int ProvinciaId;
                int.TryParse(e.ExtraParams[cntProvinciaId], out ProvinciaId);
                int CantonId;
                int.TryParse(e.ExtraParams[cntCantonId].ToString(), out CantonId);
                int ParroquiaId;
                int.TryParse(e.ExtraParams[cntParroquiaId].ToString(), out ParroquiaId);
                // Resets the combos and reloads the independent lookups. It then empties the
                // dependent stores, so no options from a previous edit remain before this row's
                // own levels load.
                this.cbbTipoDireccion.Reset();
                this.cbbZonaResidencia.Reset();
                this.cbbPais.Reset();
                this.cargaStoreDefecto();
                this.cbbPais.Reset();
                this.cbbProvincia.Reset();
                this.cbbCanton.Reset();
                this.cbbParroquia.Reset();
                this.stoProvincia.RemoveAll();
                this.stoCanton.RemoveAll();
                this.stoParroquia.RemoveAll();
                // Text fields need no store, so their values go in directly. Only the combos wait
                // for the client task.
                this.txfCallePrincipal.SetValue(e.ExtraParams[cntCallePrincipal].ToString());
                this.txfCalleTransversal.SetValue(e.ExtraParams[cntCalleTransversal].ToString());
                this.txfBarrio.SetValue(e.ExtraParams[cntBarrio].ToString());
                this.txfNumero.SetValue(e.ExtraParams[cntNumero].ToString());
                this.txaReferencia.SetValue(e.ExtraParams[cntReferencia].ToString());
                // Loads only the levels this row has. For example, a row with PaisId 5,
                // ProvinciaId 0 and CantonId 0 loads provinces for country 5 and leaves the canton
                // and parish stores empty.
                if (PaisId > 0)
                {
                    pnlInformacionPersonal.CargaProvincia(this.stoProvincia, PaisId);
                }
                if (ProvinciaId > 0)
                {
                    pnlInformacionPersonal.CargaCantones(this.stoCanton, ProvinciaId);
                }
                if (CantonId > 0)
                {
                    pnlInformacionPersonal.CargaParroquias(this.stoParroquia, CantonId);
                }

                this.winEdicion.Show();

                // Builds the Valores assignment from the parsed ids. Ids 2, 1, 5, 4, 3 and 6 give
                // "Valores =
                // {Tipo:2,ZonaResidenciaId:1,PaisId:5,ProvinciaId:4,CantonId:3,ParroquiaId:6};" on
                // this grid's client object.
                StringBuilder JS = new StringBuilder();
                JS.Append(string.Format(@"{0}.Valores = {{", this.ClientID));
                JS.Append(string.Format("{0}:{1},", cntTipoDireccionId, Ext.Net.JSON.Serialize(TipoDireccionId)));
                JS.Append(string.Format("{0}:{1},", cntZonaResidenciaId, Ext.Net.JSON.Serialize(ZonaResidenciaId)));
                JS.Append(string.Format("{0}:{1},", cntPaisId, Ext.Net.JSON.Serialize(PaisId)));
                JS.Append(string.Format("{0}:{1},", cntProvinciaId, Ext.Net.JSON.Serialize(ProvinciaId)));
                JS.Append(string.Format("{0}:{1},", cntCantonId, Ext.Net.JSON.Serialize(CantonId)));
                JS.Append(string.Format("{0}:{1}", cntParroquiaId, Ext.Net.JSON.Serialize(ParroquiaId)));

                JS.Append("}; ");


                // The Valores script is added before the script that starts the task. The task's
                // run function reads Valores, so that order has to hold.
                ResourceManager.AddInstanceScript(JS.ToString());

                // Starts the one-shot combo task and stops row editing in the grids listed in
                // GridPanelsIDS.
                ResourceManager.AddInstanceScript(string.Format("Ext.TaskMgr.start({0}.setValuesCombos);  {0}.RowsEditorsCancel();", this.ClientID));
            }
            catch (Exception ex)
            {
                Nortebex.Syllabus.Framework.Web.UI.ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }
        #endregion
    }
}
