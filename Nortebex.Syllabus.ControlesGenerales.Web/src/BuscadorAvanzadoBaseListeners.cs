/*
 * Defines three client events for the advanced search control: AfterAccept, NuevoClick and
 * LimpiarClick. Each is a listener property that Ext.Net reads from inner markup and serializes
 * into the component's client config. Each getter creates its listener on first read, so markup
 * and code-behind always get an object they can attach handlers to.
 */
using System.Web.UI;
using Ext.Net;
using System.ComponentModel;


namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    [Description("")]
    public class BuscadorAvanzadoBaseListeners : Ext.Net.ComponentListeners
    {
        /// <summary>
        /// Backing fields stay null until their property is first read; the getters below fill
        /// them.
        /// </summary>
        private Ext.Net.ComponentListener afteraccept;
        private Ext.Net.ComponentListener nuevoclick;
        private Ext.Net.ComponentListener limpiarclick;


        /// <summary>
        /// ConfigOption gives the client event name, and ListenerJsonConverter writes the listener
        /// into the component's JSON listeners block. ListenerArgument names the first handler
        /// argument "records".
        /// </summary>
        [NotifyParentProperty(true)]
        [TypeConverterAttribute(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        [ConfigOption("AfterAccept", typeof(ListenerJsonConverter))]
        [ListenerArgument(0, "records", typeof(wccBuscadorAvanzadoBase), "this")]
        [Description("Se ejecuta luego de haber seleccionado y aceptado la busqueda.")]
        public virtual ComponentListener AfterAccept
        {
            // Creates the listener lazily, so the property never returns null and repeated reads
            // return the same instance.
            get
            {
                if (afteraccept == null)
                {

                    afteraccept = new ComponentListener();
                }

                return afteraccept;
            }
        }

        [NotifyParentProperty(true)]
        [TypeConverterAttribute(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        [ConfigOption("NuevoClick", typeof(ListenerJsonConverter))]
        [ListenerArgument(0, "records", typeof(wccBuscadorAvanzadoBase), "this")]
        [Description("Se ejecuta luego de haber hecho clic en el boton nuevo")]
        public virtual ComponentListener NuevoClick
        {
            get
            {
                if (nuevoclick == null)
                {
                    nuevoclick = new ComponentListener();
                }
                return nuevoclick;
            }
        }


        /// <summary>
        /// Unlike the other two events, the first argument here is named "accion". Per the
        /// description, it carries whether the click meant clearing or searching.
        /// </summary>
        [NotifyParentProperty(true)]
        [TypeConverterAttribute(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
        [ConfigOption("LimpiarClick", typeof(ListenerJsonConverter))]
        [ListenerArgument(0, "accion", typeof(wccBuscadorAvanzadoBase), "this")]
        [Description("Se ejecuta luego de haber hecho clic en el boton limpiar, parametro de envio, si es limpiar o buscar")]
        public virtual ComponentListener LimpiarClick
        {
            get
            {
                if (limpiarclick == null)
                {
                    limpiarclick = new ComponentListener();
                }
                return limpiarclick;
            }
        }

        public BuscadorAvanzadoBaseListeners()
        {

        }
    }
}
