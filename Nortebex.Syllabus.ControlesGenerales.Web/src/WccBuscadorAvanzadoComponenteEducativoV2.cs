/*
 * Builds an Ext.Net advanced-search panel for educational components, with four lookup combos
 * (área de formación, unidad académica, nivel académico, tipo), a code/name pair of text fields
 * and a paged results grid. The overrides share the control and store fields declared below.
 * ClienteDefinicionIds names them, ClienteCriteriaControles configures and lays them out,
 * ClienteConfiguracionInicial fills three lookup stores and subscribes the refresh handler, and
 * ClienteCriteriaParametros maps each control to a request parameter name. StoreGrid_RefreshData
 * reads those same names back, builds a ComponenteEducativoCriteriaV2 and binds one page of
 * results. Choosing an área de formación empties the unidad académica combo, and a server event
 * refills it with only the units of that área.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    using System;
    using Framework.Web.UI; 
    using System.Collections.Generic;
    using System.Linq;
    using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
    using System.ComponentModel;
    using Ext.Net;
    using Nortebex.Syllabus.Recursos.Web;
    using Nortebex.Syllabus.ConfiguracionSistema.BL;


    [System.Web.UI.ToolboxData("<{0}:wccBuscadorAvanzadoComponenteEducativoV2 runat=server></{0}:wccBuscadorAvanzadoComponenteEducativoV2>")]
    public class wccBuscadorAvanzadoComponenteEducativoV2 : wccBuscadorAvanzadoBase
    {

        #region Controles
        /// <summary>
        /// Controls and stores are created with the instance, so every override below works on the
        /// same objects. The client scripts refer to them by field name.
        /// </summary>
        TextField txfCodigo = new TextField();
        TextField txfNombre = new TextField();
        ComboBox cbbUnidadAcademica = new ComboBox();
        ComboBox cbbNivelAcademico = new ComboBox();
        ComboBox cbbAreaFormacion = new ComboBox();
        ComboBox cbbTipoComponente = new ComboBox();
        /// <summary>
        /// Store that backs cbbUnidadAcademica. ClienteConfiguracionInicial never fills it; it gets
        /// rows only from cbbAreaFormacion_Select_Event.
        /// </summary>
        Store stoUnidadAcademica = new Store();
        Store stoNivelAcademico = new Store();
        Store stoAreaFormacion = new Store();
        Store stoTipoComponente = new Store();
        CompositeField cfdCodigoNombre = new CompositeField();
        /// <summary>
        /// Backing value for Configuracion, copied into criteria.ConConfiguraciones on every grid
        /// refresh.
        /// </summary>
        private bool _Configuracion;
        private bool _ConEstructuraConfiguracion;
        private bool _ConEstructuraIntegrado;


        #endregion

        /// <summary>
        /// Set by the hosting page. The value in effect when StoreGrid_RefreshData runs is sent to
        /// the search as ConConfiguraciones.
        /// </summary>
        public bool Configuracion
        {
            get { return _Configuracion; }
            set { _Configuracion = value; }
        }

        /// <summary>
        /// Passed unchanged to criteria.ConEstructuraConfiguracion in StoreGrid_RefreshData.
        /// </summary>
        public bool ConEstructuraConfiguracion
        {
            get { return _ConEstructuraConfiguracion; }
            set { _ConEstructuraConfiguracion = value; }
        }

        /// <summary>
        /// Passed unchanged to criteria.ConEstructuraIntegrado in StoreGrid_RefreshData.
        /// </summary>
        public bool ConEstructuraIntegrado
        {
            get { return _ConEstructuraIntegrado; }
            set { _ConEstructuraIntegrado = value; }
        }

        /// <summary>
        /// Builds the four combos the same way: a JSON reader keyed by Id, a hidden clear trigger,
        /// local filtering and a Nombre display over an Id value. It then adds the code/name fields
        /// and nests everything into column panels inside contenedor. The client scripts depend on
        /// the store and combo IDs given in ClienteDefinicionIds.
        /// </summary>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            #region Unidad academica
            // The reader expects rows with Id and Nombre, and IDProperty makes Id the record key.
            // Every lookup bound to these stores must expose those two members.
            JsonReader jrdUnidadAcademica = new JsonReader();
            jrdUnidadAcademica.IDProperty = "Id";
            jrdUnidadAcademica.Fields.Add(new RecordField("Id"));
            jrdUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(jrdUnidadAcademica);

            // The clear trigger starts hidden because the combo starts empty. The Select and
            // TriggerClick handlers below show and hide it as a value appears or is cleared.
            FieldTrigger trgUnidadAcademica = new FieldTrigger();
            trgUnidadAcademica.Icon = TriggerIcon.Clear;
            trgUnidadAcademica.HideTrigger = true;
            cbbUnidadAcademica.Triggers.Add(trgUnidadAcademica);
            ((Ext.Net.Component)cbbUnidadAcademica).FieldLabel = Nortebex.Syllabus.Recursos.Web.Textos.UnidadAcademica;
            ((Ext.Net.Component)cbbUnidadAcademica).AnchorHorizontal = "95%";
            ((Ext.Net.TextFieldBase)cbbUnidadAcademica).EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.EmptyText;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).DisplayField = "Nombre";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).ValueField = "Id";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).ForceSelection = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).TriggerAction = Ext.Net.TriggerAction.Query;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).Mode = Ext.Net.DataLoadMode.Local;
            ((Ext.Net.TextFieldBase)cbbUnidadAcademica).SelectOnFocus = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).TypeAhead = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).ItemSelector = ComboItemSelector;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).Template.Html = ComboTemplateHtml;
            ((System.Collections.ObjectModel.Collection<Ext.Net.Store>)((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbUnidadAcademica).Store).Add(stoUnidadAcademica);

            // A successful selection means there is now a value to clear, so the clear trigger
            // becomes visible.
            cbbUnidadAcademica.Listeners.Select.Handler = " this.triggers[0].show();";

            // Shows the clear trigger only when the combo has text; an empty raw value (length 0)
            // hides it.
            cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            ((Ext.Net.TriggerFieldListeners)cbbUnidadAcademica.Listeners).TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            // ParameterMode.Raw makes the browser evaluate the value as JavaScript, so the live
            // combo value is sent rather than the literal string.
            Parameter prmUnidadAcademica = new Parameter();
            prmUnidadAcademica.Name = "UnidadAcademica";
            prmUnidadAcademica.Mode = ParameterMode.Raw;
            // Expands to ClientID + "_cbbUnidadAcademica.getValue()", so the combo's client ID
            // must follow that ClientID_fieldName pattern.
            prmUnidadAcademica.Value = String.Format("{0}_{1}.getValue()", ClientID, nameof(cbbUnidadAcademica));
            cbbUnidadAcademica.DirectEvents.Select.ExtraParams.Add(prmUnidadAcademica);

            cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            #endregion

            #region Nivel Academico
            // Same setup as unidad académica. The store is filled once in
            // ClienteConfiguracionInicial from NivelAcademicoLookup.
            JsonReader jrdNivelAcademico = new JsonReader();
            jrdNivelAcademico.IDProperty = "Id";
            jrdNivelAcademico.Fields.Add(new RecordField("Id"));
            jrdNivelAcademico.Fields.Add(new RecordField("Nombre"));
            stoNivelAcademico.Reader.Add(jrdNivelAcademico);

            FieldTrigger trgNivelAcademico = new FieldTrigger();
            trgNivelAcademico.Icon = TriggerIcon.Clear;
            trgNivelAcademico.HideTrigger = true;
            cbbNivelAcademico.Triggers.Add(trgNivelAcademico);
            ((Ext.Net.Component)cbbNivelAcademico).FieldLabel = Nortebex.Syllabus.Recursos.Web.Textos.NivelAcademico;
            ((Ext.Net.Component)cbbNivelAcademico).AnchorHorizontal = "95%";
            ((Ext.Net.TextFieldBase)cbbNivelAcademico).EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.EmptyText;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).DisplayField = "Nombre";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).ValueField = "Id";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).ForceSelection = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).TriggerAction = Ext.Net.TriggerAction.Query;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).Mode = Ext.Net.DataLoadMode.Local;
            ((Ext.Net.TextFieldBase)cbbNivelAcademico).SelectOnFocus = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).TypeAhead = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).ItemSelector = ComboItemSelector;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).Template.Html = ComboTemplateHtml;
            ((System.Collections.ObjectModel.Collection<Ext.Net.Store>)((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbNivelAcademico).Store).Add(stoNivelAcademico);

            cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";

            Parameter prmNivelAcademico = new Parameter();
            prmNivelAcademico.Name = "NivelAcademico";
            prmNivelAcademico.Mode = ParameterMode.Raw;
            prmNivelAcademico.Value = String.Format("{0}_{1}.getValue()", ClientID, nameof(cbbNivelAcademico));

            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            ((Ext.Net.TriggerFieldListeners)cbbNivelAcademico.Listeners).TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
            #endregion

            #region Area de Formacion
            JsonReader jrdAreaFormacion = new JsonReader();
            jrdAreaFormacion.IDProperty = "Id";
            jrdAreaFormacion.Fields.Add(new RecordField("Id"));
            jrdAreaFormacion.Fields.Add(new RecordField("Nombre"));
            stoAreaFormacion.Reader.Add(jrdAreaFormacion);

            FieldTrigger trgAreaFormacion = new FieldTrigger();
            trgAreaFormacion.Icon = TriggerIcon.Clear;
            trgAreaFormacion.HideTrigger = true;
            cbbAreaFormacion.Triggers.Add(trgAreaFormacion);
            ((Ext.Net.Component)cbbAreaFormacion).FieldLabel = Nortebex.Syllabus.Recursos.Web.Textos.AreaFormacion;
            ((Ext.Net.Component)cbbAreaFormacion).AnchorHorizontal = "95%";
            ((Ext.Net.TextFieldBase)cbbAreaFormacion).EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.EmptyText;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).DisplayField = "Nombre";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).ValueField = "Id";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).ForceSelection = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).TriggerAction = Ext.Net.TriggerAction.Query;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).Mode = Ext.Net.DataLoadMode.Local;
            ((Ext.Net.TextFieldBase)cbbAreaFormacion).SelectOnFocus = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).TypeAhead = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).ItemSelector = ComboItemSelector;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).Template.Html = ComboTemplateHtml;
            ((System.Collections.ObjectModel.Collection<Ext.Net.Store>)((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbAreaFormacion).Store).Add(stoAreaFormacion);

            // Selecting an área posts to the server so cbbAreaFormacion_Select_Event can refill
            // the unidad académica store. The mask covers the panel for at least 500 ms and is
            // removed when the call returns.
            cbbAreaFormacion.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(cbbAreaFormacion_Select_Event);
            ((Ext.Net.LoadMask)((Ext.Net.BaseDirectEvent)cbbAreaFormacion.DirectEvents.Select).EventMask).ShowMask = true;
            ((Ext.Net.BaseDirectEvent)cbbAreaFormacion.DirectEvents.Select).EventMask.MinDelay = 500;
            ((Ext.Net.LoadMask)((Ext.Net.BaseDirectEvent)cbbAreaFormacion.DirectEvents.Select).EventMask).RemoveMask = true;
            // Sends the selected área Id as "AreaFormacion", the key cbbAreaFormacion_Select_Event
            // reads from e.ExtraParams.
            Parameter prmAreaFormacion = new Parameter();
            prmAreaFormacion.Name = "AreaFormacion";
            prmAreaFormacion.Mode = ParameterMode.Raw;
            prmAreaFormacion.Value = String.Format("{0}_{1}.getValue()", ClientID, nameof(cbbAreaFormacion));
            ((Ext.Net.StateManagedCollection<Ext.Net.Parameter>)((Ext.Net.BaseDirectEvent)cbbAreaFormacion.DirectEvents.Select).ExtraParams).Add(prmAreaFormacion);

            // Runs in the browser before the server refills the list, clearing stale units from
            // the previous área. With a ClientID of bsq1 it becomes
            // "bsq1_stoUnidadAcademica.removeAll(); bsq1_cbbUnidadAcademica.reset();
            // this.triggers[0].show();". The TriggerClick handler below also clears unidad
            // académica, so removing the área never leaves a unit from another área selected.
            cbbAreaFormacion.Listeners.Select.Handler = String.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); this.triggers[0].show(); ", ClientID, nameof(stoUnidadAcademica), nameof(cbbUnidadAcademica));
            cbbAreaFormacion.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            ((Ext.Net.TriggerFieldListeners)cbbAreaFormacion.Listeners).TriggerClick.Handler = String.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); this.triggers[0].show(); if (index == 0) {3} ", ClientID, nameof(stoUnidadAcademica), nameof(cbbUnidadAcademica), "this.clearValue(); this.triggers[0].hide();");
            #endregion

            #region Tipo de Componente
            // Same pattern again. The store is filled in ClienteConfiguracionInicial from
            // TipoComponenteLookup and is sent under the key "TipoComponente".
            JsonReader jrdTipoComponente = new JsonReader();
            jrdTipoComponente.IDProperty = "Id";
            jrdTipoComponente.Fields.Add(new RecordField("Id"));
            jrdTipoComponente.Fields.Add(new RecordField("Nombre"));
            stoTipoComponente.Reader.Add(jrdTipoComponente);

            FieldTrigger trgTipoComponente = new FieldTrigger();
            trgTipoComponente.Icon = TriggerIcon.Clear;
            trgTipoComponente.HideTrigger = true;
            cbbTipoComponente.Triggers.Add(trgTipoComponente);
            ((Ext.Net.Component)cbbTipoComponente).FieldLabel = Nortebex.Syllabus.Recursos.Web.Textos.Tipo;
            ((Ext.Net.Component)cbbTipoComponente).AnchorHorizontal = "95%";
            ((Ext.Net.TextFieldBase)cbbTipoComponente).EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.EmptyText;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).DisplayField = "Nombre";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).ValueField = "Id";
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).ForceSelection = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).TriggerAction = Ext.Net.TriggerAction.Query;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).Mode = Ext.Net.DataLoadMode.Local;
            ((Ext.Net.TextFieldBase)cbbTipoComponente).SelectOnFocus = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).TypeAhead = true;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).ItemSelector = ComboItemSelector;
            ((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).Template.Html = ComboTemplateHtml;
            ((System.Collections.ObjectModel.Collection<Ext.Net.Store>)((Ext.Net.ComboBoxBase<Ext.Net.ListItem>)cbbTipoComponente).Store).Add(stoTipoComponente);

            cbbTipoComponente.Listeners.Select.Handler = " this.triggers[0].show();";

            cbbTipoComponente.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            ((Ext.Net.TriggerFieldListeners)cbbTipoComponente.Listeners).TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";
            #endregion

            #region Codigo/Nombre

            // Groups code and name on one labelled line. The two inner fields hide their own
            // labels and use EmptyText as a placeholder.
            cfdCodigoNombre.AnchorHorizontal = "100%";
            cfdCodigoNombre.FieldLabel = Nortebex.Syllabus.Recursos.Web.Textos.ComponenteEducativo;

            txfCodigo.HideLabel = true;
            txfCodigo.EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.Codigo;
            txfCodigo.Width = 100;
            // PropiedadObjeto ties the field to ComponenteEducativoCriteriaV2.Codigo. The
            // validations generated from the criteria type in ClienteConfiguracionInicial can then
            // be linked to this field.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteEducativoCriteriaV2.Codigo", ParameterMode.Value));

            // Like txfCodigo, it carries a PropiedadObjeto pointing at the Nombre property of the
            // criteria type so that validation can be linked to it.
            txfNombre.HideLabel = true;
            txfNombre.EmptyText = Nortebex.Syllabus.Recursos.Web.Textos.Nombre;
            txfNombre.Width = 305;
            txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "ComponenteEducativoCriteriaV2.Nombre", ParameterMode.Value));


            cfdCodigoNombre.Items.Add(txfCodigo);
            cfdCodigoNombre.Items.Add(txfNombre);
            #endregion

            #region Agregando los controles al esquema de construccion visual del web control

            // ctl1 receives ctlRow1Col1 (área de formación) and ctlRow2Col1 (nivel académico) side
            // by side. ctl2 receives ctlRow1Col2 (unidad académica) and ctlRow2Col2 (tipo). Each
            // column takes 0.5 of its 30-pixel row.
            Panel ctl1 = new Panel();
            ctl1.Border = false;
            ctl1.Layout = "Column";
            ctl1.Height = System.Web.UI.WebControls.Unit.Pixel(30);


            Panel ctlRow1Col1 = new Panel();
            ctlRow1Col1.Border = false;
            ctlRow1Col1.Layout = "Form";
            ctlRow1Col1.ColumnWidth = 0.5;

            Panel ctlRow1Col2 = new Panel();
            ctlRow1Col2.Border = false;
            ctlRow1Col2.Layout = "Form";
            ctlRow1Col2.ColumnWidth = 0.5;

            Panel ctl2 = new Panel();
            ctl2.Border = false;
            ctl2.Layout = "Column";
            ctl2.Height = System.Web.UI.WebControls.Unit.Pixel(30);


            Panel ctlRow2Col1 = new Panel();
            ctlRow2Col1.Border = false;
            ctlRow2Col1.Layout = "Form";
            ctlRow2Col1.ColumnWidth = 0.5;

            Panel ctlRow2Col2 = new Panel();
            ctlRow2Col2.Border = false;
            ctlRow2Col2.Layout = "Form";
            ctlRow2Col2.ColumnWidth = 0.5;

            ctlRow1Col1.Add(cbbAreaFormacion);
            ctlRow1Col2.Add(cbbUnidadAcademica);
            ctl1.Add(ctlRow1Col1);
            ctl2.Add(ctlRow1Col2);

            ctlRow2Col1.Add(cbbNivelAcademico);
            ctlRow2Col2.Add(cbbTipoComponente);
            ctl1.Add(ctlRow2Col1);
            ctl2.Add(ctlRow2Col2);

            // Order of addition is the visual order: the two combo rows first, then the code/name
            // line.
            contenedor.Items.Add(ctl1);
            contenedor.Items.Add(ctl2);
            contenedor.Items.Add(cfdCodigoNombre);
            #endregion
        }

        /// <summary>
        /// Server side of the área selection. It loads every unidad académica, keeps those whose
        /// AreaFormacionId equals the posted Id, and binds them to stoUnidadAcademica. For example,
        /// "3" binds only units of área 3. Any exception, including a value that Convert.ToInt32
        /// cannot parse, goes to ManejadorExcepcionesHelper and the store stays unbound.
        /// </summary>
        private void cbbAreaFormacion_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                Nortebex.Syllabus.Nucleo.BL.UnidadAcademicaList lstUnidadAcademica = Nortebex.Syllabus.Nucleo.BL.UnidadAcademicaList.GetUnidadAcademicaList();
                // Where is lazy, so the filter runs when DataBind enumerates it. The conversion
                // therefore happens per item at bind time, inside the try block.
                var lstFiltrada = lstUnidadAcademica.Where(p => p.AreaFormacionId == Convert.ToInt32(e.ExtraParams["AreaFormacion"]));
                stoUnidadAcademica.DataSource = lstFiltrada;
                stoUnidadAcademica.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }


        #region Implementación de Abstract methods

        /// <summary>
        /// Each Parametro name is the key StoreGrid_RefreshData reads from e.Parameters. Renaming
        /// one side without the other silently drops that filter, because a missing numeric value
        /// parses to 0 and becomes null.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new StoreParametros() { Item = cbbAreaFormacion, Parametro = "AreaFormacion" });
            extraParams.Add(new StoreParametros() { Item = cbbNivelAcademico, Parametro = "NivelAcademico" });
            extraParams.Add(new StoreParametros() { Item = cbbTipoComponente, Parametro = "TipoComponente" });
            extraParams.Add(new StoreParametros() { Item = cbbUnidadAcademica, Parametro = "UnidadAcademica" });
            extraParams.Add(new StoreParametros() { Item = txfCodigo, Parametro = "Codigo" });
            extraParams.Add(new StoreParametros() { Item = txfNombre, Parametro = "Nombre" });


        }


        /// <summary>
        /// Gives each store and combo an ID derived from its field name. The client scripts built
        /// with nameof reference these IDs, so a renamed field changes both sides together. The
        /// text fields get no ID here.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => stoUnidadAcademica));
            stoTipoComponente.ID = setID(UtilidadesGenerales.GetName(() => stoTipoComponente));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoNivelAcademico));
            stoAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => stoAreaFormacion));
            cbbAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => cbbAreaFormacion));
            cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            cbbTipoComponente.ID = setID(UtilidadesGenerales.GetName(() => cbbTipoComponente));
            cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => cbbUnidadAcademica));
        }


        /// <summary>
        /// Defines the result grid. Id is the hidden identifier column and Codigo, Nombre, unidad,
        /// nivel and tipo are visible with the given widths. The remaining entries have EsVisible =
        /// false.
        /// </summary>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {

            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "Id", EsPropiedadIdentificador = true, Etiqueta = Textos.Id, EsVisible = false });            
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "CoeId", Etiqueta = Textos.EstructuraCurricular, EsVisible = false });            
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "Codigo", Etiqueta = Textos.Codigo, AnchoColumna = 100 });            
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "Nombre", Etiqueta = Textos.Nombre, AnchoColumna = 120, AutoExpandColumn = true });            
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "UnidadAcademicaNombre", Etiqueta = Textos.UnidadAcademica, AnchoColumna = 130, AutoExpandColumn = true });            
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "NivelAcademicoNombre", Etiqueta = Textos.NivelAcademico, AnchoColumna = 100, AutoExpandColumn = true });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "ComponenteTipoNombre", Etiqueta = Textos.Tipo, AutoExpandColumn = true });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "EjeFormacionId", AutoExpandColumn = true, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "EjeFormacionId", AutoExpandColumn = true, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "EjeFormacionNombre", AutoExpandColumn = true, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn() { NombrePropiedad = "CreditosAcademicos", AutoExpandColumn = true, EsVisible = false });
        }

        /// <summary>
        /// Generates client validations from ComponenteEducativoCriteriaV2, keeps any Title or
        /// TitleGridResultados the page already set and falls back to resource titles otherwise. It
        /// then fills the three independent lookup stores and subscribes StoreGrid_RefreshData to
        /// grid refreshes.
        /// </summary>
        public override void ClienteConfiguracionInicial(Nortebex.Syllabus.Framework.Web.UI.ManejadorValidaciones manejadorValidaciones)
        {
            manejadorValidaciones.GenerarValidaciones(typeof(ComponenteEducativoCriteriaV2));
            this.Title = String.IsNullOrEmpty(Title) ? Nortebex.Syllabus.Recursos.Web.Titulos.ComponentesEducativos : Title;
            this.TitleGridResultados = String.IsNullOrEmpty(TitleGridResultados) ? Nortebex.Syllabus.Recursos.Web.Titulos.ResultadosBusqueda : TitleGridResultados;
            // Only área, nivel and tipo are loaded up front. Unidad académica depends on the
            // chosen área and is loaded by cbbAreaFormacion_Select_Event.
            stoAreaFormacion.DataSource = Nortebex.Syllabus.Nucleo.BL.AreaFormacionLookup.GetAreaFormacionLookup();
            stoAreaFormacion.DataBind();
            stoNivelAcademico.DataSource = Nortebex.Syllabus.Nucleo.BL.NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();
            stoTipoComponente.DataSource = TipoComponenteLookup.GetNameValueList();
            stoTipoComponente.DataBind();
            // The handler is added on each call, so each call adds another subscription to the
            // event.
            this.EventStoreRefreshData += new StoreRefreshDataHandler(StoreGrid_RefreshData);

        }

        /// <summary>
        /// Converts the posted search parameters into criteria and binds one page of
        /// ComponenteEducativoList to the grid. If the criteria break validation rules, it shows
        /// those rules as an alert instead of searching.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {

            ComponenteEducativoCriteriaV2 criteria = ComponenteEducativoCriteriaV2.New();
            // A Start of -1 is treated as the first record, 0. Any other value is passed through
            // as the paging offset.
            int pagina = e.Start != -1 ? e.Start : 0;
            //Solo recupera los items que estan en la pagina a mostrar

            int areaformacion = 0; int.TryParse(e.Parameters["AreaFormacion"], out areaformacion);
            // TryParse leaves 0 for empty, missing or non-numeric text. For example, "" and "abc"
            // both give 0, while "12" gives 12.
            int unidadacademica = 0; int.TryParse(e.Parameters["UnidadAcademica"], out unidadacademica);
            int nivelAcademico = 0; int.TryParse(e.Parameters["NivelAcademico"], out nivelAcademico);
            int tipocomponente = 0; int.TryParse(e.Parameters["TipoComponente"], out tipocomponente);

            // 0 is the "no selection" value: it becomes null, so the search does not filter on
            // that field. 12 stays 12. A real Id of 0 could therefore never be searched.
            criteria.AreaFormacionId = areaformacion != 0 ? areaformacion : (int?)null;
            criteria.UnidadAcademicaId = unidadacademica != 0 ? unidadacademica : (int?)null;
            criteria.NivelAcademicoId = nivelAcademico != 0 ? nivelAcademico : (int?)null;
            criteria.ComponenteTipoId = tipocomponente != 0 ? tipocomponente : (int?)null;
            // Text filters are passed exactly as posted, with no trimming or emptiness check. The
            // validations on the criteria type decide what is acceptable.
            criteria.Nombre = e.Parameters["Nombre"];
            criteria.Codigo = e.Parameters["Codigo"];

            // The three flags come from the control properties, not from the request, so they are
            // fixed by the hosting page for every search.
            criteria.ConConfiguraciones = Configuracion;
            criteria.ConEstructuraIntegrado = ConEstructuraIntegrado;
            criteria.ConEstructuraConfiguracion = ConEstructuraConfiguracion;


            if (criteria.IsValid)
            {
                // Fetches only the requested page: pagina is the start offset and e.Limit the page
                // size. TotalResultSetCount is the full match count, which the grid uses to size
                // its pager.
                ComponenteEducativoList componenteEducativoList = ComponenteEducativoList.Get(criteria, pagina, e.Limit);
                e.Total = componenteEducativoList.TotalResultSetCount;
                DataSource = componenteEducativoList;
                DataBind();

                // An empty result still binds, clearing the grid, and also shows an informative
                // message.
                if (componenteEducativoList.TotalResultSetCount == 0)
                {
                    ExtNet.Js.Call("Sy.showMsgInformativo", Nortebex.Syllabus.Recursos.Web.Mensajes.NoExisteDatosBusqueda);
                }
            }
            else
            {
                // BrokenRulesCollection.ToString() supplies the alert text, and nothing is bound,
                // so the grid keeps its previous contents.
                ExtNet.Js.Call("Sy.showMsgAlerta", criteria.BrokenRulesCollection.ToString());
            }
        }

        #endregion
    }
}
