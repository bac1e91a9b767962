using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;
using System.Linq.Expressions;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.Framework.Web.UI;
using Csla;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [ToolboxData("<{0}:wccBuscadorAvanzadoComponentesEducativos runat=server></{0}:wccBuscadorAvanzadoComponentesEducativos>")]
    public class wccBuscadorAvanzadoComponentesEducativos : wccBuscadorAvanzadoBase
    {
        #region Campos        
        private TextField txfCodigo = new TextField();
        private TextField txfNombre = new TextField();
        private CompositeField cfdCodigoNombre = new CompositeField();

        private ComboBox cbbUnidadAcademica = new ComboBox();
        private ComboBox cbbNivelAcademico = new ComboBox();
        private ComboBox cbbAreaFormacion = new ComboBox();
        private ComboBox cbbProgramaAcademico = new ComboBox();

        private Store stoUnidadAcademica = new Store();
        private Store stoNivelAcademico = new Store();
        private Store stoAreaFormacion = new Store();
        private Store stoProgramaAcademico = new Store();

        #region Configuracion

        private Configuraciones _configuracion = Configuraciones.Todos;

        public Configuraciones Configuracion
        {
            get { return _configuracion; }
            set { _configuracion = value; }
        }

        #endregion

       //el cliente usa este metodo para declarar sus conrroles a usar 
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            #region "Campos de busqueda"
            #region "Criteria UnidadAcademica"

            JsonReader jrUnidadAcademica = new JsonReader() { IDProperty = "Id" };
            jrUnidadAcademica.Fields.Add(new RecordField("Id"));
            jrUnidadAcademica.Fields.Add(new RecordField("Nombre"));
            stoUnidadAcademica.Reader.Add(jrUnidadAcademica);

            //el trigger es el que contiene la "x" para borrar y la flesita para abrir el combo
            FieldTrigger TriggerUnidadAcademica = new FieldTrigger() { Icon = TriggerIcon.Clear, HideTrigger = true };

            //se crea el triiger
            cbbUnidadAcademica.Triggers.Add(TriggerUnidadAcademica);

            //le ponemos nombre al objeto de criterio busqueda
            cbbUnidadAcademica.FieldLabel = Textos.UnidadAcademica;            
            cbbUnidadAcademica.AnchorHorizontal = "95%";
            cbbUnidadAcademica.EmptyText = Textos.EmptyText;

            //habilita el autocompletado , se le da autofoco , la busqueda se hara por defecto en base a los field alias de columns
            cbbUnidadAcademica.DisplayField = "Nombre";
            cbbUnidadAcademica.ValueField = "Id";
            cbbUnidadAcademica.ForceSelection = true;
            cbbUnidadAcademica.TriggerAction = TriggerAction.All;
            // Local mode filters the rows already in the store, so this combo only offers what the
            // server has bound to it.
            cbbUnidadAcademica.Mode = DataLoadMode.Local;
            cbbUnidadAcademica.SelectOnFocus = true;
            cbbUnidadAcademica.TypeAhead = true;

            //template para seleccionar
            cbbUnidadAcademica.ItemSelector = this.ComboItemSelector;
            cbbUnidadAcademica.Template.Html = this.ComboTemplateHtml;

            //se le añade datasource-store creado
            cbbUnidadAcademica.Store.Add(this.stoUnidadAcademica);

            //evento que filtra el programa academico por unidad academica
            cbbUnidadAcademica.DirectEvents.Select.Event += cbbUnidadAcademica_Select_Event;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.ShowMask = true;
            // The mask stays at least 500 ms, so it does not flash during fast reloads.
            cbbUnidadAcademica.DirectEvents.Select.EventMask.MinDelay = 500;
            cbbUnidadAcademica.DirectEvents.Select.EventMask.RemoveMask = true;

            //se añaden parametros para el filtrado de programa academico
            Parameter pmaUnidadAcademica = new Parameter()
            {
                Name = "UnidadAcademica",
                Mode = ParameterMode.Raw,
                Value = String.Format("{0}_{1}.getValue()", this.ClientID, "cbbUnidadAcademica")
            };
            cbbUnidadAcademica.DirectEvents.Select.ExtraParams.Add(pmaUnidadAcademica);           

            //evento select u on cnahge cuando se ecoga una unidad academica se debe borrar campso dependientes y habilitar le boton de clear
            cbbUnidadAcademica.Listeners.Select.Handler = String.Format("{0}_{1}.removeAll(); this.triggers[0].show();", this.ClientID, "stoProgramaAcademico");

            //evento para poder deshabilitar aun que youa aa escrito en el comboqie no es valido
            cbbUnidadAcademica.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            //evento para decetar click en el trigger
            cbbUnidadAcademica.Listeners.TriggerClick.Handler = String.Format("{0}_{1}.removeAll(); this.triggers[0].show(); {0}_{3}.reset() ; if (index == 0) {2}",
                                                                                    this.ClientID, "stoProgramaAcademico", "this.clearValue(); this.triggers[0].hide();",
                                                                                    "cbbProgramaAcademico");               
            

            #endregion

            #region "Criteria Nivel Academico"

            JsonReader jrNivelAcademico = new JsonReader() { IDProperty = "Id" };
            jrNivelAcademico.Fields.Add(new RecordField("Id"));
            jrNivelAcademico.Fields.Add(new RecordField("Nombre"));
            stoNivelAcademico.Reader.Add(jrNivelAcademico);


            //el trigger es el que contiene la "x" para borrar y la flesita para abrir el combo
            FieldTrigger TriggerNivelAcademico = new FieldTrigger() { Icon = TriggerIcon.Clear, HideTrigger = true };

            //se crea el triiger
            cbbNivelAcademico.Triggers.Add(TriggerNivelAcademico);

            //le ponemos nombre al objeto de criterio busqueda
            cbbNivelAcademico.FieldLabel = Textos.NivelAcademico;                        
            cbbNivelAcademico.AnchorHorizontal = "95%";
            cbbNivelAcademico.EmptyText = Textos.EmptyText;

            //habilita el autocompletado , se le da autofoco , la busqueda se hara por defecto en base a los field alias de columns
            cbbNivelAcademico.DisplayField = "Nombre";
            cbbNivelAcademico.ValueField = "Id";
            cbbNivelAcademico.ForceSelection = true;
            cbbNivelAcademico.TriggerAction = TriggerAction.All;
            cbbNivelAcademico.Mode = DataLoadMode.Local;
            cbbNivelAcademico.SelectOnFocus = true;
            cbbNivelAcademico.TypeAhead = true;

            //template para seleccionar
            cbbNivelAcademico.ItemSelector = this.ComboItemSelector;
            cbbNivelAcademico.Template.Html = this.ComboTemplateHtml;

            //se le añade datasource-store creado
            cbbNivelAcademico.Store.Add(stoNivelAcademico);

            //evento select u on cnahge cuando se ecoga un nivel academico se debe habilitar le boton de clear            
            cbbNivelAcademico.Listeners.Select.Handler = " this.triggers[0].show();";

            //evento para poder deshabilitar aun que youa aa escrito en el comboqie no es valido            
            cbbNivelAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            //evento para decetar click en el trigger            
            cbbNivelAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";


            #endregion

            #region "Criteria AreaFormacion"

            JsonReader jrAreaFormacion = new JsonReader() { IDProperty = "Id" };
            jrAreaFormacion.Fields.Add(new RecordField("Id"));
            jrAreaFormacion.Fields.Add(new RecordField("Nombre"));
            stoAreaFormacion.Reader.Add(jrAreaFormacion);

            //el trigger es el que contiene la "x" para borrar y la flesita para abrir el combo
            FieldTrigger TriggerAreaFormacion = new FieldTrigger() { Icon = TriggerIcon.Clear, HideTrigger = true };

            //se crea el triiger
            cbbAreaFormacion.Triggers.Add(TriggerAreaFormacion);

            //le ponemos nombre al objeto de criterio busqueda
            cbbAreaFormacion.FieldLabel = Textos.AreaFormacion;
            cbbAreaFormacion.AnchorHorizontal = "95%";
            cbbAreaFormacion.EmptyText = Textos.EmptyText;

            //habilita el autocompletado , se le da autofoco , la busqueda se hara por defecto en base a los field alias de columns
            cbbAreaFormacion.DisplayField = "Nombre";
            cbbAreaFormacion.ValueField = "Id";
            cbbAreaFormacion.ForceSelection = true;
            cbbAreaFormacion.TriggerAction = TriggerAction.All;
            cbbAreaFormacion.Mode = DataLoadMode.Local;
            cbbAreaFormacion.SelectOnFocus = true;
            cbbAreaFormacion.TypeAhead = true;

            //template para seleccionar
            cbbAreaFormacion.ItemSelector = this.ComboItemSelector;
            cbbAreaFormacion.Template.Html = this.ComboTemplateHtml;

            //se le añade datasource-store creado
            cbbAreaFormacion.Store.Add(stoAreaFormacion);

            //evento que filtra la unidad academica por areafomrcion
            cbbAreaFormacion.DirectEvents.Select.Event += cbbAreaFormacion_Select_Event;
            cbbAreaFormacion.DirectEvents.Select.EventMask.ShowMask = true;
            cbbAreaFormacion.DirectEvents.Select.EventMask.MinDelay = 500;
            cbbAreaFormacion.DirectEvents.Select.EventMask.RemoveMask = true;

            //se añaden parametros para el filtrado de unidad academica
            Parameter pmaAreaFormacion = new Parameter()
            {
                Name = "AreaFormacion",
                Mode = ParameterMode.Raw,
                Value = String.Format("{0}_{1}.getValue()", this.ClientID, "cbbAreaFormacion")
            };
            cbbAreaFormacion.DirectEvents.Select.ExtraParams.Add(pmaAreaFormacion);

            #region "campos dependientes"
            //evento select u on cnahge cuando se ecoga un area de formacion se debe borrar campso dependientes y habilitar le boton de clear
            cbbAreaFormacion.Listeners.Select.Handler = String.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); {0}_{4}.removeAll(); {0}_{3}.reset(); this.triggers[0].show(); ", 
                                                                            this.ClientID,
                                                                            "stoUnidadAcademica", "cbbUnidadAcademica",
                                                                            "cbbProgramaAcademico", "stoProgramaAcademico");

            //evento para poder deshabilitar aun que youa aa escrito en el comboqie no es valido
            cbbAreaFormacion.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            //evento para decetar click en el trigger
            cbbAreaFormacion.Listeners.TriggerClick.Handler = String.Format("{0}_{1}.removeAll(); {0}_{2}.reset(); {0}_{4}.removeAll(); {0}_{3}.reset(); this.triggers[0].show(); if (index == 0) {5} ", 
                                                                                this.ClientID,
                                                                                "stoUnidadAcademica", "cbbUnidadAcademica",
                                                                                "cbbProgramaAcademico", "stoProgramaAcademico",
                                                                                "this.clearValue(); this.triggers[0].hide();");
            #endregion

            #endregion


            #region "Criteria ProgramaAcademico"

            JsonReader jrProgramaAcademico = new JsonReader() { IDProperty = "Id" };
            jrProgramaAcademico.Fields.Add(new RecordField("Id"));
            jrProgramaAcademico.Fields.Add(new RecordField("Nombre"));
            stoProgramaAcademico.Reader.Add(jrProgramaAcademico);

            //el trigger es el que contiene la "x" para borrar y la flesita para abrir el combo
            FieldTrigger TriggerProgramaAcademico = new FieldTrigger() { Icon = TriggerIcon.Clear, HideTrigger = true };

            //se crea el triiger
            cbbProgramaAcademico.Triggers.Add(TriggerProgramaAcademico);

            //le ponemos nombre al objeto de criterio busqueda
            cbbProgramaAcademico.FieldLabel = Textos.ProgramaAcademico;
            cbbProgramaAcademico.AnchorHorizontal = "95%";
            cbbProgramaAcademico.EmptyText = Textos.EmptyText;

            //habilita el autocompletado , se le da autofoco , la busqueda se hara por defecto en base a los field alias de columns
            cbbProgramaAcademico.DisplayField = "Nombre";
            cbbProgramaAcademico.ValueField = "Id";
            cbbProgramaAcademico.ForceSelection = true;
            cbbProgramaAcademico.TriggerAction = TriggerAction.All;
            cbbProgramaAcademico.Mode = DataLoadMode.Local;
            cbbProgramaAcademico.SelectOnFocus = true;
            cbbProgramaAcademico.TypeAhead = true;

            //template para seleccionar
            cbbProgramaAcademico.ItemSelector = this.ComboItemSelector;
            cbbProgramaAcademico.Template.Html = this.ComboTemplateHtml;

            //se le añade datasource-store creado
            cbbProgramaAcademico.Store.Add(stoProgramaAcademico);

            //evento select u on cnahge cuando se ecoga un programa academico se debe habilitar le boton de clear            
            cbbProgramaAcademico.Listeners.Select.Handler = " this.triggers[0].show();";

            //evento para poder deshabilitar aun que youa aa escrito en el comboqie no es valido            
            cbbProgramaAcademico.Listeners.BeforeSelect.Handler = "this.triggers[0][ this.getRawValue().toString().length == 0 ? 'hide' : 'show']();";

            //evento para decetar click en el trigger            
            cbbProgramaAcademico.Listeners.TriggerClick.Handler = "if (index == 0) { this.clearValue(); this.triggers[0].hide(); }";


            #endregion

            //Criteria id Nombre
            cfdCodigoNombre.AnchorHorizontal = "100%";
            cfdCodigoNombre.FieldLabel = Textos.ComponenteEducativo;

            txfCodigo.HideLabel = true;

            txfCodigo.EmptyText = Textos.Codigo;
            txfCodigo.Width = 100;

            // The PropiedadObjeto setting links this field to a criteria property, presumably so
            // the validation rules generated for that type apply to it.
            txfCodigo.CustomConfig.Add(new ConfigItem("PropiedadObjeto", 
                                                        "CoeReconocimientoCriteria.Codigo", 
                                                        ParameterMode.Value));

            txfNombre.HideLabel = true;

            txfNombre.EmptyText = Textos.Nombre;
            txfNombre.Width = 305;

            txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", 
                                                        "CoeReconocimientoCriteria.Nombre",
                                                        ParameterMode.Value));

            cfdCodigoNombre.Items.Add(this.txfCodigo);
            cfdCodigoNombre.Items.Add(this.txfNombre);
            #endregion

            #region "Criterios"

            var pnlFila1 = new Panel
            {
                Border = false,
                Layout = "Column",
                Height = 30
            };

            var pnlFila1Columna1 = new Panel
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.50
            };

            var pnlFila1Columna2 = new Panel
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.50
            };

            var pnlFila2 = new Panel
            {
                Border = false,
                Layout = "Column",
                Height = 30
            };

            var pnlFila2Columna1 = new Panel
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.50
            };

            var pnlFila2Columna2 = new Panel
            {
                Border = false,
                Layout = "Form",
                ColumnWidth = 0.50
            };

            pnlFila1Columna1.Add(cbbAreaFormacion);
            pnlFila1Columna2.Add(cbbUnidadAcademica);
            pnlFila1.Add(pnlFila1Columna1);
            // The row-one unit column is added to pnlFila2 and the row-two program column to
            // pnlFila1, so unit and program appear in the opposite rows from their variable names;
            // keep this in mind before moving either combo.
            pnlFila2.Add(pnlFila1Columna2);

            pnlFila2Columna1.Add(cbbNivelAcademico);
            pnlFila2Columna2.Add(cbbProgramaAcademico);
            // Each row panel ends up with two half-width columns, so both rows still add up to 1.0
            // column width.
            pnlFila1.Add(pnlFila2Columna2);
            pnlFila2.Add(pnlFila2Columna1);

            contenedor.Items.Add(pnlFila1);
            contenedor.Items.Add(pnlFila2);
            #endregion

            contenedor.Items.Add(cfdCodigoNombre);

        }

        #region Metodos de eventos

        private void cbbAreaFormacion_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                // The combo value arrives as text; Convert.ToInt32 throws on a non-numeric value
                // and the catch reports it. An empty or null value becomes 0, which matches only
                // units whose area id is 0, so the store is emptied.
                var unidades = UnidadAcademicaList.GetUnidadAcademicaList().Where(p => p.AreaFormacionId == Convert.ToInt32(e.ExtraParams["AreaFormacion"]));
                stoUnidadAcademica.DataSource = unidades;
                stoUnidadAcademica.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        private void cbbUnidadAcademica_Select_Event(object sender, DirectEventArgs e)
        {
            try
            {
                // Same conversion rule as the area handler: a missing value becomes 0 and a bad
                // value is reported through the catch.
                ProgramaAcademicoUnidadAcademicaLookup pAcademicos = ProgramaAcademicoUnidadAcademicaLookup.Get(Convert.ToInt32(e.ExtraParams["UnidadAcademica"]));

                stoProgramaAcademico.DataSource = pAcademicos;
                stoProgramaAcademico.DataBind();
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionDirect(ex);
            }
        }

        #endregion

        /// <summary>
        /// Parameter names must match the keys read in StoreGrid_RefreshData; a renamed key leaves
        /// that filter at 0 and therefore unused.
        /// </summary>
        public override void  ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            //se setea cada control para que este rescate los valores desde la jquery que esta en el wcc base
            extraParams.Add(new StoreParametros() { Item = cbbAreaFormacion, Parametro = "AreaFormacion" });
            extraParams.Add(new StoreParametros() { Item = cbbNivelAcademico, Parametro = "NivelAcademico" });
            extraParams.Add(new StoreParametros() { Item = cbbProgramaAcademico, Parametro = "ProgramaAcademico" });
            extraParams.Add(new StoreParametros() { Item = cbbUnidadAcademica, Parametro = "UnidadAcademica" });

            extraParams.Add(new StoreParametros() { Item = txfCodigo, Parametro = "Codigo" });
            extraParams.Add(new StoreParametros() { Item = txfNombre, Parametro = "Nombre" });
        }


        /// <summary>
        /// The client scripts above reach stores and combos as ClientID_name, so these IDs must
        /// stay in sync with the names used in those String.Format calls.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            stoUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => stoUnidadAcademica));
            stoProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoProgramaAcademico));
            stoNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => stoNivelAcademico));
            stoAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => stoAreaFormacion));
            cbbAreaFormacion.ID = setID(UtilidadesGenerales.GetName(() => cbbAreaFormacion));
            cbbNivelAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbNivelAcademico));
            cbbProgramaAcademico.ID = setID(UtilidadesGenerales.GetName(() => cbbProgramaAcademico));
            cbbUnidadAcademica.ID = setID(UtilidadesGenerales.GetName(() => cbbUnidadAcademica));
        }



        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // This is the identifier column and stays hidden; the grid still needs it to identify
            // rows.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Id",
                EsPropiedadIdentificador = true,
                Etiqueta = Textos.Id,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "CoeId",
                Etiqueta = Textos.EstructuraCurricular,
                EsVisible = false
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Codigo",
                Etiqueta = Textos.Codigo,
                AnchoColumna = 100
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Nombre",
                Etiqueta = Textos.Nombre,
                AutoExpandColumn = true
            });
        }

        //configuracion inicial del control que se asigna automaticamente en el Load del control        
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            
            // Rules are built from CoeReconocimientoCriteria, the same type whose IsValid decides
            // whether a search runs.
            manejadorValidaciones.GenerarValidaciones(typeof(CoeReconocimientoCriteria));

            // A title set by the page is kept; only an empty title gets a default.
            Title = string.IsNullOrEmpty(Title) ? Titulos.ComponentesEducativos : Title;
            TitleGridResultados = string.IsNullOrEmpty(TitleGridResultados) ? Titulos.ResultadosBusqueda : TitleGridResultados;
            // Title has already been given a default above, so these branches only change it if it
            // is still empty.
            if (Configuracion != Configuraciones.Todos)
            {
                Title = (string.IsNullOrEmpty(Title)) ? ManejoCriterios.GetTitulo(Configuracion) : Title;
            }
            else
            {
                Title = (string.IsNullOrEmpty(Title)) ? Titulos.ComponentesEducativos : Title;
            }

            // Area and level are loaded once at start because nothing filters them; unit and
            // program are loaded on demand by the select handlers.
            stoAreaFormacion.DataSource = AreaFormacionLookup.GetAreaFormacionLookup();

            stoAreaFormacion.DataBind();

            stoNivelAcademico.DataSource = NivelAcademicoLookup.GetNameValueList();

            stoNivelAcademico.DataBind();
            // Connects the grid refresh to this control's search, so each refresh re-runs it with
            // the current parameters.
            EventStoreRefreshData += new StoreRefreshDataHandler(StoreGrid_RefreshData);
        }

        //metodo al que se ejecuta siempre al apertar el select o ingrezar texto de busqueda de componetes educativos
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {

            var criteria = CoeReconocimientoCriteria.NewCoeReconocimientoCriteria();

            //numero de pagina
            int page = e.Start != -1 ? e.Start : 0;


            //aqui se parcea cada parametros de busqueda y ewstos son los parametros que se ingresan en la vista ascx q usuaia el cliente
            //si esta viene por criteria cortado se rescata y se lo asigna a la busqueda
            if (Configuracion == Configuraciones.Configurados)
            {
                // Only the Configurados setting adds this extra restriction; every other setting
                // searches without it.
                criteria.ConConfiguraciones = ManejoCriterios.GetRecurso(Configuraciones.Configurados);
            }
            int idAreaFormacion;
            int.TryParse(e.Parameters["AreaFormacion"], out idAreaFormacion);
            int idUnidadAcademica;
            int.TryParse(e.Parameters["UnidadAcademica"], out idUnidadAcademica);
            int idNivelAcademico;
            int.TryParse(e.Parameters["NivelAcademico"], out idNivelAcademico);
            int idProgramaAcademico;
            int.TryParse(e.Parameters["ProgramaAcademico"], out idProgramaAcademico);

            #region criterios

            // TryParse leaves 0 when the parameter is empty, missing or not a number, so 0 is
            // treated as "no filter" and sent as null; an item whose real id is 0 therefore cannot
            // be searched for.
            criteria.AreaFormacionId = idAreaFormacion == 0 ? (int?)null : idAreaFormacion;
            criteria.UnidadAcademicaId = idUnidadAcademica == 0 ? (int?)null : idUnidadAcademica;           
            // The level combo value is sent as UnidadOperativaId, not as a level id; the search
            // depends on these two matching.
            criteria.UnidadOperativaId = idNivelAcademico == 0 ? (int?)null : idNivelAcademico;            
            criteria.ProgramaAcademicoId = idProgramaAcademico == 0 ? (int?)null : idProgramaAcademico;

            criteria.Nombre = e.Parameters["Nombre"];
            criteria.Codigo = e.Parameters["Codigo"];            

            #endregion
            
            // Invalid criteria leave the grid as it was and show the broken rules instead.
            if (criteria.IsValid)
            {
                CoeReconocimientoList lista = CoeReconocimientoList.Get(criteria, page);

                // The total drives the pager; it is taken from the full result count, not from the
                // rows on this page.
                e.Total = lista.TotalResultSetCount;
                DataSource = lista;
                DataBind();

                // An empty result still binds, so the grid is cleared as well as showing the
                // notice.
                if (lista.TotalResultSetCount == 0)
                    Ext.Net.ExtNet.Js.Call("Sy.showMsgInformativo"
                                                , Mensajes.NoExisteDatosBusqueda);
            }
            else
            {
                //Generar mensaje de reglas no cumplidas
                Ext.Net.ExtNet.Js.Call("Sy.showMsgAlerta"
                                            , (criteria.BrokenRulesCollection).ToString());
            }
        }
        #endregion
    }
}
