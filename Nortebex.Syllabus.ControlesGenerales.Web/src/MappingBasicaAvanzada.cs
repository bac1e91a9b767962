/*
 * Pairs an Ext.Net component with the property name it shows and the client method names used to
 * write and read it, which default to setValue and getValue().
 */
using System.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class MappingBasicaAvanzada
    {

        string _Mapping = string.Empty;
        string _MetodoSet="setValue";
        string _MetodoGet="getValue()";
        string nombrePropiedad;
        Ext.Net.Component item;

        public string NombrePropiedad
        {
            get { return nombrePropiedad; }
            set { nombrePropiedad = value; }
        }

        public Ext.Net.Component Item
        {
            get { return item; }
            set { item = value; }
        }        

        public string Mapping
        {
            // Falls back to NombrePropiedad while no mapping is set; assigning an empty string
            // brings that fallback back.
            get { if (_Mapping == string.Empty)
                        return NombrePropiedad;
                else
                        return _Mapping;
            }
            set { _Mapping = value; }
        }

        public string MetodoSet
        {
            get { return _MetodoSet; }
            set { _MetodoSet = value; }
        }

        public string MetodoGet
        {
            get { return _MetodoGet; }
            set { _MetodoGet = value; }
        }
    }
}
