/*
 * Abstract base for search panels. It holds a search button, a validation manager, a list of extra
 * search parameters and a value-setting mode that starts as Local. Subclasses prefix child control
 * IDs with setID. Before-search hooks are gathered in a multicast delegate through a custom event
 * and fired by OnEventBeforeBuscarClickHandler. EsListenerValido lets subclasses tell whether a
 * client listener has been filled in.
 */
using Ext.Net;
using System;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public abstract class wccBuscadorBase : SyPanel
    {
        protected Button btnBuscar = new Button();        
        protected readonly ManejadorValidaciones _mValidaciones = new ManejadorValidaciones();
        private string _ClassNameValidacion;
        public delegate void BeforeBuscarClickHandler(object sender, wccBuscadorBase e);
        private BeforeBuscarClickHandler _BeforeBuscarClickHandler;
        public enum ModoSetValue
        {
            Server = 0,
            Local = 1
        }
        protected System.Collections.Generic.List<BusquedaParametros> ExtraParams { get { return _Parametros; } }
        /// <summary>
        /// Prefixes a child name with this control's ID, for example ID "bus1" and "txt" give
        /// "bus1_txt", so several instances on one page keep distinct child IDs.
        /// </summary>
        protected string setID(string nameID)
        {
            return string.Format("{0}_{1}", this.ID, nameID);
        }
        private System.Collections.Generic.List<BusquedaParametros> _Parametros = new System.Collections.Generic.List<BusquedaParametros>();
        private ModoSetValue _Modo = ModoSetValue.Local;
        public ModoSetValue Modo
        {
            get { return _Modo; }
            set { _Modo = value; }
        }
        public string ClassNameValidacion
        {
            get { return _ClassNameValidacion; }
            set { _ClassNameValidacion = value; }
        }
        private bool _GeneraValidacion = true;
        public bool GeneraValidacion
        {
            get { return _GeneraValidacion; }
            set { _GeneraValidacion = value; }
        }
        /// <summary>
        /// The accessors combine and remove handlers on the private delegate by hand; combining
        /// onto a null delegate yields the added handler itself.
        /// </summary>
        public event BeforeBuscarClickHandler EventBeforeBuscarClickHandler
        {
            add { _BeforeBuscarClickHandler = (BeforeBuscarClickHandler)System.Delegate.Combine(_BeforeBuscarClickHandler, value); }
            remove { _BeforeBuscarClickHandler = (BeforeBuscarClickHandler)System.Delegate.Remove(_BeforeBuscarClickHandler, value); }
        }
        /// <summary>
        /// Does nothing when no handler is attached; otherwise every handler receives this instance
        /// as its second argument, whatever was passed as e.
        /// </summary>
        public void OnEventBeforeBuscarClickHandler(object sender, wccBuscadorBase e)
        {
            if (_BeforeBuscarClickHandler != null)
                _BeforeBuscarClickHandler(sender, this);
        }
        /// <summary>
        /// Returns true only for a non-null listener with a non-blank Fn or Handler.
        /// </summary>
        protected bool EsListenerValido(ComponentListener listener)
        { //Se verifica que el Listener no este en blanco, sino no ha sido agregado al control
            if (listener != null)
                return !(string.IsNullOrWhiteSpace(listener.Fn) && string.IsNullOrWhiteSpace(listener.Handler));
            return false;
        }
    }
}
