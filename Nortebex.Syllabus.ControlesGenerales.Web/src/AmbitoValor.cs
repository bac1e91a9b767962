/*
 * Holds an untyped Id together with a code and a name.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class AmbitoValor
    {
        public object Id;
        public string Codigo;
        public string Nombre;
    }
}
