/*
 * Holds the display settings of one column in an advanced search listing, as plain get/set
 * properties over private fields. A new column starts visible and 100 wide, with Auto record type,
 * left alignment and ControlColumnTipo.Column. Its label starts empty, and it has no property name
 * or renderer until a caller sets them.
 */
using Ext.Net;
using System.Web;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Clase que se utilizara para agregar columnas en la busqueda avanzada
    /// </summary>
    public class BusquedaAvanzadaColumn : IItemListadoBusquedaAvanzada
    {
        #region Métodos I: Atributos
        /// <summary>
        /// Null until NombrePropiedad is set, while the label starts as an empty string.
        /// </summary>
        string _nombre;
        string _etiqueta = string.Empty;
        bool _esIdenficador;
        bool _esVisible = true;
        /// <summary>
        /// The default width of 100 applies whenever the caller leaves AnchoColumna unset.
        /// </summary>
        int _anchoColumna = 100;
        bool _autoExpand;
        RecordFieldType _tipo = RecordFieldType.Auto;
        Alignment _alineacion = Alignment.Left;
        ControlColumnTipo _ControlTipo = ControlColumnTipo.Column;
        /// <summary>
        /// Stays null unless a renderer is assigned through Render.
        /// </summary>
        Renderer _render;
        #endregion

        #region Métodos II: Population
        /// <summary>
        /// Starts each column as not auto-expanded and not marked as the identifier property.
        /// </summary>
        public BusquedaAvanzadaColumn()
        {
            this.AutoExpandColumn = false;
            this.EsPropiedadIdentificador = false;
        }

        public string NombrePropiedad
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        public string Etiqueta
        {
            get { return _etiqueta; }
            set { _etiqueta = value; }
        }

        public bool EsPropiedadIdentificador
        {
            get { return _esIdenficador; }
            set { _esIdenficador = value; }
        }

        public bool EsVisible
        {
            get { return _esVisible; }
            set { _esVisible = value; }
        }

        public int AnchoColumna
        {
            get { return _anchoColumna; }
            set { _anchoColumna = value; }
        }

        public bool AutoExpandColumn
        {
            get { return _autoExpand; }
            set { _autoExpand = value; }
        }

        public RecordFieldType Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        public Alignment Alineacion
        {
            get { return _alineacion; }
            set { _alineacion = value; }
        }

        public ControlColumnTipo ControlTipo
        {
            get { return _ControlTipo; }
            set { _ControlTipo = value; }
        }

        public Renderer Render
        {
            get { return _render; }
            set { _render = value; }
        }
        
        #endregion
    }
}
