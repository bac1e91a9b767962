/*
 * Builds a server-side Ext.Net form panel of socio-economic questions, laid out as three rows
 * added to the panel's Items in order: housing financing and housing type, vehicle and credit card
 * yes/no radio groups, and household size and monthly income combo boxes. OnInit calls
 * InitFinanciamientoVivienda, which builds all three rows, and then binds the two combo stores
 * only on full (non-Ajax) requests. Every child ID is prefixed with this control's ID, and every
 * child copies this panel's BodyStyle. Each combo finds its store by StoreID, so the store's ID
 * must be set first.
 */
using System;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web;
using Nortebex.Syllabus.Framework.Web.UI;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// When the control is dragged from the designer toolbox, the registered tag prefix replaces
    /// {0}, giving markup such as &lt;cc1:pnlInformacionSocioEconomica runat=server&gt;.
    /// </summary>
    [global::System.Web.UI.ToolboxData("<{0}:pnlInformacionSocioEconomica runat=server></{0}:pnlInformacionSocioEconomica>")]
    public class pnlInformacionSocioEconomica : SyPanel
    {
        #region FinanciamientoVivienda

        /// <summary>
        /// Outer row for housing: a Column-layout panel that holds the two housing fieldsets side
        /// by side.
        /// </summary>
        private Ext.Net.Panel pnlFinaciamientoVivienda = new Panel();

        private Ext.Net.Panel pnlSeparador = new Panel();

        /// <summary>
        /// Inner borderless Form-layout panels, each inside one fieldset, so that the fieldset's
        /// content gets a padding of 10.
        /// </summary>
        private Ext.Net.Panel pnlFinaciamientoViviendaPrimeraCol = new Panel();

        private Ext.Net.Panel pnlFinaciamientoViviendaSegundaCol = new Panel();

        private Ext.Net.FieldSet fdsFinanciamientoEstudiosActuales = new FieldSet();

        private Ext.Net.FieldSet fdsTipoVivienda = new FieldSet();

        private Ext.Net.Radio radPropia = new Radio();

        private Ext.Net.Radio radAlquilada = new Radio();

        private Ext.Net.Radio radPrestada = new Radio();

        /// <summary>
        /// Groups the three housing radios and is placed in the second column's inner panel.
        /// </summary>
        private Ext.Net.RadioGroup rdgVivienda = new RadioGroup();

        /// <summary>
        /// Creates the control tree for all three rows, not only for housing. It names the
        /// children, sets labels and sizes, and nests them in this order: radios and combos go into
        /// inner panels, inner panels into fieldsets, fieldsets into row panels, and rows into this
        /// panel. It must run once per request, early in the page lifecycle, which is why OnInit
        /// calls it. Calling it again would call Items.Add a second time with the same instances.
        /// </summary>
        private void InitFinanciamientoVivienda(EventArgs e)
        {
            // IDs follow "{ownID}_{name}", so an ID of "pnlSocio" gives
            // "pnlSocio_pnlFinaciamientoVivienda". If ID is null, string.Format writes it as empty
            // and gives "_pnlFinaciamientoVivienda", so instances need distinct IDs to get
            // distinct child IDs.
            this.pnlFinaciamientoVivienda.ID = string.Format("{0}_{1}", this.ID, "pnlFinaciamientoVivienda");
            this.pnlFinaciamientoViviendaPrimeraCol.ID = string.Format("{0}_{1}", this.ID, "pnlFinaciamientoViviendaPrimeraCol");
            this.pnlFinaciamientoViviendaSegundaCol.ID = string.Format("{0}_{1}", this.ID, "pnlFinaciamientoViviendaSegundaCol");

            this.radPropia.ID = string.Format("{0}_{1}", this.ID, "radPropia");
            this.radAlquilada.ID = string.Format("{0}_{1}", this.ID, "radAlquilada");
            this.radPrestada.ID = string.Format("{0}_{1}", this.ID, "radPrestada");

            // BoxLabel shows text beside each radio, and HideLabel drops the form-layout field
            // label so that only the box label appears.
            this.radPropia.BoxLabel = Recursos.Web.Textos.Propia;
            this.radPropia.HideLabel = true;
            this.radAlquilada.BoxLabel = Recursos.Web.Textos.Alquilada;
            this.radAlquilada.HideLabel = true;
            this.radPrestada.BoxLabel = Recursos.Web.Textos.Prestada;
            this.radPrestada.HideLabel = true;
            // The Add order is the order in which the options render: Propia, Alquilada, Prestada.
            this.rdgVivienda.Items.Add(this.radPropia);
            this.rdgVivienda.Items.Add(this.radAlquilada);
            this.rdgVivienda.Items.Add(this.radPrestada);

            this.pnlFinaciamientoViviendaPrimeraCol.Layout = "Form";
            this.pnlFinaciamientoViviendaPrimeraCol.Height = 110;
            // Border false hides this panel's frame, so only the border of the surrounding
            // fieldset shows.
            this.pnlFinaciamientoViviendaPrimeraCol.Border = false;
            // Assignment copies the outer panel's BodyStyle string at this moment, so changing
            // this.BodyStyle after OnInit does not reach the children.
            this.pnlFinaciamientoViviendaPrimeraCol.BodyStyle = this.BodyStyle;
            this.pnlFinaciamientoViviendaPrimeraCol.Padding = 10;

            this.fdsFinanciamientoEstudiosActuales.Layout = "Form";
            this.fdsFinanciamientoEstudiosActuales.Title = Recursos.Web.Textos.FinanciamientoEstudioActuales;
            // ColumnWidth is a fraction of the row width in the parent's Column layout. This 0.5
            // plus the 0.5 of fdsTipoVivienda fills the row with two equal halves.
            this.fdsFinanciamientoEstudiosActuales.ColumnWidth = 0.5;
            this.fdsFinanciamientoEstudiosActuales.AnchorHorizontal = "100%";
            this.fdsFinanciamientoEstudiosActuales.HideLabel = true;
            this.fdsFinanciamientoEstudiosActuales.Height = 120;
            this.fdsFinanciamientoEstudiosActuales.BodyStyle = this.BodyStyle;
            this.fdsFinanciamientoEstudiosActuales.Items.Add(this.pnlFinaciamientoViviendaPrimeraCol);

            this.pnlFinaciamientoViviendaSegundaCol.Layout = "Form";
            this.pnlFinaciamientoViviendaSegundaCol.Height = 110;
            this.pnlFinaciamientoViviendaSegundaCol.Border = false;
            this.pnlFinaciamientoViviendaSegundaCol.BodyStyle = this.BodyStyle;
            this.pnlFinaciamientoViviendaSegundaCol.Padding = 10;
            // The housing radio group sits in the second column, inside fdsTipoVivienda.
            this.pnlFinaciamientoViviendaSegundaCol.Items.Add(this.rdgVivienda);
          

            this.fdsTipoVivienda.Layout = "Form";
            this.fdsTipoVivienda.Title = Recursos.Web.Textos.TipoVivienda;
            this.fdsTipoVivienda.ColumnWidth = 0.5;
            this.fdsTipoVivienda.AnchorHorizontal = "95%";
            this.fdsTipoVivienda.HideLabel = true;
            this.fdsTipoVivienda.Height = 110;
            this.fdsTipoVivienda.BodyStyle = this.BodyStyle;
            this.fdsTipoVivienda.Items.Add(this.pnlFinaciamientoViviendaSegundaCol);

            // Column layout places the items left to right in Add order, so financing is on the
            // left and housing type on the right.
            this.pnlFinaciamientoVivienda.Layout = "Column";
            this.pnlFinaciamientoVivienda.Height = 110;
            this.pnlFinaciamientoVivienda.AnchorHorizontal = "100%";
            this.pnlFinaciamientoVivienda.BodyStyle = this.BodyStyle;
            this.pnlFinaciamientoVivienda.Border = false;
            this.pnlFinaciamientoVivienda.Items.Add(this.fdsFinanciamientoEstudiosActuales);
            this.pnlFinaciamientoVivienda.Items.Add(this.fdsTipoVivienda);



            // Rows stack in the order they are added to this.Items: this housing row first, then
            // vehicle and card, then household and income.
            this.Items.Add(this.pnlFinaciamientoVivienda);

            // The yes and no radios read "Sí" and "No"; the group shares the label used for
            // residency.
            this.radSiVehiculo.BoxLabel = Recursos.Web.Textos.Si;
            this.radSiVehiculo.HideLabel = true;
            this.radNoVehiculo.BoxLabel = Recursos.Web.Textos.No; ;
            this.radNoVehiculo.HideLabel = true;
            this.rdgVehiculo.FieldLabel = Recursos.Web.Textos.Esresidente;
            this.rdgVehiculo.Items.Add(this.radSiVehiculo);
            this.rdgVehiculo.Items.Add(this.radNoVehiculo);

            this.radSiTarjeta.BoxLabel = Recursos.Web.Textos.Si;
            this.radSiTarjeta.HideLabel = true;
            this.radNoTarjeta.BoxLabel = Recursos.Web.Textos.No; ;
            this.radNoTarjeta.HideLabel = true;
            this.rdgTarjeta.FieldLabel = Recursos.Web.Textos.Esresidente;
            this.rdgTarjeta.Items.Add(this.radSiTarjeta);
            this.rdgTarjeta.Items.Add(this.radNoTarjeta);

            // Same pattern as the housing row: a padded, borderless Form panel wraps the radio
            // group, a titled fieldset wraps that panel, and a Column panel holds the two
            // fieldsets at a width of 0.5 each.
            this.pnlVehiculoTarjetaCreditoPrimeraCol.Layout = "Form";
            this.pnlVehiculoTarjetaCreditoPrimeraCol.Height = 40;
            this.pnlVehiculoTarjetaCreditoPrimeraCol.Border = false;
            this.pnlVehiculoTarjetaCreditoPrimeraCol.BodyStyle = this.BodyStyle;
            this.pnlVehiculoTarjetaCreditoPrimeraCol.Padding = 10;
            this.pnlVehiculoTarjetaCreditoPrimeraCol.Items.Add(this.rdgVehiculo);

            this.fdsTipoVehículo.Layout = "Form";
            this.fdsTipoVehículo.Title = Recursos.Web.Textos.InformacionVehiculo;
            this.fdsTipoVehículo.ColumnWidth = 0.5;
            this.fdsTipoVehículo.AnchorHorizontal = "100%";
            this.fdsTipoVehículo.HideLabel = true;
            this.fdsTipoVehículo.Height = 160;
            this.fdsTipoVehículo.BodyStyle = this.BodyStyle;
            this.fdsTipoVehículo.Items.Add(this.pnlVehiculoTarjetaCreditoPrimeraCol);

            this.pnlVehiculoTarjetaCreditoSegundaCol.Layout = "Form";
            this.pnlVehiculoTarjetaCreditoSegundaCol.Height = 40;
            this.pnlVehiculoTarjetaCreditoSegundaCol.Border = false;
            this.pnlVehiculoTarjetaCreditoSegundaCol.BodyStyle = this.BodyStyle;
            this.pnlVehiculoTarjetaCreditoSegundaCol.Padding = 10;
            this.pnlVehiculoTarjetaCreditoSegundaCol.Items.Add(this.rdgTarjeta);
           
            this.fdsTarjetaCredito.Layout = "Form";
            this.fdsTarjetaCredito.Title = Recursos.Web.Textos.InformacionTarjetaCredito;
            this.fdsTarjetaCredito.ColumnWidth = 0.5;
            this.fdsTarjetaCredito.AnchorHorizontal = "100%";
            this.fdsTarjetaCredito.HideLabel = true;
            this.fdsTarjetaCredito.Height = 160;
            this.fdsTarjetaCredito.BodyStyle = this.BodyStyle;
            this.fdsTarjetaCredito.Items.Add(this.pnlVehiculoTarjetaCreditoSegundaCol);

            this.pnlVehiculoTarjetaCredito.Layout = "Column";
            this.pnlVehiculoTarjetaCredito.Height = 90;
            this.pnlVehiculoTarjetaCredito.BodyStyle = this.BodyStyle;
            this.pnlVehiculoTarjetaCredito.AnchorHorizontal = "100%";
            this.pnlVehiculoTarjetaCredito.Border = false;
            this.pnlVehiculoTarjetaCredito.Items.Add(this.fdsTipoVehículo);
            this.pnlVehiculoTarjetaCredito.Items.Add(this.fdsTarjetaCredito);
         

            this.Items.Add(this.pnlVehiculoTarjetaCredito);

            {
                // The braces scope each reader, so the same local name can be used again for the
                // income store below. The reader turns each record's Key into field Id, which
                // IDProperty also makes the record identity, and its Value into Nombre. For
                // example, a record {Key: 3, Value: "Tres"} becomes the option "Tres" with value
                // 3.
                Ext.Net.JsonReader reader = new JsonReader
                {
                    IDProperty = "Id",
                    Fields = { 
					new RecordField { Name = "Id", Mapping = "Key" },
					new RecordField { Name = "Nombre", Mapping = "Value" }
				}
                };
                // Reader.Add attaches this reader to the store; it is the only reader configured
                // for it here.
                this.stoNumPersonas.Reader.Add(reader);

                // A Store is not a layout item, so it joins the control tree through Controls
                // rather than Items. This keeps it out of the column layout while it still renders
                // and takes part in the page lifecycle.
                this.Controls.Add(this.stoNumPersonas);

                this.cbbNumPersonas.FieldLabel =  Recursos.Web.Textos.Provincia;
                this.cbbNumPersonas.AnchorHorizontal = "99%";
                this.cbbNumPersonas.EmptyText = Recursos.Web.Textos.EmptyText;
                // DisplayField and ValueField must match the reader's field names Nombre and Id,
                // so renaming a RecordField means changing these too.
                this.cbbNumPersonas.DisplayField = "Nombre";
                this.cbbNumPersonas.ValueField = "Id";
                // ForceSelection rejects typed text that matches no record, so the value is either
                // an Id from the store or empty.
                this.cbbNumPersonas.ForceSelection = true;
                // TriggerAction.All makes the trigger button list every record instead of
                // filtering by the current text.
                this.cbbNumPersonas.TriggerAction = Ext.Net.TriggerAction.All;
                // Local mode filters the records already in the client store, with no server query
                // while typing, so it relies on the store having been bound with the page.
                this.cbbNumPersonas.Mode = DataLoadMode.Local;
                this.cbbNumPersonas.SelectOnFocus = true;
                // TypeAhead completes the typed text with the first matching Nombre.
                this.cbbNumPersonas.TypeAhead = true;
                // The link is by StoreID, so the store's ID must be fixed before this line.
                this.stoNumPersonas.ID = string.Format("{0}_{1}", this.ID, "stoNumPersonas");
                this.cbbNumPersonas.StoreID = this.stoNumPersonas.ID;
            }


            // The household-size combo sits in the first column's padded inner panel, inside
            // fdsNucleoFamiliar.
            this.pnlNucleoFamiliarIngresosMensualesPrimeraCol.Layout = "Form";
            this.pnlNucleoFamiliarIngresosMensualesPrimeraCol.Height = 40;
            this.pnlNucleoFamiliarIngresosMensualesPrimeraCol.Border = false;
            this.pnlNucleoFamiliarIngresosMensualesPrimeraCol.BodyStyle = this.BodyStyle;
            this.pnlNucleoFamiliarIngresosMensualesPrimeraCol.Padding = 10;
            this.pnlNucleoFamiliarIngresosMensualesPrimeraCol.Items.Add(this.cbbNumPersonas);

            this.fdsNucleoFamiliar.Layout = "Form";
            this.fdsNucleoFamiliar.Title = Recursos.Web.Textos.InformacionNucleoFamiliar;
            // Two columns at 0.45 each take 90% of the row width, so the remaining 10% stays blank
            // on the right.
            this.fdsNucleoFamiliar.ColumnWidth = 0.45;
            this.fdsNucleoFamiliar.AnchorHorizontal = "95%";
            this.fdsNucleoFamiliar.HideLabel = true;
            this.fdsNucleoFamiliar.Height = 160;
            this.fdsNucleoFamiliar.BodyStyle = this.BodyStyle;
            this.fdsNucleoFamiliar.Padding = 10;
            this.fdsNucleoFamiliar.Items.Add(this.pnlNucleoFamiliarIngresosMensualesPrimeraCol);


            {
                // Same Key-to-Id and Value-to-Nombre mapping as the household-size store, so both
                // combos read records of the same shape.
                Ext.Net.JsonReader reader = new JsonReader
                {
                    IDProperty = "Id",
                    Fields = { 
					new RecordField { Name = "Id", Mapping = "Key" },
					new RecordField { Name = "Nombre", Mapping = "Value" }
				}
                };
                this.stoRangoIngresos.Reader.Add(reader);

                this.Controls.Add(this.stoRangoIngresos);

                this.cbbRangoIngresos.FieldLabel =  Recursos.Web.Textos.Provincia;
                this.cbbRangoIngresos.AnchorHorizontal = "99%";
                this.cbbRangoIngresos.EmptyText = Recursos.Web.Textos.EmptyText;
                this.cbbRangoIngresos.DisplayField = "Nombre";
                this.cbbRangoIngresos.ValueField = "Id";
                this.cbbRangoIngresos.ForceSelection = true;
                this.cbbRangoIngresos.TriggerAction = Ext.Net.TriggerAction.All;
                this.cbbRangoIngresos.Mode = DataLoadMode.Local;
                this.cbbRangoIngresos.SelectOnFocus = true;
                this.cbbRangoIngresos.TypeAhead = true;
                // As with stoNumPersonas, the ID is derived before StoreID reads it; with an ID of
                // "pnlSocio" both hold "pnlSocio_stoRangoIngresos".
                this.stoRangoIngresos.ID = string.Format("{0}_{1}", this.ID, "stoRangoIngresos");
                this.cbbRangoIngresos.StoreID = this.stoRangoIngresos.ID;
            }


            this.pnlNucleoFamiliarIngresosMensualesSegundaCol.Layout = "Form";
            this.pnlNucleoFamiliarIngresosMensualesSegundaCol.Height = 40;
            this.pnlNucleoFamiliarIngresosMensualesSegundaCol.Border = false;
            this.pnlNucleoFamiliarIngresosMensualesSegundaCol.BodyStyle = this.BodyStyle;
            this.pnlNucleoFamiliarIngresosMensualesSegundaCol.Padding = 10;
            // The income combo occupies the second column, inside fdsIngresosMensuales.
            this.pnlNucleoFamiliarIngresosMensualesSegundaCol.Items.Add(this.cbbRangoIngresos);

            this.fdsIngresosMensuales.Layout = "Form";
            this.fdsIngresosMensuales.Title =  Recursos.Web.Textos.IngresosMensuales;
            this.fdsIngresosMensuales.ColumnWidth = 0.45;
            this.fdsIngresosMensuales.AnchorHorizontal = "95%";
            this.fdsIngresosMensuales.HideLabel = true;
            this.fdsIngresosMensuales.Height = 160;
            this.fdsIngresosMensuales.BodyStyle = this.BodyStyle;
            this.fdsIngresosMensuales.Padding = 10;
            this.fdsIngresosMensuales.Items.Add(this.pnlNucleoFamiliarIngresosMensualesSegundaCol);

            this.pnlSeparador.ColumnWidth = 0.006;

            // Third row: Column layout places household size on the left and income on the right.
            this.pnlNucleoFamiliarIngresosMensuales.Layout = "Column";
            this.pnlNucleoFamiliarIngresosMensuales.Height = 90;
            this.pnlNucleoFamiliarIngresosMensuales.BodyStyle = this.BodyStyle;
            this.pnlNucleoFamiliarIngresosMensuales.AnchorHorizontal = "100%";
            this.pnlNucleoFamiliarIngresosMensuales.Border = false;
            this.pnlNucleoFamiliarIngresosMensuales.Items.Add(this.fdsNucleoFamiliar);
            // Padding is applied when the panel renders, so setting it between the two Items.Add
            // calls has the same effect as setting it first.
            this.pnlNucleoFamiliarIngresosMensuales.Padding = 10;
            this.pnlNucleoFamiliarIngresosMensuales.Items.Add(this.fdsIngresosMensuales);
           

            // Added last, so this row renders below the vehicle and credit card row.
            this.Items.Add(this.pnlNucleoFamiliarIngresosMensuales);
        }

        #endregion

        #region VehiculoTarjetaCredito

        /// <summary>
        /// Controls for the vehicle and credit card row; InitFinanciamientoVivienda configures them
        /// and adds them.
        /// </summary>
        private Ext.Net.Panel pnlVehiculoTarjetaCredito = new Panel();

        private Ext.Net.Panel pnlVehiculoTarjetaCreditoPrimeraCol = new Panel();

        private Ext.Net.Panel pnlVehiculoTarjetaCreditoSegundaCol = new Panel();

        private Ext.Net.FieldSet fdsTipoVehículo = new FieldSet();

        /// <summary>
        /// Yes/no radios for the vehicle question, grouped in rdgVehiculo.
        /// </summary>
        private Ext.Net.Radio radSiVehiculo = new Radio();

        private Ext.Net.Radio radNoVehiculo = new Radio();

        private Ext.Net.RadioGroup rdgVehiculo = new RadioGroup();

        private Ext.Net.FieldSet fdsTarjetaCredito = new FieldSet();

        /// <summary>
        /// Yes/no radios for the credit card question, grouped in rdgTarjeta.
        /// </summary>
        private Ext.Net.Radio radSiTarjeta = new Radio();

        private Ext.Net.Radio radNoTarjeta = new Radio();

        private Ext.Net.RadioGroup rdgTarjeta = new RadioGroup();

      
        private void InitVehiculoTarjetaCredito(EventArgs e)
        {
        }

        #endregion

        #region NucleoFamiliarIngresosMensuales

        /// <summary>
        /// Controls for the household and income row, which are also built inside
        /// InitFinanciamientoVivienda.
        /// </summary>
        private Ext.Net.Panel pnlNucleoFamiliarIngresosMensuales = new Panel();

        private Ext.Net.Panel pnlNucleoFamiliarIngresosMensualesPrimeraCol = new Panel();

        private Ext.Net.Panel pnlNucleoFamiliarIngresosMensualesSegundaCol = new Panel();

        private Ext.Net.FieldSet fdsNucleoFamiliar = new FieldSet();

        /// <summary>
        /// Each combo is paired with the store of the same suffix, and the pairing is made through
        /// StoreID rather than by nesting.
        /// </summary>
        private Ext.Net.ComboBox cbbNumPersonas = new ComboBox();

        private Ext.Net.Store stoNumPersonas = new Store();

        private Ext.Net.FieldSet fdsIngresosMensuales = new FieldSet();

        private Ext.Net.ComboBox cbbRangoIngresos = new ComboBox();
        
        private Ext.Net.Store stoRangoIngresos = new Store();

        private void InitNucleoFamiliarIngresosMensuales(EventArgs e)
        {
        }

        #endregion
        
       

        /// <summary>
        /// Building the tree here, right after base.OnInit, puts every child in the control tree
        /// early in the request, before view state and posted values are processed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.InitFinanciamientoVivienda(e);

            // On Ext.Net Ajax requests, such as DirectEvents, the stores are not bound again, so
            // the records sent with the full page stay in the browser stores that the Local-mode
            // combos filter.
            if (!ExtNet.IsAjaxRequest)
            {

                // DataBind runs on the first load and on ordinary postbacks, because both are
                // non-Ajax requests.
                this.stoNumPersonas.DataBind();
                this.stoRangoIngresos.DataBind();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
            }
        }
    }
}
