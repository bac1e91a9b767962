namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Interface de repositorio de templates
    /// Su función es obtener un template
    /// </summary>
    public interface IRepositoryTemplates
    {
        /// <summary>
        /// Obtiene el texto del template
        /// </summary>
        /// <param name="codeTemplate">Código del template para buscar en base de datos</param>
        /// <returns>cadena con el contenido del template seleccionado</returns>
        string GetContentTemplate(string codeTemplate);
    }
}
