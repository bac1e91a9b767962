using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Modela un control de usuario para el registro de entidades.
    /// </summary>
    /// <typeparam name="TEntidad">Entidad a la que se le aplican los cambios.</typeparam>
    [Obsolete("NO UTILIZAR ESTA CLASE, SE ESTAN REALIZANDO PRUEBAS PARA DEFINIR EL FLUJO DEFINITIVO DE LA ADMINISTRACION DE ENTIDADES")]
    public abstract class SyUserControlEntidad<TEntidad> : SyUserControl
        where TEntidad : SyEditableRootBase<TEntidad>
    {
        #region Campos
        /// <summary>
        /// Method name for fetching the listing, kept as a string; subclasses may change it.
        /// </summary>
        protected string NombreMetodoObtencionListado = "Get";
        #endregion

        #region Constructores 

        /// <summary>
        ///  Initializes a new instance of the <see cref="SyUserControlEntidad&lt;TEntidad&gt;"/> class.
        /// </summary>
        protected SyUserControlEntidad()
        {
            // Validations for the entity type are generated at construction, before the control
            // joins the page.
            ManejadorValidaciones.GenerarValidaciones(typeof(TEntidad));
        }

        #endregion

        #region Métodos

        public abstract void BindingControls(TEntidad entidad);
        public abstract void RunActionInternal(Formularios.Acciones operacion, int identificadorEntidad);

        /// <summary>
        /// Virtual entry point; subclasses can add work around RunActionInternal without changing
        /// callers.
        /// </summary>
        public virtual void RunAction(Formularios.Acciones operacion, int identificadorEntidad)
        {
           RunActionInternal(operacion, identificadorEntidad);
        }

        #endregion
    }
}
