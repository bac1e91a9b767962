/*
 * Builds an advanced classroom search control on top of wccBuscadorAvanzadoBase by overriding its
 * hooks. The hooks assign client IDs, lay out the criteria fields, list which field values are
 * sent as store parameters, declare the result grid columns, and run the initial setup. Three
 * combos cascade: choosing a site type reloads the centres store on the server through a
 * DirectEvent, and choosing a centre reloads the buildings store. Site types and classroom states
 * are bound once, on the first non-Ajax request. StoreGrid_RefreshData turns the posted parameters
 * into an EdificioAulaCriteria, queries one page of classrooms, optionally narrows it to a JSON
 * list of centres, and binds the result.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ext.Net;
    using Newtonsoft.Json.Linq;
    using Nortebex.Syllabus.ConfiguracionProceso.BL;
    using Nortebex.Syllabus.ControlesGenerales.Web;
    using Nortebex.Syllabus.Framework.Core;
    using Nortebex.Syllabus.Framework.Csla.Base;
    using Nortebex.Syllabus.Framework.Web.UI;
    using Nortebex.Syllabus.Nucleo.BL;
    using Nortebex.Syllabus.Recursos.Web;
    using System.Web.UI;
    using RecordField = Ext.Net.RecordField;

    /// <summary>
    /// Clase que define un buscador avanzado de aulas.
    /// </summary>
    [ToolboxData("<{0}:wccBusquedaAulaAvanzado runat=server></{0}:wccBusquedaAulaAvanzado>")]
    public class wccBusquedaAulaAvanzado : wccBuscadorAvanzadoBase
    {
        #region Controles Cliente
        /// <summary>
        /// Dropdown para los tipos de sede
        /// </summary>
        private readonly ComboBox _cbbTipoSede = new ComboBox();
        /// <summary>
        /// Dropdown para los centros
        /// </summary>
        private readonly ComboBox _cbbCentro = new ComboBox();
        /// <summary>
        /// Dropdown para los edificios
        /// </summary>
        private readonly ComboBox _cbbEdificio = new ComboBox();
        /// <summary>
        /// Dropdown para los estados del aula
        /// </summary>
        private readonly ComboBox _cbbEstado = new ComboBox();
        /// <summary>
        /// Caja numérica para la capacidad del aula
        /// </summary>
        private readonly NumberField _nfdCapacidad = new NumberField();
        /// <summary>
        /// Caja de texto para el nombre del aula
        /// </summary>
        private readonly TextField _txfNombre = new TextField();
        /// <summary>
        /// Panel para los controles de la parte izquierda del criterio de búsqueda
        /// </summary>
        private readonly Panel _pnlIzquierda = new Panel();
        /// <summary>
        /// Panel para los controles de la parte derecha del criterio de búsqueda
        /// </summary>
        private readonly Panel _pnlDerecha = new Panel();
        /// <summary>
        /// Panel para los controles de la parte central del criterio de búsqueda
        /// </summary>
        private readonly Panel _pnlCentral = new Panel();
        #endregion Controles Cliente

        #region Store Cliente
        /// <summary>
        /// Client stores behind the combos. Each store gets its JsonReader in
        /// ClienteCriteriaControles and its client ID in ClienteDefinicionIds. Its data comes from
        /// DatosIniciales or from the select handlers.
        /// </summary>
        private readonly Store _stoCentros = new Store();
        private readonly Store _stoEdificios = new Store();
        private readonly Store _stoEstados = new Store();
        private readonly Store _stoTiposCentro = new Store();
        private readonly Store _stoTiposSede = new Store();
        #endregion Store Cliente

        #region Métodos

        /// <summary>
        /// Reloads the centres store for the site type currently selected. int.TryParse leaves
        /// tipoSedeId at 0 when the selected value is empty or not numeric, so "" yields a criteria
        /// with TipoSedeId = 0, which is passed to the lookup unchanged.
        /// </summary>
        private void ActualizarCentros()
        {
            int tipoSedeId;
            int.TryParse(_cbbTipoSede.SelectedItem.Value, out tipoSedeId);
            var criteria = CentroUniversitarioCriteria.NewCentroUniversitarioCriteria();
            criteria.TipoSedeId = tipoSedeId;
            _stoCentros.DataSource = CentroUniversitarioLookup.GetCentrosUniversitariosLookup(criteria);
            // Rebinding inside the DirectEvent replaces the records the centres combo can offer.
            // The combo works in Local mode, so it never queries for them itself.
            _stoCentros.DataBind();
        }

        /// <summary>
        /// Wired to the site type combo's Select DirectEvent in ClienteCriteriaControles. It only
        /// delegates to ActualizarCentros.
        /// </summary>
        private void cbbTipoSedeSelectDirectEvent(object sender, DirectEventArgs e)
        {
            ActualizarCentros();
        }

        /// <summary>
        /// Same pattern as ActualizarCentros, one level down. The selected centre id becomes
        /// CentroUniversitarioId (0 if unparsable) and the buildings store is rebound with the
        /// lookup result.
        /// </summary>
        private void cbbCentroSelectDirectEvent(object sender, DirectEventArgs e)
        {
            int centroUniversitarioId;
            int.TryParse(_cbbCentro.SelectedItem.Value, out centroUniversitarioId);
            var criteria = EdificioCentroCriteria.NewEdificioCentroCriteria();
            criteria.CentroUniversitarioId = centroUniversitarioId;
            _stoEdificios.DataSource = EdificioLookup.GetEdificioLookup(criteria);
            _stoEdificios.DataBind();
        }

        private void DatosIniciales()
        {
            // Skipping Ajax requests keeps DirectEvents and grid refreshes from reloading these
            // lists on every round trip. The lists are bound only on a full page request.
            if (ExtNet.IsAjaxRequest) return;
            _stoTiposSede.DataSource = TipoSedeLookup.GetTipoSedeLookup();
            _stoTiposSede.DataBind();
            
            // The states list backs the hidden state combo. Its value is still sent as EstadoId by
            // ClienteCriteriaParametros.
            _stoEstados.DataSource = EstadoAulaLookup.GetEstadoLookup();
            _stoEstados.DataBind();
        }
        
        #endregion Métodos

        #region Métodos Cliente

        /// <summary>
        /// Lays the criteria out as a Column layout holding two form panels of half width each:
        /// site type, centre and building on the left; state, name and capacity on the right.
        /// </summary>
        public override void ClienteCriteriaControles(FormPanel contenedor)
        {
            contenedor.Layout = "Column";

            /*--Controles de la parte izquierda--*/
            #region Tipo Sede
            _cbbTipoSede.FieldLabel = Textos.TipoSede;
            _cbbTipoSede.AutoHeight = true;
            _cbbTipoSede.DisplayField = "Nombre";
            _cbbTipoSede.ValueField = "Id";
            _cbbTipoSede.TypeAhead = true;
            _cbbTipoSede.AnchorHorizontal = "95%";
            _cbbTipoSede.EmptyText = Textos.Todos;
            _cbbTipoSede.SelectOnFocus = true;
            // Local mode with TypeAhead makes the combo filter and autocomplete over records
            // already in its store. This is why the select handlers must push new data into the
            // stores.
            _cbbTipoSede.Mode = DataLoadMode.Local;
            _cbbTipoSede.Store.Add(_stoTiposSede);
            //Se añade el evento Select
            _cbbTipoSede.DirectEvents.Select.Event += cbbTipoSedeSelectDirectEvent;
            //Añade al cbbTipoSede la propiedad de mask. 
            _cbbTipoSede.DirectEvents.Select.EventMask.ShowMask = true;
            // The mask covers a custom target instead of the combo itself, so the whole criteria
            // area is blocked while the centres reload.
            _cbbTipoSede.DirectEvents.Select.EventMask.Target = MaskTarget.CustomTarget;
            // The doubled braces emit literal braces. For an ID of "busAula" the target becomes
            // "#{busAula_pnlContenedorCriteria}".
            _cbbTipoSede.DirectEvents.Select.EventMask.CustomTarget = string.Format("#{{{0}_{1}}}", this.ID, "pnlContenedorCriteria");


            // Names the EdificioAulaCriteria property this field corresponds to. That is the same
            // type ClienteConfiguracionInicial passes to GenerarValidaciones.
            _cbbTipoSede.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "EdificioAulaCriteria.TipoSedeId", ParameterMode.Value));
            // The reader's Id and Nombre fields must match the combo's ValueField and
            // DisplayField; otherwise the combo would show or return nothing.
            JsonReader readerTipoSede = new JsonReader { IDProperty = "Id" };
            readerTipoSede.Fields.Add(new RecordField("Id"));
            readerTipoSede.Fields.Add(new RecordField("Nombre"));

            _stoTiposSede.Reader.Add(readerTipoSede);
            #endregion
            
            _cbbCentro.FieldLabel = Textos.Sede;
            _cbbCentro.AutoHeight = true;
            _cbbCentro.DisplayField = "Nombre";
            _cbbCentro.ValueField = "Id";
            _cbbCentro.TypeAhead = true;
            _cbbCentro.AnchorHorizontal = "95%";
            _cbbCentro.EmptyText = Textos.Todos;
            _cbbCentro.SelectOnFocus = true;
            _cbbCentro.Mode = DataLoadMode.Local;
            _cbbCentro.AutoDataBind = true;
            _cbbCentro.Store.Add(_stoCentros);
            _cbbCentro.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "EdificioAulaCriteria.CentroId", ParameterMode.Value));
            //Se añade el evento Select
            _cbbCentro.DirectEvents.Select.Event += cbbCentroSelectDirectEvent;
            //Añade al cbbCentro la propiedad de mask. 
            _cbbCentro.DirectEvents.Select.EventMask.ShowMask = true;
            // Same mask setup as for the site type combo, over the same criteria container, while
            // the buildings reload.
            _cbbCentro.DirectEvents.Select.EventMask.Target = MaskTarget.CustomTarget;
            _cbbCentro.DirectEvents.Select.EventMask.CustomTarget = string.Format("#{{{0}_{1}}}", this.ID, "pnlContenedorCriteria");
            JsonReader readerCentro = new JsonReader { IDProperty = "Key" };
            readerCentro.Fields.Add(new RecordField("Id"));
            readerCentro.Fields.Add(new RecordField("Nombre"));
            _stoCentros.Reader.Add(readerCentro);

            #region Edificio
            _cbbEdificio.FieldLabel = Textos.Edificio;
            _cbbEdificio.AutoHeight = true;
            _cbbEdificio.DisplayField = "Nombre";
            _cbbEdificio.ValueField = "Id";
            _cbbEdificio.TypeAhead = true;
            _cbbEdificio.AnchorHorizontal = "95%";
            _cbbEdificio.EmptyText = Textos.Todos;
            _cbbEdificio.SelectOnFocus = true;
            _cbbEdificio.Mode = DataLoadMode.Local;
            _cbbEdificio.AutoDataBind = true;
            _cbbEdificio.Store.Add(_stoEdificios);
            _cbbEdificio.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "EdificioAulaCriteria.EdificioId", ParameterMode.Value));
            // Buildings use the same Id/Nombre record shape as the other lookups bound to combos
            // in this control.
            JsonReader readerEdificio = new JsonReader { IDProperty = "Id" };
            readerEdificio.Fields.Add(new RecordField("Id"));
            readerEdificio.Fields.Add(new RecordField("Nombre"));
            _stoEdificios.Reader.Add(readerEdificio);
            #endregion Edificio

            /*--Controles de la parte derecha--*/
            #region Nombre
            _txfNombre.ColumnWidth = 1;
            _txfNombre.EmptyText = Textos.Nombre;
            _txfNombre.FieldLabel = Textos.Nombre;
            _txfNombre.AnchorHorizontal = "95%";
            _txfNombre.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "EdificioAulaCriteria.Nombre", ParameterMode.Value));

            #endregion

            #region Capacidad
            // AllowDecimals = false restricts capacity to whole numbers. StoreGrid_RefreshData
            // parses it with int.TryParse.
            _nfdCapacidad.AllowDecimals = false;
            _nfdCapacidad.FieldLabel = Textos.Capacidad;
            _nfdCapacidad.EmptyText = Textos.Capacidad;
            _nfdCapacidad.AnchorHorizontal = "95%";
            _nfdCapacidad.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "EdificioAulaCriteria.Capacidad", ParameterMode.Value));
            #endregion
            // The state combo is fully configured but hidden. Its store is still loaded in
            // DatosIniciales, and its value is still listed in ClienteCriteriaParametros.
            _cbbEstado.Hidden = true;
            
            _cbbEstado.FieldLabel = Textos.Estado;
            _cbbEstado.AutoHeight = true;
            _cbbEstado.DisplayField = "Nombre";
            _cbbEstado.ValueField = "Id";
            _cbbEstado.TypeAhead = true;
            _cbbEstado.AnchorHorizontal = "95%";
            _cbbEstado.EmptyText = Textos.Todos;
            _cbbEstado.SelectOnFocus = true;
            _cbbEstado.Mode = DataLoadMode.Local;
            // Unlike the centre and building combos, this combo sets AutoDataBind to false.
            _cbbEstado.AutoDataBind = false;
            _cbbEstado.Store.Add(_stoEstados);
            _cbbEstado.CustomConfig.Add(new ConfigItem("PropiedadObjeto", "EdificioAulaCriteria.Estado", ParameterMode.Value));
            JsonReader readerEstado = new JsonReader { IDProperty = "Id" };
            readerEstado.Fields.Add(new RecordField("Id"));
            readerEstado.Fields.Add(new RecordField("Nombre"));
            _stoEstados.Reader.Add(readerEstado);

            // Under the container's Column layout, ColumnWidth .50 gives each panel half the
            // width. Form layout stacks the labelled fields vertically inside each panel.
            _pnlIzquierda.Layout = "Form";
            _pnlIzquierda.Items.Add(_cbbTipoSede);
            _pnlIzquierda.Items.Add(_cbbCentro);
            _pnlIzquierda.Items.Add(_cbbEdificio);
            _pnlIzquierda.ColumnWidth = .50;
            
            _pnlDerecha.Layout = "Form";
            _pnlDerecha.Items.Add(_cbbEstado);
            _pnlDerecha.Items.Add(_txfNombre);
            _pnlDerecha.Items.Add(_nfdCapacidad);
            _pnlDerecha.ColumnWidth = .50;

            _pnlCentral.Width = 8;

            contenedor.Items.Add(_pnlIzquierda);
            contenedor.Items.Add(_pnlDerecha);
            // The fixed height of 100 is sized for the three stacked fields per column.
            contenedor.Height = 100;
        }

        /// <summary>
        /// Each entry pairs a client control with the parameter name its getValue() result is sent
        /// under. StoreGrid_RefreshData reads these names from e.Parameters, so renaming one side
        /// requires renaming the other.
        /// </summary>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            extraParams.Add(new StoreParametros() { Item = _cbbTipoSede, Parametro = "TipoSedeId", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = _cbbCentro, Parametro = "CentroId", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = _cbbEdificio, Parametro = "EdificioId", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = _txfNombre, Parametro = "Nombre", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = _nfdCapacidad, Parametro = "Capacidad", Metodo = "getValue()" });
            extraParams.Add(new StoreParametros() { Item = _cbbEstado, Parametro = "EstadoId", Metodo = "getValue()" });
        }

        /// <summary>
        /// Each client ID is derived from the field's own name, obtained through the GetName
        /// expression, and passed through setID. Renaming a field therefore changes its client ID.
        /// </summary>
        public override void ClienteDefinicionIds()
        {
            // The site type store gets an ID here, but DatosIniciales and the combo setup use
            // _stoTiposSede.
            _stoTiposCentro.ID = setID(UtilidadesGenerales.GetName(() => _stoTiposCentro));
            _stoCentros.ID = setID(UtilidadesGenerales.GetName(() => _stoCentros));
            _stoEdificios.ID = setID(UtilidadesGenerales.GetName(() => _stoEdificios));
            _stoEstados.ID = setID(UtilidadesGenerales.GetName(() => _stoEstados));
            _cbbTipoSede.ID = setID(UtilidadesGenerales.GetName(() => _cbbTipoSede));
            _nfdCapacidad.ID = setID(UtilidadesGenerales.GetName(() => _nfdCapacidad));
            _cbbEstado.ID = setID(UtilidadesGenerales.GetName(() => _cbbEstado));
            _cbbCentro.ID = setID(UtilidadesGenerales.GetName(() => _cbbCentro));
            _cbbEdificio.ID = setID(UtilidadesGenerales.GetName(() => _cbbEdificio));
            _txfNombre.ID = setID(UtilidadesGenerales.GetName(() => _txfNombre));
        }

        #region Grid
        /// <summary>
        /// Declares the result grid columns in display order. NombrePropiedad must match a property
        /// of the EdificioAulaInfo rows bound in StoreGrid_RefreshData.
        /// </summary>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // Id is the only column marked as identifier and is kept hidden. It has the same
            // integer type as the combo values.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Id",
                EsPropiedadIdentificador = true,
                Etiqueta = Textos.Identificador,
                EsVisible = false,
                Tipo = RecordFieldType.Int,
                AnchoColumna = 50
            });
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Codigo",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Codigo,
                EsVisible = true,
                Tipo = RecordFieldType.String,
                AnchoColumna = 100
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Nombre",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Nombre,
                EsVisible = true,
                Tipo = RecordFieldType.String,
                AnchoColumna = 200
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Edificio",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Edificio,
                EsVisible = true,
                Tipo = RecordFieldType.String,
                AnchoColumna = 150
            });

            // Piso and AulaNumero are typed as integers, so the grid treats them as numbers.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Piso",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Piso,
                EsVisible = true,
                Tipo = RecordFieldType.Int,
                AnchoColumna = 50
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "AulaNumero",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.AulaNumero,
                EsVisible = true,
                Tipo = RecordFieldType.Int,
                AnchoColumna = 80
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Capacidad",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Capacidad,
                EsVisible = true,
                Tipo = RecordFieldType.Int,
                AnchoColumna = 80
            });

            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "CentroUniversitario",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.CentroUniversitario,
                EsVisible = true,
                Tipo = RecordFieldType.String,
                AnchoColumna = 100
            });

            // Estado is declared but not visible, like Id.
            columnas.Add(new BusquedaAvanzadaColumn
            {
                NombrePropiedad = "Estado",
                EsPropiedadIdentificador = false,
                Etiqueta = Textos.Estado,
                EsVisible = false,
                Tipo = RecordFieldType.String,
                AnchoColumna = 100
            });
        }
        #endregion Grid

        /// <summary>
        /// Keeps any title already set by the page and falls back to the default titles only when
        /// the value is null or empty.
        /// </summary>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            Title = string.IsNullOrEmpty(Title) ? Titulos.BusquedaAulas : Title;
            TitleGridResultados = string.IsNullOrEmpty(TitleGridResultados) ? Titulos.ResultadosBusqueda : TitleGridResultados;
            // DatosIniciales runs here, so the site type and state lists are available on the
            // first render.
            DatosIniciales();
            // Validation rules come from EdificioAulaCriteria, the same type named by each field's
            // PropiedadObjeto entry.
            manejadorValidaciones.GenerarValidaciones(typeof(EdificioAulaCriteria));
        }

        #region Búsqueda
        /// <summary>
        /// Runs when the grid store requests data. Parameters come from ClienteCriteriaParametros,
        /// and e.Start carries the paging offset.
        /// </summary>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            List<EdificioAulaInfo> resultados = new List<EdificioAulaInfo>();
            int centroUniversitarioId, edificioId, capacidad, estadoId;
            // Missing, empty or non-numeric parameters parse to 0. For example, an empty
            // "CentroId" gives CentroId = 0.
            int.TryParse(e.Parameters["CentroId"], out centroUniversitarioId);
            int.TryParse(e.Parameters["EdificioId"], out edificioId);
            int.TryParse(e.Parameters["Capacidad"], out capacidad);
            int.TryParse(e.Parameters["EstadoId"], out estadoId);
            string centros = e.Parameters["Centros"];
            string nombre = e.Parameters["Nombre"];
            var criteria = EdificioAulaCriteria.New();
            criteria.CentroId = centroUniversitarioId;
            criteria.EdificioId = edificioId;
            // The state is looked up by the code "DISPONIBLE", not taken from the EstadoId
            // parameter. Single() throws if the lookup holds no such code or more than one.
            criteria.EstadoId = EstadoAulaLookup.GetEstadoLookup().Where(whr => whr.Codigo == "DISPONIBLE").Single().Id;
            criteria.Nombre = nombre;
            criteria.Capacidad = capacidad;
            criteria.Recursos = new[] { "S" };
            // The criteria's IsValid decides between running the query and showing its broken
            // rules in a warning message box with an OK button.
            if (criteria.IsValid)
            {
                // Fetches one page starting at e.Start. The page carries TotalResultSetCount for
                // paging.
                var resultado = EdificioAulaList.GetEdificioAulaList(criteria, e.Start);
                //Filtra por los multicentros
                if (!string.IsNullOrEmpty(centros))
                {
                    JArray listaCentros = JArray.Parse(e.Parameters["Centros"]);
                    // Pairs every classroom with every element of the JSON array and keeps the
                    // pairs whose CentroUniversitarioId equals the element's CentroId. With
                    // classrooms in centres 3, 5 and 3 and Centros [{"CentroId":3}], two
                    // classrooms remain. A centre listed twice would add its classrooms twice.
                    resultados.AddRange(resultado.SelectMany(aulaResultado => listaCentros, (aulaResultado, centro) => new { aulaResultado, centro }).Where(ks => ks.aulaResultado.CentroUniversitarioId == ks.centro["CentroId"].Value<int>()).Select(kt => kt.aulaResultado));
                }
                // When no Centros were sent, the grid shows
                // the whole page returned by the query.
                if (!string.IsNullOrEmpty(centros))
                {
                    DataSource = resultados;
                }else
                {
                    DataSource = resultado;
                }

                // The total is taken from the query result in both branches, whichever list is
                // bound.
                e.Total = resultado.TotalResultSetCount;
                // Binds the chosen list to the control's DataSource.
                DataBind();
            }
            else Util.MostrarMensajeValidacion(criteria.BrokenRulesCollection, Mensajes.Alerta, Mensajes.DatosIncompletos, MessageBox.Button.OK, MessageBox.Icon.WARNING);
        }
        #endregion
        #endregion Métodos Cliente
    }
}
