namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Procesa templates y el modelo de datos para obtener la salida en texto
    /// </summary>
    public interface ITemplateEngine
    {
        /// <summary>
        /// Procesa un template y retorna el resultado en forma de texto
        /// </summary>
        /// <param name="template">Texto del template</param>
        /// <param name="model">Modelo de datos para el template</param>
        /// <returns>Cadena de texto con el resultado del template y el modelo</returns>
        string Process(string template, object model);
    }
}
