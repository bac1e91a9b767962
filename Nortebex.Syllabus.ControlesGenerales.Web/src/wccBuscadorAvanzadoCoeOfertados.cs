/*
 * Builds an Ext.Net advanced search form for offered educational components and answers its grid
 * refreshes. The form has four remote combo boxes (academic period, academic level, modality,
 * component type) and code and name text fields. The overrides of wccBuscadorAvanzadoBase all work
 * on the same instance fields, so the IDs, layout, parameter list and data binding refer to the
 * same controls. Client-side parameter names registered for the grid store are read back by
 * StoreGrid_RefreshData. That method turns them into a ComponenteEducativoOfertadoAvanzadoCriteria
 * and binds a page of results or shows a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using Ext.Net;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Framework.Web;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Infrastructure.Mapping;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Designer tag for the search control. The class only fills in the hooks of its base class:
    /// controls, store parameters, element IDs, grid columns, initial configuration and the refresh
    /// handler.
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorAvanzadoCoeOfertados runat=server></{0}:wccBuscadorAvanzadoCoeOfertados>")]
    public class wccBuscadorAvanzadoCoeOfertados : wccBuscadorAvanzadoBase
    {
        #region Variables


        /// <summary>
        /// Free-text filters for component code and name, sent to the grid store as the "Codigo"
        /// and "Nombre" parameters.
        /// </summary>
        TextField txfCodigo = new TextField();
        TextField txfNombre = new TextField();

        /// <summary>
        /// Filter combos. Each one is bound to the store of the same topic, and its selected Id
        /// travels to the server under the parameter name registered in ClienteCriteriaParametros.
        /// </summary>
        ComboBox cbbPeriodoAcademico = new ComboBox();
        ComboBox cbbNivelAcademico = new ComboBox();
        ComboBox cbbModalidad = new ComboBox();
        ComboBox cbbTipoComponente = new ComboBox();

        /// <summary>
        /// Lookup stores. Their JsonReaders are set up in ClienteCriteriaControles, and they are
        /// filled in ClienteConfiguracionInicial.
        /// </summary>
        Store stoPeriodoAcademico = new Store();
        Store stoNivelAcademico = new Store();
        Store stoModalidad = new Store();
        Store stoTipoComponente = new Store();

        /// <summary>
        /// Holds the code and name text boxes side by side under a single field label.
        /// </summary>
        CompositeField cfdCodigoNombre = new CompositeField();
        
        /// <summary>
        /// Prefix of the "PropiedadObjeto" keys put on the text fields. With the default value the
        /// code field gets "ComponenteEducativoOfertadoAvanzadoCriteria.Codigo", which matches the
        /// type passed to GenerarValidaciones.
        /// </summary>
        string _ClassNameValidacion = typeof(ComponenteEducativoOfertadoAvanzadoCriteria).Name;

        #endregion

        #region Propiedades

        #region Private

        /// <summary>
        /// Static instance shared by all controls of this class. It is used only as a target inside
        /// the lambdas given to GetName, to get property names without string literals.
        /// </summary>
        private static readonly ComponenteEducativoOfertadoAvanzadoCriteria InstanceComponenteEducativoOfertadoAvanzadoCriteria = ComponenteEducativoOfertadoAvanzadoCriteria.New();

        #endregion

        #region Public

        /// <summary>
        /// Changing this value alters the validation keys only if it is set before
        /// ClienteCriteriaControles builds them.
        /// </summary>
        public string ClassNameValidacion
        {
            get { return _ClassNameValidacion; }
            set { _ClassNameValidacion = value; }
        }

        #endregion

        #endregion

        #region Metodos

        #region Bases

        /// <summary>
        /// Each of the four combos is configured the same way: a reader with Id/Nombre fields, a
        /// hidden clear trigger, remote loading, the base item template and a Raw select parameter.
        /// They are then placed in two rows of two half-width columns, above the code/name row.
        /// </summary>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            // Formulario
            #region Periodo Academico

            JsonReader readerStateCiudad = new JsonReader
            {
                IDProperty = "Id",
            };
            // The reader fields match DisplayField "Nombre" and ValueField "Id" set below, so the
            // record Id becomes the combo value.
            readerStateCiudad.Fields.Add(new RecordField("Id"));
            readerStateCiudad.Fields.Add(new RecordField("Nombre"));
            stoPeriodoAcademico.Reader.Add(readerStateCiudad);

            // The clear trigger starts hidden. The client listeners below show it after a
            // selection and hide it again once the value is cleared.
            FieldTrigger fltrigger = new FieldTrigger
            {
                Icon = TriggerIcon.Clear,
                HideTrigger = true
            };
            cbbPeriodoAcademico.Triggers.Add(fltrigger);

            // Only the period combo widens its label to 150; the other combos keep the default
            // label width.
            cbbPeriodoAcademico.LabelWidth = 150;
            cbbPeriodoAcademico.FieldLabel = Textos.PeriodoAcademico;
            cbbPeriodoAcademico.AnchorHorizontal = "95%"; ;
            cbbPeriodoAcademico.EmptyText = Textos.EmptyText;
            cbbPeriodoAcademico.DisplayField = "Nombre";
            cbbPeriodoAcademico.ValueField = "Id";
            cbbPeriodoAcademico.ForceSelection = true;
            cbbPeriodoAcademico.TriggerAction = TriggerAction.All;
            // With remote mode and TriggerAction.All, opening the list queries the store for all
            // items rather than only those matching the typed text.
            cbbPeriodoAcademico.Mode = DataLoadMode.Remote;
            cbbPeriodoAcademico.SelectOnFocus = true;
            cbbPeriodoAcademico.TypeAhead = true;

            cbbPeriodoAcademico.ItemSelector = ComboItemSelector;
            cbbPeriodoAcademico.Template.Html = ComboTemplateHtml;

            cbbPeriodoAcademico.Store.Add(stoPeriodoAcademico);

            // In these scripts, triggers[0] is the clear trigger added above. BeforeSelect shows
            // or hides it depending on whether the raw text is empty.
            cbbPeriodoAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbPeriodoAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            // Clicking trigger index 0 empties the value and hides the trigger again, leaving the
            // combo blank for the next search.
            cbbPeriodoAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            // Raw mode emits the value as a JavaScript expression evaluated in the browser, for
            // example "ctl01_cbbPeriodoAcademico.getValue()" when ClientID is "ctl01". The literal
            // field name must stay in step with the ID assigned in ClienteDefinicionIds.
            Parameter paraTipoCiudad = new Parameter();
            paraTipoCiudad.Name = "PeriodoAcademico";
            paraTipoCiudad.Mode = ParameterMode.Raw;
            paraTipoCiudad.Value = ClientID + "_" + "cbbPeriodoAcademico" + ".getValue()";

            // Sends the current period Id along with the combo's Select direct event.
            cbbPeriodoAcademico.DirectEvents.Select.ExtraParams.Add(paraTipoCiudad);

            cbbPeriodoAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            #endregion
            #region Nivel Academico

            // Academic level combo: same pattern as the period combo, without the wider label.
            JsonReader readerLNivelAcademico = new JsonReader
            {
                IDProperty = "Id",
            };
            readerLNivelAcademico.Fields.Add(new RecordField("Id"));
            readerLNivelAcademico.Fields.Add(new RecordField("Nombre"));
            stoNivelAcademico.Reader.Add(readerLNivelAcademico);

            FieldTrigger fltriggerNivel = new FieldTrigger
            {
                Icon = TriggerIcon.Clear,
                HideTrigger = true
            };
            cbbNivelAcademico.Triggers.Add(fltriggerNivel);

          
            cbbNivelAcademico.FieldLabel = Textos.NivelAcademico;
            cbbNivelAcademico.AnchorHorizontal = "95%"; ;
            cbbNivelAcademico.EmptyText = Textos.EmptyText;
            cbbNivelAcademico.DisplayField = "Nombre";
            cbbNivelAcademico.ValueField = "Id";
            cbbNivelAcademico.ForceSelection = true;
            cbbNivelAcademico.TriggerAction = TriggerAction.All;
            cbbNivelAcademico.Mode = DataLoadMode.Remote;
            cbbNivelAcademico.SelectOnFocus = true;
            cbbNivelAcademico.TypeAhead = true;

            cbbNivelAcademico.ItemSelector = ComboItemSelector;
            cbbNivelAcademico.Template.Html = ComboTemplateHtml;

            cbbNivelAcademico.Store.Add(stoNivelAcademico);

            cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            cbbNivelAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            Parameter paraNivelAc = new Parameter();
            paraNivelAc.Name = "NivelAcademico";
            paraNivelAc.Mode = ParameterMode.Raw;
            // Same Raw expression pattern. Renaming cbbNivelAcademico changes its ID through
            // GetName, but not this string literal.
            paraNivelAc.Value = ClientID + "_" + "cbbNivelAcademico" + ".getValue()";

            cbbNivelAcademico.DirectEvents.Select.ExtraParams.Add(paraNivelAc);

            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            #endregion
            #region Modalidad


            // Modality combo, configured like the academic level combo.
            JsonReader readervModalidad = new JsonReader
            {
                IDProperty = "Id",
            };
            readervModalidad.Fields.Add(new RecordField("Id"));
            readervModalidad.Fields.Add(new RecordField("Nombre"));
            stoModalidad.Reader.Add(readervModalidad);

            FieldTrigger fltriggerModalidad = new FieldTrigger
            {
                Icon = TriggerIcon.Clear,
                HideTrigger = true
            };
            cbbModalidad.Triggers.Add(fltriggerModalidad);


            cbbModalidad.FieldLabel = Textos.Modalidad;
            cbbModalidad.AnchorHorizontal = "95%"; ;
            cbbModalidad.EmptyText = Textos.EmptyText;
            cbbModalidad.DisplayField = "Nombre";
            cbbModalidad.ValueField = "Id";
            cbbModalidad.ForceSelection = true;
            cbbModalidad.TriggerAction = TriggerAction.All;
            cbbModalidad.Mode = DataLoadMode.Remote;
            cbbModalidad.SelectOnFocus = true;
            cbbModalidad.TypeAhead = true;

            cbbModalidad.ItemSelector = ComboItemSelector;
            cbbModalidad.Template.Html = ComboTemplateHtml;

            cbbModalidad.Store.Add(stoModalidad);

            cbbModalidad.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbModalidad.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            cbbModalidad.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            Parameter paraMod = new Parameter();
            paraMod.Name = "Modalidad";
            paraMod.Mode = ParameterMode.Raw;
            paraMod.Value = ClientID + "_" + "cbbModalidad" + ".getValue()";

            cbbModalidad.DirectEvents.Select.ExtraParams.Add(paraMod);

            cbbModalidad.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            #endregion
            #region Tipo Componente

            // Component type combo, configured like the others. ClienteConfiguracionInicial may
            // preselect a value in it.
            JsonReader readervTipoComponente = new JsonReader
            {
                IDProperty = "Id",
            };
            readervTipoComponente.Fields.Add(new RecordField("Id"));
            readervTipoComponente.Fields.Add(new RecordField("Nombre"));
            stoTipoComponente.Reader.Add(readervTipoComponente);

            FieldTrigger fltriggerTipoComponente = new FieldTrigger
            {
                Icon = TriggerIcon.Clear,
                HideTrigger = true
            };
            cbbTipoComponente.Triggers.Add(fltriggerTipoComponente);


            cbbTipoComponente.FieldLabel = Textos.Tipo;
            cbbTipoComponente.AnchorHorizontal = "95%"; ;
            cbbTipoComponente.EmptyText = Textos.EmptyText;
            cbbTipoComponente.DisplayField = "Nombre";
            cbbTipoComponente.ValueField = "Id";
            cbbTipoComponente.ForceSelection = true;
            cbbTipoComponente.TriggerAction = TriggerAction.All;
            cbbTipoComponente.Mode = DataLoadMode.Remote;
            cbbTipoComponente.SelectOnFocus = true;
            cbbTipoComponente.TypeAhead = true;

            cbbTipoComponente.ItemSelector = ComboItemSelector;
            cbbTipoComponente.Template.Html = ComboTemplateHtml;

            cbbTipoComponente.Store.Add(stoTipoComponente);

            cbbTipoComponente.Listeners.Select.Handler = " this.triggers[0].show();";
            cbbTipoComponente.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            cbbTipoComponente.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";

            Parameter paraTipCom = new Parameter();
            paraTipCom.Name = "TipoComponente";
            paraTipCom.Mode = ParameterMode.Raw;
            paraTipCom.Value = ClientID + "_" + "cbbTipoComponente" + ".getValue()";

            cbbTipoComponente.DirectEvents.Select.ExtraParams.Add(paraTipCom);

            cbbTipoComponente.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            #endregion

            // Row holding code and name; it spans the full form width, unlike the half-width combo
            // columns.
            cfdCodigoNombre.AnchorHorizontal = "100%";
            cfdCodigoNombre.FieldLabel = Textos.ComponenteEducativo;

            txfCodigo.HideLabel = true;
            txfCodigo.EmptyText = Textos.Codigo;
            txfCodigo.Width = 100;
            // "PropiedadObjeto" ties the field to the Codigo property of the criteria class, so
            // the validations generated from that class can be matched to this input.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", ClassNameValidacion + "." + UtilidadesGenerales.GetName(() => InstanceComponenteEducativoOfertadoAvanzadoCriteria.Codigo), ParameterMode.Value));

            txfNombre.HideLabel = true;
            txfNombre.EmptyText = Textos.Nombre;
            // The name box is wider (305) than the code box (100) inside the shared composite row.
            txfNombre.Width = 305;
            txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", ClassNameValidacion + "." + UtilidadesGenerales.GetName(() => InstanceComponenteEducativoOfertadoAvanzadoCriteria.Nombre), ParameterMode.Value));

            cfdCodigoNombre.Items.Add(txfCodigo);
            cfdCodigoNombre.Items.Add(txfNombre);

            // First row: a Column-layout panel 30 high holding two Form panels of ColumnWidth 0.5
            // each, for period and level.
            Panel pnlContenidoIzquierda = new Panel();
            pnlContenidoIzquierda.Border = false;
            pnlContenidoIzquierda.Layout = "Column";
            pnlContenidoIzquierda.Height = 30;

            Panel pnlPeriodoAcademicoIzquierda = new Panel();
            pnlPeriodoAcademicoIzquierda.Border = false;
            pnlPeriodoAcademicoIzquierda.Layout = "Form";
            pnlPeriodoAcademicoIzquierda.ColumnWidth = .5;

            Panel pnlNivelAcademicoIzquierda = new Panel();
            pnlNivelAcademicoIzquierda.Border = false;
            pnlNivelAcademicoIzquierda.Layout = "Form";
            pnlNivelAcademicoIzquierda.ColumnWidth = .5;

            // Second row: the same structure, holding modality and component type.
            Panel pnlPeriodoDerecha = new Panel();
            pnlPeriodoDerecha.Border = false;
            pnlPeriodoDerecha.Layout = "Column";
            pnlPeriodoDerecha.Height = 30;

            Panel pnlPeriodoAcademicoTercera = new Panel();
            pnlPeriodoAcademicoTercera.Border = false;
            pnlPeriodoAcademicoTercera.Layout = "Form";
            pnlPeriodoAcademicoTercera.ColumnWidth = .5;

            Panel pnlTipoC = new Panel();
            pnlTipoC.Border = false;
            pnlTipoC.Layout = "Form";
            pnlTipoC.ColumnWidth = .5;


            // Within each column panel, the order of Add decides left and right: period left,
            // level right; modality left, type right.
            pnlPeriodoAcademicoIzquierda.Add(cbbPeriodoAcademico);
            pnlNivelAcademicoIzquierda.Add(cbbNivelAcademico);
            pnlContenidoIzquierda.Add(pnlPeriodoAcademicoIzquierda);

            pnlPeriodoDerecha.Add(pnlPeriodoAcademicoTercera);
            pnlPeriodoAcademicoTercera.Add(cbbModalidad);

            pnlTipoC.Add(cbbTipoComponente);
            pnlContenidoIzquierda.Add(pnlNivelAcademicoIzquierda);
            pnlPeriodoDerecha.Add(pnlTipoC);

            // Rows are stacked top to bottom in the container in this order: period/level,
            // modality/type, code/name.
            contenedor.Items.Add(pnlContenidoIzquierda);
            contenedor.Items.Add(pnlPeriodoDerecha);
            contenedor.Items.Add(cfdCodigoNombre);
        }

        /// <summary>
        /// Registers each control with the parameter name sent on grid refresh. These names are the
        /// exact keys read from e.Parameters in StoreGrid_RefreshData, so both sides must change
        /// together.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new StoreParametros
            {
                Item = cbbPeriodoAcademico,
                Parametro = "PeriodoAcademico"
            });

            extraParams.Add(new StoreParametros
            {
                Item = cbbNivelAcademico,
                Parametro = "NivelAcademico"
            });
            extraParams.Add(new StoreParametros
            {
                Item = cbbModalidad,
                Parametro = "Modalidad"
            });
            extraParams.Add(new StoreParametros
            {
                Item = cbbTipoComponente,
                Parametro = "TipoComponente"
            });
            extraParams.Add(new StoreParametros
            {
                Item = txfCodigo,
                Parametro = "Codigo"
            });
            extraParams.Add(new StoreParametros
            {
                Item = txfNombre,
                Parametro = "Nombre"
            });

        }

        /// <summary>
        /// IDs come from setID applied to each field's own name via GetName. Renaming a field
        /// therefore changes its ID, and the Raw getValue expressions built from literals must
        /// follow.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            stoPeriodoAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoPeriodoAcademico));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoNivelAcademico));
            stoModalidad.ID = setID(UtilidadesGenerales.GetName(() => stoModalidad));
            stoTipoComponente.ID = setID(UtilidadesGenerales.GetName(() => stoTipoComponente));

            cbbPeriodoAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbPeriodoAcademico));
            cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            cbbModalidad.ID = setID(UtilidadesGenerales.GetName(() => cbbModalidad));
            cbbTipoComponente.ID = setID(UtilidadesGenerales.GetName(() => cbbTipoComponente));

            txfCodigo.ID = setID(UtilidadesGenerales.GetName(() => txfCodigo));
            txfNombre.ID = setID(UtilidadesGenerales.GetName(() => txfNombre));
        }

        /// <summary>
        /// Defines the result grid columns in display order. Two of them are hidden, and one uses a
        /// client-side renderer.
        /// </summary>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // Id is kept hidden and is not the identifier column.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Id",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Id,
                EsVisible = false
            });
            // OfertaId is the one column flagged as identifier, and it is also hidden.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "OfertaId",
                EsPropiedadIdentificador = true,
                Etiqueta = Textos.Oferta,
                EsVisible = false
            });
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Codigo",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Codigo
            });
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Nombre",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Nombre
            });
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Modalidad",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Modalidad
            });
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "PeriodoAcademico",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.PeriodoAcademico
            });
            // Responsable cells are formatted in the browser by the named JavaScript function
            // instead of showing the raw value.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Responsable",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.ResponsableOferta,
                Render = new Renderer
                {
                    Fn = "Syllabus.Js.RenderResponsableOferta"
                }
            });
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Etiqueta",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Etiqueta
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "NivelAcademico",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.NivelAcademico
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Tipo",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Tipo
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "CreditosAcademicos",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.CreditosAcademicos
            });
        }

        /// <summary>
        /// Generates validations from the criteria type and fills the three lookup stores plus the
        /// type store. It also hooks the refresh handler and may preselect a component type.
        /// </summary>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // Validaciones
            manejadorValidaciones.GenerarValidaciones(typeof(ComponenteEducativoOfertadoAvanzadoCriteria));

            // Titles set by the page are kept; the defaults apply only when they are null or
            // empty.
            Title = String.IsNullOrEmpty(Title) ? Titulos.ComponentesEducativos : Title;
            TitleGridResultados = String.IsNullOrEmpty(TitleGridResultados) ? Titulos.ResultadosBusqueda : TitleGridResultados;

            stoPeriodoAcademico.DataSource=PeriodoAcademicoList.GetPeriodosAcademicosList();
            stoPeriodoAcademico.DataBind();

            stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();
            stoNivelAcademico.DataBind();

            stoModalidad.DataSource = ModalidadEstudioLookup.GetNameValueList();
            stoModalidad.DataBind();

            // Connects the base refresh event to StoreGrid_RefreshData so grid reloads run the
            // search below.
            EventStoreRefreshData += StoreGrid_RefreshData;

            var CoeTipos = TipoComponenteLookup.GetNameValueList();

            stoTipoComponente.DataSource = CoeTipos;
            stoTipoComponente.DataBind();

            // Preselects the type whose Codigo is "FORMAL". If the list is not empty but has no
            // such code, First throws InvalidOperationException.
            if (CoeTipos.Count > 0) 
            {
                int CoeTipoId = CoeTipos.Where(coe => coe.Codigo == "FORMAL").First().Id;
                cbbTipoComponente.SetValue(CoeTipoId);
            }


        }

        #endregion

        #region Personalizadas

        /// <summary>
        /// Builds a fresh criteria from the client parameters on every refresh. If it passes its
        /// rules, it loads one page of results; otherwise it shows the broken rules.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            ComponenteEducativoOfertadoAvanzadoCriteria newCriteria = ComponenteEducativoOfertadoAvanzadoCriteria.New();

            int PeriodoAcademicoId;
            // TryParse leaves 0 when the parameter is null, empty or not a number. For example, a
            // cleared combo sends "" and ends up as 0.
            int.TryParse(e.Parameters["PeriodoAcademico"], out PeriodoAcademicoId);

            int NivelAcademicoId;
            int.TryParse(e.Parameters["NivelAcademico"], out NivelAcademicoId);

            int ModalidadId;
            int.TryParse(e.Parameters["Modalidad"], out ModalidadId);

            int TipoComponenteId;
            int.TryParse(e.Parameters["TipoComponente"], out TipoComponenteId);

            // Zero is turned into null, so that filter is left unset. An Id of 0 can never be used
            // as a filter value.
            newCriteria.PeriodoAcademicoId = PeriodoAcademicoId == 0 ? (int?)null : PeriodoAcademicoId;
            newCriteria.NivelAcademicoId = NivelAcademicoId == 0 ? (int?)null : NivelAcademicoId;
            newCriteria.ModalidadId = ModalidadId == 0 ? (int?)null : ModalidadId;
            newCriteria.ComponenteTipoId = TipoComponenteId == 0 ? (int?)null : TipoComponenteId;
            // Name and code are copied as sent, without trimming, and are checked by the
            // criteria's own rules.
            newCriteria.Nombre = e.Parameters["Nombre"];
            newCriteria.Codigo = e.Parameters["Codigo"];
            
            // IsValid evaluates the criteria business rules; when any fails, no query runs.
            if (newCriteria.IsValid)
            {
                // e.Start and e.Limit give the page window requested by the grid pager.
                // TotalResultSetCount is the full match count the pager needs for its page total.
                var blComponenteEducativoOfertadoAvanzadoList = Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL.ComponenteEducativoOfertadoList.Get(newCriteria, e.Start, e.Limit);
                e.Total = blComponenteEducativoOfertadoAvanzadoList.TotalResultSetCount;
                DataSource = blComponenteEducativoOfertadoAvanzadoList;
                DataBind();

                // A valid search with no matches binds an empty page and tells the user that no
                // data was found.
                if (blComponenteEducativoOfertadoAvanzadoList.TotalResultSetCount == 0)
                    ExtNet.Js.Call("Sy.showMsgInformativo", Mensajes.NoExisteDatosBusqueda);
            }           
            else
            {
                // Shows the text of all broken rules as a client alert instead of loading data.
                ExtNet.Js.Call("Sy.showMsgAlerta", newCriteria.BrokenRulesCollection.ToString());
            }
        }

        #endregion

        #endregion
        
    }
}
