/*
 * Plain data holder for a name and a string exposed as itemJSON, which is stored in the
 * _HandlerJSItemData field.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class jsiDataItem
    {
        private string _Nombre;
        private string _HandlerJSItemData;
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
        public string itemJSON
        {
            get { return _HandlerJSItemData; }
            set { _HandlerJSItemData = value; }
        }
    }
}
