namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Resultado de una validación: si es válida y el mensaje que la explica.
    /// </summary>
    public class ResultadoValidacion
    {
        public string Mensaje { get; set; }

        public bool esValido { get; set; }
    }
}
