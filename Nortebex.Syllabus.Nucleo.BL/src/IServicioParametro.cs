namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define el conjunto comun con los tipos de parámetros
    /// que se pueden definir en el sistema. Esto debe ser 
    /// usado por los parámetros independientemente de que se tengan
    /// almacenados en bdd o en un archivo de configuración.
    /// </summary>
    public interface IServicioParametro
    {
        /// <summary>
        /// Obtiene un parametro del tipo T, que es retornado
        /// en la lista de parámetros en el tipo especificado.
        /// </summary>
        /// <typeparam name="T">Tipo del parámetro esperado.</typeparam>
        /// <param name="codigo">
        /// Codigo del parámetro que se va a consultar en el sistema.
        /// </param>
        /// <returns>
        /// Lista de parámetros del tipo del parámetro, donde cada elemento
        /// es un parámetro del sistema que incluye el código y un valor.
        /// </returns>
        T GetValueParameter<T>(string codigo);
    }
}
