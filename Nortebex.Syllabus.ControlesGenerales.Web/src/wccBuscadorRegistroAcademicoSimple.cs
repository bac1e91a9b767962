using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using CommonServiceLocator;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Evaluacion.BL;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Clase para crear un control buscador que devuelva objetos de registro académico simple
    /// </summary>
    [ToolboxData("<{0}:wccBuscadorRegistroAcademicoSimple runat=server></{0}:wccBuscadorRegistroAcademicoSimple>")]
    public class wccBuscadorRegistroAcademicoSimple : wccBuscadorAvanzadoSimpleBase
    {
        /// <summary>
        /// Almacena el objeto campo oculto del enteId.
        /// Nota: Variable agregada a nivel público debido a que no se obtenía el id del control.
        /// </summary>
        public Hidden hddEnteId = new Hidden();

        /// <summary>
        /// Almacena el objeto campo oculto del programaAcademicoid.
        /// Nota: Variable agregada a nivel público debido a que no se obtenía el id del control.
        /// </summary>
        public Hidden hddProgramaAcademicoId = new Hidden();

        /// <summary>
        /// Almacena EnteId.
        /// </summary>
        private int _EnteId = 0;

        /// <summary>
        /// Almacena ProgramaAcademicoId.
        /// </summary>
        private int _ProgramaAcademicoId = 0;

        /// <summary>
        /// Obtiene el id del ente
        /// </summary>
        public int EnteId
        {
            get
            {
                // The value is always reread from the hidden field, so a value changed on the
                // client wins over the one set on the server. An empty or non-numeric value makes
                // Convert.ToInt32 throw.
                _EnteId = Convert.ToInt32(hddEnteId.Value);
                return _EnteId;
            }
            set
            {
                _EnteId = value;
                hddEnteId.SetValue(value);
            }
        }

        /// <summary>
        /// Obtiene el id del programa académico
        /// </summary>
        public int ProgramaAcademicoId
        {
            get
            {
                // Reads the hidden field in the same way as EnteId, and fails in the same way on a
                // non-numeric value.
                _ProgramaAcademicoId = Convert.ToInt32(hddProgramaAcademicoId.Value);
                return _ProgramaAcademicoId;
            }
            set
            {
                _ProgramaAcademicoId = value;
                hddProgramaAcademicoId.SetValue(value);
            }
        }
        /// <summary>
        /// Almacena la función javascript executada cuando el control refresca
        /// </summary>
        private string _ExtraParamFunctionJavaScriptClientEnteId;

        /// <summary>
        /// Almacena la función javascript executada cuando el control refresca
        /// </summary>
        public string ExtraParamFunctionJavaScriptClientEnteId
        {
            get
            {
                return _ExtraParamFunctionJavaScriptClientEnteId;
            }
            set
            {
                _ExtraParamFunctionJavaScriptClientEnteId = value;
            }
        }
        /// <summary>
        /// Almacena la función javascript executada cuando el control refresca
        /// </summary>
        private string _ExtraParamFunctionJavaScriptClientProgramaAcademicoId;

        /// <summary>
        /// Almacena la función javascript executada cuando el control refresca
        /// </summary>
        public string ExtraParamFunctionJavaScriptClientProgramaAcademicoId
        {
            get
            {
                return _ExtraParamFunctionJavaScriptClientProgramaAcademicoId;
            }
            set
            {
                _ExtraParamFunctionJavaScriptClientProgramaAcademicoId = value;
            }
        }

        /// <summary>
        /// Método para agregar los parámetros que establece el usuario.
        /// </summary>
        /// <param name="extraParams">Parámetros</param>
        public override void ClienteCriteriaParametros(List<BusquedaParametros> extraParams)
        {
            // Each parameter is added only when its own client function is set.
            if (!String.IsNullOrEmpty(this.ExtraParamFunctionJavaScriptClientEnteId))
            {
                extraParams.Add(new BusquedaParametrosPersonalizado { Parametro = "EnteId", FuncionJavaScript = this.ExtraParamFunctionJavaScriptClientEnteId });
            }
            if (!String.IsNullOrEmpty(this.ExtraParamFunctionJavaScriptClientProgramaAcademicoId))
            {
                extraParams.Add(new BusquedaParametrosPersonalizado { Parametro = "ProgramaAcademicoId", FuncionJavaScript = this.ExtraParamFunctionJavaScriptClientProgramaAcademicoId });
            }
        }

        /// <summary>
        /// Método para agregar las columnas que se mostrarán en el control.
        /// </summary>
        /// <param name="columnas">Columnas</param>
        public override void ClienteGridColumnas(List<BusquedaAvanzadaColumn> columnas)
        {
            // Id is the identifier column. guardarSeleccionados and quitarDeseleccionados match
            // records on data.Id.
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "Id", EsPropiedadIdentificador = true, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ComponenteEducativoId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ComponenteEducativoNombre", Etiqueta = Recursos.Web.Textos.ComponenteEducativo, AnchoColumna = 130 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ProgramaAcademicoId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ProgramaAcademicoNombre", Etiqueta = Recursos.Web.Textos.ProgramaAcademico, AnchoColumna = 130 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "EjeFormacionId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "GrupoPersonalizadoId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "GrupoOrigenNombre", Etiqueta = Recursos.Web.Textos.Grupo, AnchoColumna = 80 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ModalidadId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "ModalidadNombre", Etiqueta = Recursos.Web.Textos.Modalidad, AnchoColumna = 80 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "OrigenAprobacionId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "OrigenAprobacionCodigo", Etiqueta = Recursos.Web.Textos.OrigenAprobacion, AnchoColumna = 110 });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "PeriodoAcademicoAprobacionId", EsPropiedadIdentificador = false, EsVisible = false });
            columnas.Add(new BusquedaAvanzadaColumn { NombrePropiedad = "PeriodoAcademicoAprobacionNombre", Etiqueta = Recursos.Web.Textos.PeriodoAcademicoAprobacion, AnchoColumna = 150 });
        }

        /// <summary>
        /// Método que permite realizar la configuración inicial del Grid.
        /// </summary>
        /// <param name="manejadorValidaciones">Manejador de validaciones</param>
        public override void ClienteConfiguracionInicial(ManejadorValidaciones manejadorValidaciones)
        {
            // These IDs are assigned only on a full page load, because this method is called only
            // there.
            hddEnteId.ID = this.setID(UtilidadesGenerales.GetName(() => hddEnteId));
            hddProgramaAcademicoId.ID = this.setID(UtilidadesGenerales.GetName(() => hddProgramaAcademicoId));

            this.Items.Add(hddEnteId);
            this.Items.Add(hddProgramaAcademicoId);

            this.Title = string.IsNullOrEmpty(this.Title) ? Recursos.Web.Titulos.RegistroAcademico : this.Title;

            // Only the width of 600 is widened to 700, so any other explicit width stays as it is.
            if (this.Width.Value == 600)
            {
                this.SetWidth(700);
            }

            // Paging stays hidden and multiple selection is on. These are set before
            // ConfiguraJavaScript reads them, since OnInit calls this method earlier.
            HiddenPagingToolbar = true;
            SeleccionSimple = false;
        }

        /// <summary>
        /// Evento que permite refrescar el grid del control.
        /// </summary>
        /// <param name="sender">Objeto que invoca al método</param>
        /// <param name="e">Evento</param>
        public override void StoreGrid_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            // logica de busqueda
            IRequisitoServicio requisiotIS = ServiceLocator.Current.GetInstance<IRequisitoServicio>();
            IServicioRegistroAcademico iServicioRegistroAcademico = ServiceLocator.Current.GetInstance<IServicioRegistroAcademico>();

            List<IRegistroAcademicoInfo> lisRegistroAcademicoInfo;
            RegistroAcademicoCriteria registroAcademicoCriteria = RegistroAcademicoCriteria.New();
            // When a client function is configured, its ID comes from the request parameters
            // sent by Buscar. Otherwise it comes from the hidden field. Each ID is decided by its
            // own function.
            registroAcademicoCriteria.EnteId = string.IsNullOrEmpty(this.ExtraParamFunctionJavaScriptClientEnteId) ? EnteId : Convert.ToInt32(e.Parameters["EnteId"]);
            registroAcademicoCriteria.ProgramaAcademicoId = string.IsNullOrEmpty(this.ExtraParamFunctionJavaScriptClientProgramaAcademicoId) ? ProgramaAcademicoId : Convert.ToInt32(e.Parameters["ProgramaAcademicoId"]);
            string EstadosRegisto = "APROBADA" + ',' + "A";
            registroAcademicoCriteria.EstadoRegistroAcademicoCodigo = EstadosRegisto;
            registroAcademicoCriteria.TipoOrigenCodigo = "ORN002";
            int totalRecord;
            // At most 300 rows are fetched starting from 0, and totalRecord is not used, so larger
            // result sets are cut off.
            lisRegistroAcademicoInfo = iServicioRegistroAcademico.GetRegistroAcademicoList(registroAcademicoCriteria, 0, 300, out totalRecord);
            
            DataSource = lisRegistroAcademicoInfo;
            DataBind();
            // The total is the number of rows returned, capped at 300, not totalRecord.
            e.Total = lisRegistroAcademicoInfo.Count;

            // The informative message is shown on the client when the search returns nothing.
            if (lisRegistroAcademicoInfo.Count == 0)
            {
                ExtNet.Js.Call("Sy.showMsgInformativo", Recursos.Web.Mensajes.NoExisteDatosBusqueda);
            }
        }
    }
}
