/*
 * Holds the outcome of a basic search: a found flag that starts false and the matched item as an
 * untyped object.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class BusquedaBasicaBaseArgs
    {
        private bool _Encontrado = false;
        public bool Encontrado
        {
            get { return _Encontrado; }
            set { _Encontrado = value; }
        }
        private object _Item;
        public object Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
    }
}
