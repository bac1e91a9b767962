using System;
using System.Web;
using Csla.Linq;
using Ext.Net;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Page form of SyUserControlList: the same session guard and refresh, read permission on the
    /// list and paged grid.
    /// </summary>
    public abstract class SyPageList<TLista, TInfo, TCriteria> : SyPage
        where TLista : SyReadOnlyRootListBase<TLista, TInfo>
        where TInfo : IReadOnlyChild
        where TCriteria : SyCriteriaBase<TCriteria>
    {
        /// <summary>
        /// Static logger resolved once per closed generic type, on first use of that type.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(SyPageList<,,>));

        private Store _controlStoreListado;
        protected PagingToolbar ControlBarraPaginacion;
        protected GridPanel ControlGridPanelListado;
        private IManejadorControles _manejadorControles;

        /* Los métodos abstractos en interfaces debe ser definidos para que los
         * objetos necesiten para funcionar las implementaciones que hagan
         * las clases hijas. En este caso todas los UC que hereden de
         * WebUI.SyUserControlList necesitan configurar e implementar según se
         * defina el funcionamiento de estos métodos. Se los hace virtuales por
         * si las clases hijas requieren y pueden re-definir su uso*/
        public abstract void AgregarValidaciones();
        public abstract void ConfigurarPaginacion();
        public abstract void ConfigurarControles();
        public abstract void RunAction(Formularios.Acciones action, int identificadorEntidad, ParameterCollection extraParams);

        #region Campos

        protected string NombreMetodoCreacionCriteria = "New";
        protected string NombreMetodoObtencionListado = "Get";
        protected Store ControlStoreListado
        {
            get { return _controlStoreListado; }
            set { _controlStoreListado = value; }
        }

        protected IManejadorControles ManejadorControles
        {
            get { return _manejadorControles; }
        }

        #endregion

        protected SyPageList()
        {
            _manejadorControles = ServiceLocator.Current.GetInstance<IManejadorControles>();
        }

        #region Métodos

        /// <summary>
        /// Rutinas de inicialización y configuración del control
        /// </summary>
        /// <param name="e">EventArgs de la rutina.</param>
        protected override void OnLoad(EventArgs e)
        {
            log.InfoFormat("Ejecutando OnLoad {0}", typeof(TLista));
            SessionGuard.AgainstNullSession("sesioncreada");
            Sesion.ActualizarTiempoSesion((int)HttpContext.Current.Session["sesionid"], HttpContext.Current.Session.Timeout);
            // Se valida que el usuario tenga permisos de lectura al listado
            if (!ServiceLocator.Current.GetInstance<IAuthorization>().Authorize(ActionRead.Instance, typeof(TLista)))
            {
                SecurityHelper.ThrowNotAuthorized();
            }

            try
            {
                // base.OnLoad is inside the try, so its failures also reach the exception handler.
                base.OnLoad(e);

                ConfigurarControles();

                // Paging, validations and initial data are set up only on the first full page
                // load.
                if (!IsPostBack && !ExtNet.IsAjaxRequest)
                {
                    ConfigurarPaginacion();

                    ManejadorValidaciones.GenerarValidaciones(typeof(TCriteria));
                    AgregarValidaciones(); //Este método es abstracto, cada implementación concreta lo redefine.
                    CargarDatosIniciales();
                }
            }
            catch (Exception exception)
            {
                ManejadorExcepciones.HandleException(exception);
            }
        }

        /// <summary>
        /// Carga los datos iniciales de la grilla; las clases hijas lo redefinen cuando lo requieren.
        /// </summary>
        public virtual void CargarDatosIniciales()
        {
        }

        /// <summary>
        /// Ejecuta la acción requerida para la entidad.
        /// </summary>
        /// <param name="sender">Origen del evento.</param>
        /// <param name="e">Argumentos del evento con los valores extras.</param>
        protected void RunAction(object sender, DirectEventArgs e)
        {
            try
            {
                // The grid sends "IdParam" and "operacionParam"; the operation name must match a
                // Formularios.Acciones member.
                int id = Convert.ToInt32(e.ExtraParams["IdParam"]);

                Formularios.Acciones accion = (Formularios.Acciones)Enum.Parse(typeof(Formularios.Acciones), e.ExtraParams["operacionParam"].ToString());

                ParameterCollection parametrosExtra = e.ExtraParams;
                RunAction(accion, id, parametrosExtra);
                e.Success = true;
            }
            catch (Exception ex)
            {
                e.ErrorMessage = ManejadorExcepciones.HandleException(ex).Message;
                e.Success = false;
            }
        }
        /// <summary>
        /// Mensaje de Error que sera visualizado en el formulario
        /// </summary>
        /// <param name="mensaje">Mesnaje a sera mostrado</param>
        public void SendMsgErrorToClient(string mensaje)
        {
            // The message is JavaScript-encoded so quotes in it cannot break the single-quoted
            // script string.
            ExtNet.AddScript("Sy.showMsgError('{0}');", HttpUtility.JavaScriptStringEncode(mensaje));
        }

        public void SendMsgAlertaToClient(string mensaje)
        {
            // Same encoding as the error message, since the text goes inside a quoted script
            // literal.
            ExtNet.AddScript("Sy.showMsgAlerta('{0}');", HttpUtility.JavaScriptStringEncode(mensaje));
        }
       

        #endregion
    }
}
