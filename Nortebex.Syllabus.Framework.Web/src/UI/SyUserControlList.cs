using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using csla = global::Csla.Linq;
using System.Web.UI;
using CommonServiceLocator;
using Ext.Net;
using System.Web;
using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Base user control for a paged read-only list of TInfo filtered by TCriteria, shown in an
    /// Ext.NET grid.
    /// </summary>
    public abstract class SyUserControlList<TLista, TInfo, TCriteria> : SyUserControl
        where TLista : SyReadOnlyRootListBase<TLista, TInfo>
        where TInfo : IReadOnlyChild
        where TCriteria : SyCriteriaBase<TCriteria>
    {
        private Store _controlStoreListado;
        protected PagingToolbar ControlBarraPaginacion;
        protected GridPanel ControlGridPanelListado;
        private IManejadorControles _manejadorControles;

        /// <summary>
        /// Static logger resolved once per closed generic type, on first use of that type.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(SyUserControlList<,,>));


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

        #region Constructores 

        /// <summary>
        ///  Initializes a new instance of the <see cref="SyUserControlList&lt;TLista, TInfo, TCriteria&gt;"/> class.
        /// </summary>
        protected SyUserControlList()
        {
            _manejadorControles = ServiceLocator.Current.GetInstance<IManejadorControles>();
        }

        #endregion

        #region Métodos
        /// <summary>
        /// Rutinas de inicialización y configuración del control
        /// </summary>
        /// <param name="e">EventArgs de la rutina.</param>
        protected override void OnLoad(EventArgs e)
        {
            log.InfoFormat("Ejecutando OnLoad {0}", typeof(TLista));
            // The session is checked before the try, so a missing session is not passed to the
            // exception handler.
            SessionGuard.AgainstNullSession("sesioncreada");

            // Throws if "sesionid" is missing or not an int; it runs outside the try.
            Nortebex.Syllabus.Framework.Core.Sesion.ActualizarTiempoSesion((int)HttpContext.Current.Session["sesionid"], HttpContext.Current.Session.Timeout);
            
            // Se valida que el usuario tenga permisos de lectura al listado
            IAuthorization authorization = ServiceLocator.Current.GetInstance<IAuthorization>();
            // Read permission is checked against the list type, not against the page file
            // name.
            if (!authorization.Authorize(ActionRead.Instance, typeof(TLista)))
            {
                log.Info("NoAutorizado");
                SecurityHelper.ThrowNotAuthorized();
            }

            try
            {
                // Controls are configured on every request, including postbacks and Ajax calls.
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

            base.OnLoad(e);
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
                // The handled error's message goes back to the client through the direct event.
                e.ErrorMessage = ManejadorExcepciones.HandleException(ex).Message;
                e.Success = false;
            }
        }
        #endregion
    }
}
