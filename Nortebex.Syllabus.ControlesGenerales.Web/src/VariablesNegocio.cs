using System.Collections.Generic;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Variable de negocio de una tarea con los valores (ámbitos) seleccionados para ella.
    /// </summary>
    public class VariablesNegocio
    {
        public int Id;
        public int VariableNegocioId;
        public string Codigo;
        public string Nombre;
        public string UserControlCodigo;
        public List<AmbitoValor> ambitos = new List<AmbitoValor>();
    }
}
