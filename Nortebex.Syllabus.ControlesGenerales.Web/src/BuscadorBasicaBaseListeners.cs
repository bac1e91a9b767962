using System.ComponentModel;
using System.Web.UI;

using Ext.Net;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Compoent Extend Listeners.
    /// </summary>   
    [Description("")]
    public class BuscadorBasicaBaseListeners : ComponentListeners
    {
        /// <summary>
        /// Variable AfterFind
        /// </summary>
        private ComponentListener afterfind;

        /// <summary>
        /// Variable Reset
        /// </summary>
        private ComponentListener reset;

        /// <summary>
        /// Variable BotonAvanzadoClick
        /// </summary>
        private ComponentListener botonavanzadoclick;

        /// <summary>
        /// Se activa después de que se haya encontrado el registro, caso contrario no ejecuta este proceso.
        /// </summary>
        /// <value>AfterFind Listener</value>
        [TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("Se activa después de que se haya encontrado el registro, caso contrario no ejecuta este proceso.")]
        [ListenerArgument(0, "data", typeof(wccBuscadorBasicaBase), "this")]
        [ConfigOption("AfterFind", typeof(ListenerJsonConverter))]
        [NotifyParentProperty(true)]
        public virtual ComponentListener AfterFind
        {
            get
            {
                // The listener is created lazily, so markup that never declares AfterFind still
                // gets a non-null listener.
                if (afterfind == null)
                {
                    afterfind = new ComponentListener();
                }

                return this.afterfind;
            }
        }

        /// <summary>
        /// Se ejecuta despues de que se haya resetado el control.
        /// </summary>
        /// <value>Reset Listener</value>
        [TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        [ListenerArgument(0, "data", typeof(wccBuscadorBasicaBase), "this")]
        [Description("Se ejecuta despues de que se haya resetado el control.")]
        [ConfigOption("Reset", typeof(ListenerJsonConverter))]
        [NotifyParentProperty(true)]
        public virtual ComponentListener Reset
        {
            get
            {
                // Same lazy creation as AfterFind, so callers can read Reset.Handler without a
                // null check.
                if (reset == null)
                {
                    reset = new ComponentListener();
                }

                return this.reset;
            }
        }

        /// <summary>
        /// Cuando haga clic en el boton buscar avanzado.
        /// </summary>
        /// <value>BotonAvanzadoClick Listener</value>
        [Description("Cuando haga clic en el boton buscar avanzado.")]
        [ListenerArgument(0, "this", typeof(wccBuscadorBasicaBase), "this")]
        [TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        [ConfigOption("BotonAvanzadoClick", typeof(ListenerJsonConverter))]
        [NotifyParentProperty(true)]
        public virtual ComponentListener BotonAvanzadoClick
        {
            get
            {
                // Created on first access, like the other listeners, so the getter never returns
                // null.
                if (botonavanzadoclick == null)
                {
                    botonavanzadoclick = new ComponentListener();
                }

                return this.botonavanzadoclick;
            }
        }
    }
}
