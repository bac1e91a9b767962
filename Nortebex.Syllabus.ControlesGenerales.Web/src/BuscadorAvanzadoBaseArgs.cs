/*
 * Pairs an identifier with a JSON string of values; the constructor sets both, and only code
 * inside this assembly can reassign them.
 */
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class BuscadorAvanzadoBaseArgs
    {
        public BuscadorAvanzadoBaseArgs(string identificador, string jsonValues)
        {
            this.IDProperty = identificador;
            this.JSONValues = jsonValues;
        }

        public string JSONValues { get; internal set; }
        public string IDProperty { get; internal set; }
    }
}
