namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Instancia un objeto genérico sin acoplarse a un implementación
    /// </summary>
    public interface ICreateObject
    {
        /// <summary>
        /// Instancia un tipo de forma dinámica(va a un repositorio y obtiene el tipo de entidad)
        /// </summary>
        /// <typeparam name="T">Tipo de entidad que va a buscar en el repositorio de entidades</typeparam>
        /// <returns>entidad construída para la operación</returns>
        T CreateInstance<T>();
    }
}
