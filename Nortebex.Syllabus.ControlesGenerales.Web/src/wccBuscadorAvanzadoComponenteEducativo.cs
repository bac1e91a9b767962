/*
 * Builds the advanced-search panel for educational components on top of wccBuscadorAvanzadoBase.
 * One override creates the filter widgets (four lookup combos, a code field and a name field) and
 * lays them out, while others register which widgets feed which request parameters, assign widget
 * IDs, describe the result-grid columns and load the lookup stores. When the grid asks for data,
 * StoreGrid_RefreshData reads those parameters back by the same names, turns them into a
 * ComponenteEducativoCriteria and binds the results. The unit combo is chained to the
 * training-area combo: selecting an area empties it on the client, and a direct event refills its
 * store on the server with only that area's units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// The filter widgets and stores are created as fields when the instance is built and are
    /// configured later by the overrides below. The same instances are therefore shared by layout,
    /// parameter registration, ID assignment and data binding.
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorAvanzadoComponenteEducativo runat=server></{0}:wccBuscadorAvanzadoComponenteEducativo>")]
    public class wccBuscadorAvanzadoComponenteEducativo : wccBuscadorAvanzadoBase
    {

        #region Variables
        Ext.Net.TextField txfCodigo = new Ext.Net.TextField();
        Ext.Net.TextField txfNombre = new Ext.Net.TextField();
        Ext.Net.ComboBox cbbUnidadAcademica = new Ext.Net.ComboBox();
        Ext.Net.ComboBox cbbNivelAcademico = new Ext.Net.ComboBox();
        Ext.Net.ComboBox cbbAreaFormacion = new Ext.Net.ComboBox();
        Ext.Net.ComboBox cbbTipoComponente = new Ext.Net.ComboBox();
        /// <summary>
        /// Each lookup store is bound in ClienteConfiguracionInicial except stoUnidadAcademica.
        /// That store receives data only from cbbAreaFormacion_Select_Event, so the unit combo
        /// stays empty until an area has been chosen.
        /// </summary>
        Ext.Net.Store stoUnidadAcademica = new Ext.Net.Store();
        Ext.Net.Store stoNivelAcademico = new Ext.Net.Store();
        Ext.Net.Store stoAreaFormacion = new Ext.Net.Store();
        Ext.Net.Store stoTipoComponente = new Ext.Net.Store();
        /// <summary>
        /// Holds txfCodigo and txfNombre side by side under a single label.
        /// </summary>
        Ext.Net.CompositeField cfdCodigoNombre = new CompositeField();
        private Configuraciones _configuracion= Configuraciones.Todos ;
        #endregion

        #region Propiedades

        /// <summary>
        /// Read by both ClienteConfiguracionInicial and StoreGrid_RefreshData, so it must be set
        /// before they run. It is a plain get and set with no validation.
        /// </summary>
        public Configuraciones Configuracion
        {
             get { return _configuracion; }
             set { _configuracion = value; }
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Server side of the area combo's Select direct event. It reads the selected area from the
        /// AreaFormacion extra parameter and rebinds stoUnidadAcademica with only the units whose
        /// AreaFormacionId matches.
        /// </summary>
        private void cbbAreaFormacion_Select_Event(Object sender, DirectEventArgs e)
        {
            try
            {
               // The parameter is converted inside the Where lambda, so it is parsed once per
               // unit. A null value becomes 0 and matches only units with area 0, while a
               // non-numeric value throws and ends in the catch below.
               var list = UnidadAcademicaList.GetUnidadAcademicaList().Where(p=>p.AreaFormacionId == Convert.ToInt32(e.ExtraParams["AreaFormacion"]));
                this.stoUnidadAcademica.DataSource = list;
                this.stoUnidadAcademica.DataBind();
               
            }
            catch (Exception ex)
            {
                // Errors go to the shared direct-event exception helper instead of propagating out
                // of the handler.
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }
        #endregion


        #region Manejo de Controles

        /// <summary>
        /// Creates and configures the four combos with their stores and clear triggers, and wires
        /// the area-to-unit cascade. It also groups code and name into one composite field and adds
        /// everything to the container as two combo rows plus the composite row. It only configures
        /// the field instances: their IDs come from ClienteDefinicionIds, and three of the stores
        /// are filled in ClienteConfiguracionInicial.
        /// </summary>
        public override void ClienteCriteriaControles(Ext.Net.FormPanel contenedor)
        {
            #region cbbUnidadAcademica

            // The reader maps each record's Id and Nombre, which the combo uses as ValueField and
            // DisplayField. Any data bound to this store is expected to expose these two names.
            Ext.Net.JsonReader jsonReaderUnidadAcademica = new Ext.Net.JsonReader()
            {
                IDProperty = "Id"
            };
            jsonReaderUnidadAcademica.Fields.Add(new RecordField("Id"));
            jsonReaderUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            this.stoUnidadAcademica.Reader.Add(jsonReaderUnidadAcademica);

            // The clear trigger starts hidden and is the only trigger added. The handlers below
            // therefore address it as triggers[0] and as TriggerClick index 0.
            Ext.Net.FieldTrigger triggerCleanUnidadAcademica = new FieldTrigger()
            {
                Icon = Ext.Net.TriggerIcon.Clear,
                HideTrigger = true
            };

            this.cbbUnidadAcademica.Triggers.Add(triggerCleanUnidadAcademica);

            this.cbbUnidadAcademica.FieldLabel = Recursos.Web.Textos.UnidadAcademica;
            this.cbbUnidadAcademica.AnchorHorizontal = "95%";
            this.cbbUnidadAcademica.EmptyText = Recursos.Web.Textos.EmptyText;
            this.cbbUnidadAcademica.DisplayField = "Nombre";
            this.cbbUnidadAcademica.ValueField = "Id";
            this.cbbUnidadAcademica.ForceSelection = true;
            this.cbbUnidadAcademica.TriggerAction = Ext.Net.TriggerAction.All;
            // Local mode with TriggerAction All means type-ahead and the drop-down work on the
            // records already in the store. The drop-down lists all of them, not only those
            // matching the typed text.
            this.cbbUnidadAcademica.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbUnidadAcademica.SelectOnFocus = true;
            this.cbbUnidadAcademica.TypeAhead = true;
            this.cbbUnidadAcademica.ItemSelector = ComboItemSelector;
            this.cbbUnidadAcademica.Template.Html = ComboTemplateHtml;

            this.cbbUnidadAcademica.Store.Add(this.stoUnidadAcademica);

            // Shows the clear trigger after a pick. The BeforeSelect handler decides from the raw
            // text, hiding the trigger when the text is empty and showing it otherwise.
            this.cbbUnidadAcademica.Listeners.Select.Handler = " this.triggers[0].show();";

            this.cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            // Clicking the clear trigger empties the value and hides the trigger again, returning
            // the combo to its EmptyText state.
            this.cbbUnidadAcademica.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            //DirectEvents
            //Peticion Evento Change
            Ext.Net.Parameter extraUnidadAcademica = new Ext.Net.Parameter()
            {
                Name = "UnidadAcademica",
                Mode = ParameterMode.Raw,
                Value = String.Format("{0}_{1}.getValue()", this.ClientID, "cbbUnidadAcademica")
            };

            // Attaches the parameter to the unit combo's Select direct event. Raw mode makes the
            // value a JavaScript expression evaluated in the browser, which reads the combo under
            // the name built from ClientID and cbbUnidadAcademica.
            this.cbbUnidadAcademica.DirectEvents.Select.ExtraParams.Add(extraUnidadAcademica);
            this.cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            #endregion

            #region cbbNivelAcademico

            Ext.Net.JsonReader jsonReaderNivelAcademico = new Ext.Net.JsonReader()
            {
                IDProperty = "Id"
            };
            jsonReaderNivelAcademico.Fields.Add(new RecordField("Id"));
            jsonReaderNivelAcademico.Fields.Add(new RecordField("Nombre"));
            this.stoNivelAcademico.Reader.Add(jsonReaderNivelAcademico);

            Ext.Net.FieldTrigger triggerCleanNivelAcademico = new FieldTrigger()
            {
                Icon = Ext.Net.TriggerIcon.Clear,
                HideTrigger = true
            };

            this.cbbNivelAcademico.Triggers.Add(triggerCleanNivelAcademico);

            this.cbbNivelAcademico.FieldLabel = Recursos.Web.Textos.NivelAcademico;
            this.cbbNivelAcademico.AnchorHorizontal = "95%";
            this.cbbNivelAcademico.EmptyText = Recursos.Web.Textos.EmptyText;
            this.cbbNivelAcademico.DisplayField = "Nombre";
            this.cbbNivelAcademico.ValueField = "Id";
            this.cbbNivelAcademico.ForceSelection = true;
            this.cbbNivelAcademico.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbNivelAcademico.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbNivelAcademico.SelectOnFocus = true;
            this.cbbNivelAcademico.TypeAhead = true;
            this.cbbNivelAcademico.ItemSelector = ComboItemSelector;
            this.cbbNivelAcademico.Template.Html = ComboTemplateHtml;

            this.cbbNivelAcademico.Store.Add(this.stoNivelAcademico);

            this.cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";

            this.cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            this.cbbNivelAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            Ext.Net.Parameter extraNivelAcademico = new Ext.Net.Parameter()
            {
                Name = "NivelAcademico",
                Mode = ParameterMode.Raw,
                Value = String.Format("{0}_{1}.getValue()", this.ClientID, "cbbNivelAcademico")
            };

            #endregion

            #region cbbAreaFormacion

            Ext.Net.JsonReader jsonReaderAreaFormacion = new Ext.Net.JsonReader()
            {
                IDProperty = "Id"
            };
            jsonReaderAreaFormacion.Fields.Add(new RecordField("Id"));
            jsonReaderAreaFormacion.Fields.Add(new RecordField("Nombre"));
            this.stoAreaFormacion.Reader.Add(jsonReaderAreaFormacion);

            Ext.Net.FieldTrigger triggerCleanAreaFormacion = new FieldTrigger()
            {
                Icon = Ext.Net.TriggerIcon.Clear,
                HideTrigger = true
            };

            this.cbbAreaFormacion.Triggers.Add(triggerCleanAreaFormacion);

            this.cbbAreaFormacion.FieldLabel = Recursos.Web.Textos.AreaFormacion;
            this.cbbAreaFormacion.AnchorHorizontal = "95%";
            this.cbbAreaFormacion.EmptyText = Recursos.Web.Textos.EmptyText;
            this.cbbAreaFormacion.DisplayField = "Nombre";
            this.cbbAreaFormacion.ValueField = "Id";
            this.cbbAreaFormacion.ForceSelection = true;
            this.cbbAreaFormacion.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbAreaFormacion.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbAreaFormacion.SelectOnFocus = true;
            this.cbbAreaFormacion.TypeAhead = true;
            this.cbbAreaFormacion.ItemSelector = ComboItemSelector;
            this.cbbAreaFormacion.Template.Html = ComboTemplateHtml;

            this.cbbAreaFormacion.Store.Add(this.stoAreaFormacion);

            // Selecting an area posts back to cbbAreaFormacion_Select_Event. A load mask is shown
            // during the request and removed afterwards.
            cbbAreaFormacion.DirectEvents.Select.Event += new ComponentDirectEvent.DirectEventHandler(cbbAreaFormacion_Select_Event);
            this.cbbAreaFormacion.DirectEvents.Select.EventMask.ShowMask = true;
            this.cbbAreaFormacion.DirectEvents.Select.EventMask.MinDelay = 500;
            this.cbbAreaFormacion.DirectEvents.Select.EventMask.RemoveMask = true;
            
            //Peticion Evento Change
            Ext.Net.Parameter extraAreaFormacion = new Ext.Net.Parameter()
            {
                Name = "AreaFormacion",
                Mode = ParameterMode.Raw,
                Value = String.Format("{0}_{1}.getValue()", this.ClientID, "cbbAreaFormacion")
            };

            // The AreaFormacion parameter carries the selected area's Id as evaluated on the
            // client. The server handler reads it under exactly this name.
            this.cbbAreaFormacion.DirectEvents.Select.ExtraParams.Add(extraAreaFormacion);

            // On the client, choosing an area empties the unit store and resets the unit combo.
            // This keeps units of a previously chosen area from staying selected while the server
            // rebinds the store for the new area.
            this.cbbAreaFormacion.Listeners.Select.Handler = String.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); this.triggers[0].show(); ", this.ClientID, "stoUnidadAcademica","cbbUnidadAcademica");

            this.cbbAreaFormacion.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            // Any trigger click on the area combo first clears the unit store and the unit combo.
            // For the clear trigger (index 0), the area value is also cleared and its trigger
            // hidden. For example, clearing area 3 leaves both area and unit empty, and the unit
            // list stays empty until another area is chosen.
            this.cbbAreaFormacion.Listeners.TriggerClick.Handler = String.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); this.triggers[0].show(); if (index == 0) {3} ", this.ClientID, "stoUnidadAcademica", "cbbUnidadAcademica", "this.clearValue(); this.triggers[0].hide();");

            #endregion

            #region cbbTipoComponente

            Ext.Net.JsonReader jsonReaderTipoComponente = new Ext.Net.JsonReader()
            {
                IDProperty = "Id"
            };
            jsonReaderTipoComponente.Fields.Add(new RecordField("Id"));
            jsonReaderTipoComponente.Fields.Add(new RecordField("Nombre"));
            this.stoTipoComponente.Reader.Add(jsonReaderTipoComponente);

            Ext.Net.FieldTrigger triggerCleanTipoComponente = new FieldTrigger()
            {
                Icon = Ext.Net.TriggerIcon.Clear,
                HideTrigger = true
            };

            this.cbbTipoComponente.Triggers.Add(triggerCleanTipoComponente);

            this.cbbTipoComponente.FieldLabel = Recursos.Web.Textos.Tipo;
            this.cbbTipoComponente.AnchorHorizontal = "95%";
            this.cbbTipoComponente.EmptyText = Recursos.Web.Textos.EmptyText;
            this.cbbTipoComponente.DisplayField = "Nombre";
            this.cbbTipoComponente.ValueField = "Id";
            this.cbbTipoComponente.ForceSelection = true;
            this.cbbTipoComponente.TriggerAction = Ext.Net.TriggerAction.All;
            this.cbbTipoComponente.Mode = Ext.Net.DataLoadMode.Local;
            this.cbbTipoComponente.SelectOnFocus = true;
            this.cbbTipoComponente.TypeAhead = true;
            this.cbbTipoComponente.ItemSelector = ComboItemSelector;
            this.cbbTipoComponente.Template.Html = ComboTemplateHtml;

            this.cbbTipoComponente.Store.Add(this.stoTipoComponente);

            this.cbbTipoComponente.Listeners.Select.Handler = " this.triggers[0].show();";

            this.cbbTipoComponente.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";
            this.cbbTipoComponente.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            #endregion

            #region Campos

            #region  cfdCodigoNombre

            // The composite field puts code (width 100) and name (width 305) on one row under the
            // ComponenteEducativo label. The two text fields hide their own labels and use
            // EmptyText as hints.
            this.cfdCodigoNombre.AnchorHorizontal = "100%";
            this.cfdCodigoNombre.FieldLabel = Recursos.Web.Textos.ComponenteEducativo;

            this.txfCodigo.HideLabel = true;
            this.txfCodigo.EmptyText = Recursos.Web.Textos.Codigo;
            this.txfCodigo.Width = 100;
            // PropiedadObjeto links this field to the ComponenteEducativoCriteria property by
            // name. It is sent as a value, so it is emitted as a quoted string.
            this.txfCodigo.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", "ComponenteEducativoCriteria.Codigo", Ext.Net.ParameterMode.Value));

            this.txfNombre.HideLabel = true;
            this.txfNombre.EmptyText = Recursos.Web.Textos.Nombre;
            this.txfNombre.Width = 305;
            this.txfNombre.CustomConfig.Add(new Ext.Net.ConfigItem("PropiedadObjeto", "ComponenteEducativoCriteria.Nombre", Ext.Net.ParameterMode.Value));

            this.cfdCodigoNombre.Items.Add(this.txfCodigo);
            this.cfdCodigoNombre.Items.Add(this.txfNombre);
                #endregion
            #endregion

            #region Panel de Organización de Campos
            // Each row panel uses Column layout with two Form-layout columns of 0.5 each, so two
            // combos share a row at half width. The 95% anchor on each combo leaves a small gap
            // inside its column.
            Ext.Net.Panel pnlPrincipal = new Ext.Net.Panel()
            {
                Border = false,
                Layout = "Column",
                Height = 30
            };

            Ext.Net.Panel pnlPrincipal_Col1 = new Ext.Net.Panel()
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.5
            };

            Ext.Net.Panel pnlPrincipal_Col2 = new Ext.Net.Panel()
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.5
            };

            Ext.Net.Panel pnlSecundario = new Ext.Net.Panel()
            {
                Border = false,
                Layout = "Column",
                Height = 30
            };

            Ext.Net.Panel pnlSecundario_Col1 = new Ext.Net.Panel()
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.5
            };
            Ext.Net.Panel pnlSecundario_Col2 = new Ext.Net.Panel()
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.5
            };

            // As wired here, pnlPrincipal holds the area and level columns, and pnlSecundario
            // holds the unit and type columns.
            pnlPrincipal_Col1.Add(this.cbbAreaFormacion);
            pnlPrincipal_Col2.Add(this.cbbUnidadAcademica);
            pnlPrincipal.Add(pnlPrincipal_Col1);
            pnlSecundario.Add(pnlPrincipal_Col2);

            pnlSecundario_Col1.Add(this.cbbNivelAcademico);
            pnlSecundario_Col2.Add(this.cbbTipoComponente);
            pnlPrincipal.Add(pnlSecundario_Col1);
            pnlSecundario.Add(pnlSecundario_Col2);

            #endregion

            // Rows are added in this order, so the code-and-name row appears below the two combo
            // rows.
            contenedor.Items.Add(pnlPrincipal);
            contenedor.Items.Add(pnlSecundario);
            contenedor.Items.Add(cfdCodigoNombre);
        }

        /// <summary>
        /// Registers each filter widget with the name its value is sent under. These names must
        /// match the keys StoreGrid_RefreshData reads from e.Parameters.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new StoreParametros()
            {
                Item = this.cbbAreaFormacion,
                Parametro = "AreaFormacion"
            });

            extraParams.Add(new StoreParametros()
            {
                Item = this.cbbNivelAcademico,
                Parametro = "NivelAcademico"
            });

            extraParams.Add(new StoreParametros()
            {
                Item = this.cbbTipoComponente,
                Parametro = "TipoComponente"
            });

            extraParams.Add(new StoreParametros()
            {
                Item = this.cbbUnidadAcademica,
                Parametro = "UnidadAcademica"
            });

            extraParams.Add(new StoreParametros()
            {
                Item = this.txfCodigo,
                Parametro = "Codigo"
            });

            extraParams.Add(new StoreParametros()
            {
                Item = this.txfNombre,
                Parametro = "Nombre"
            });
        }

        /// <summary>
        /// Gives the four stores and four combos IDs derived from their field names through
        /// UtilidadesGenerales.GetName and setID. The JavaScript strings above refer to these
        /// stores and combos as ClientID, an underscore and the field name, so they expect the IDs
        /// to resolve under that pattern.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            this.stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => this.stoUnidadAcademica));
            this.stoTipoComponente.ID = setID(UtilidadesGenerales.GetName(() => this.stoTipoComponente));
            this.stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => this.stoNivelAcademico));
            this.stoAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => this.stoAreaFormacion));
            this.cbbAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => this.cbbAreaFormacion));
            this.cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => this.cbbNivelAcademico));
            this.cbbTipoComponente.ID = setID(UtilidadesGenerales.GetName(() => this.cbbTipoComponente));
            this.cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => this.cbbUnidadAcademica));
        }

        /// <summary>
        /// Describes the result grid, where NombrePropiedad names the result property shown in each
        /// column. Id is marked as the identifier and hidden, and Codigo has a fixed width of 100.
        /// The hidden columns carry extra properties such as CoeId, EjeFormacionNombre and
        /// CreditosAcademicos.
        /// </summary>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Id",
                EsPropiedadIdentificador = true,
                Etiqueta = Recursos.Web.Textos.Id,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "CoeId",
                Etiqueta = Recursos.Web.Textos.EstructuraCurricular,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Codigo",
                Etiqueta = Recursos.Web.Textos.Codigo,
                AnchoColumna = 100
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "Nombre",
                Etiqueta = Recursos.Web.Textos.Nombre,
                AutoExpandColumn = true
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "UnidadAcademicaNombre",
                Etiqueta = Recursos.Web.Textos.UnidadAcademica,
                AutoExpandColumn = true
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "NivelAcademicoNombre",
                Etiqueta = Recursos.Web.Textos.NivelAcademico,
                AutoExpandColumn = true
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "ComponenteTipoNombre",
                Etiqueta = Recursos.Web.Textos.Tipo,
                AutoExpandColumn = true
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "EjeFormacionId",
                AutoExpandColumn = true,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "EjeFormacionId",
                AutoExpandColumn = true,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "EjeFormacionNombre",
                AutoExpandColumn = true,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn()
            {
                NombrePropiedad = "CreditosAcademicos",
                AutoExpandColumn = true,
                EsVisible = false
            });
        }

        /// <summary>
        /// Generates validations from the ComponenteEducativoCriteria type and fills in titles only
        /// where none was set. It then binds the area, level and type lookup stores and subscribes
        /// StoreGrid_RefreshData to the grid refresh event. Each call adds another subscription.
        /// </summary>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            manejadorValidaciones.GenerarValidaciones(typeof(ComponenteEducativoCriteria));
            // An explicitly set Title or TitleGridResultados is kept; only empty ones take the
            // default resource text.
            this.Title = string.IsNullOrEmpty(this.Title) ? Nortebex.Syllabus.Recursos.Web.Titulos.ComponentesEducativos : this.Title;
            this.TitleGridResultados = string.IsNullOrEmpty(this.TitleGridResultados) ? Recursos.Web.Titulos.ResultadosBusqueda : this.TitleGridResultados;
            if (this.Configuracion != Configuraciones.Todos)
                this.Title = string.IsNullOrEmpty(this.Title) ? ManejoCriterios.GetTitulo(this.Configuracion) : this.Title;
            else
                this.Title = string.IsNullOrEmpty(this.Title) ? Nortebex.Syllabus.Recursos.Web.Titulos.ComponentesEducativos : this.Title ;

            // These three stores are bound once here. The unit store is not, since its contents
            // depend on the selected area.
            this.stoAreaFormacion.DataSource = AreaFormacionLookup.GetAreaFormacionLookup();
            this.stoAreaFormacion.DataBind();

            this.stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();
            this.stoNivelAcademico.DataBind();

            this.stoTipoComponente.DataSource = TipoComponenteLookup.GetNameValueList();
            this.stoTipoComponente.DataBind();


            this.EventStoreRefreshData += this.StoreGrid_RefreshData;   
        }

        /// <summary>
        /// Builds the search criteria from the refresh request and binds the results. Numeric
        /// filters are parsed leniently and text filters are copied as sent. The query runs only
        /// when the criteria pass their own validation rules; otherwise the broken rules are shown
        /// to the user in an alert.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            try
            {
                ComponenteEducativoCriteria criteria = ComponenteEducativoCriteria.New();
                // A Start of -1 is treated as 0. Any other Start is passed on unchanged, together
                // with e.Limit.
                int pageIndex = e.Start != -1 ? e.Start : 0;
                int tmpId;
                // TryParse leaves 0 on null, empty or non-numeric input, and the assignments below
                // turn 0 into null. For example, "7" becomes 7 and filters by that Id, while "" or
                // "abc" becomes null and drops that filter.
                int.TryParse(e.Parameters["AreaFormacion"], out tmpId);
                int tmpUnidadAcademica;
                int.TryParse(e.Parameters["UnidadAcademica"], out tmpUnidadAcademica);
                int tmpNivelAcademico;
                int.TryParse(e.Parameters["NivelAcademico"], out tmpNivelAcademico);
                int tmpTipoComponente;
                int.TryParse(e.Parameters["TipoComponente"], out tmpTipoComponente);

                if (this.Configuracion == Configuraciones.Configurados)
                {
                    criteria.ConConfiguraciones = ManejoCriterios.GetRecurso(this.Configuracion);
                }

                // An Id of 0 cannot be searched for, since 0 also stands for no selection.
                criteria.AreaFormacionId = (tmpId != 0) ? (int?)tmpId : null;
                criteria.UnidadAcademicaId = (tmpUnidadAcademica != 0) ? (int?)tmpUnidadAcademica : null;
                criteria.NivelAcademicoId = (tmpNivelAcademico != 0) ? (int?)tmpNivelAcademico : null;
                criteria.ComponenteTipoId = (tmpTipoComponente != 0) ? (int?)tmpTipoComponente : null;

                criteria.Nombre = e.Parameters["Nombre"];
                criteria.Codigo = e.Parameters["Codigo"];

                // IsValid reflects the rules on ComponenteEducativoCriteria. When it is false,
                // nothing is queried or bound.
                if (criteria.IsValid)
                {

                    // e.Total is set from TotalResultSetCount so the grid can page through the
                    // results.
                    ComponenteEducativoList lista = ComponenteEducativoList.Get(criteria, pageIndex, e.Limit);
                    e.Total = lista.TotalResultSetCount;
                    DataSource = lista;
                    DataBind();

                    // A count of zero still binds the empty list, then shows an informational
                    // message.
                    if (lista.TotalResultSetCount == 0)
                        Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo", Recursos.Web.Mensajes.NoExisteDatosBusqueda);
                }
                else
                {
                    // The broken rules are turned into text with ToString and shown through the
                    // client-side Sy.showMsgAlerta function.
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta", criteria.BrokenRulesCollection.ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the direct-request helper, so a failed query does not propagate
                // out of the refresh handler.
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        #endregion

    }
}
