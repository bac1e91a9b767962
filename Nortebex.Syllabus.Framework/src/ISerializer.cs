namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Permite serializar y deserializar una entrada
    /// </summary>
    public interface ISerializer
    {
        /// <summary>
        /// Serializa una entrada dependiendo del método que se implementan
        /// </summary>
        /// <param name="entry">entrada a ser serializada</param>
        /// <returns>fuente serializada</returns>
        byte[] Serialize(object entry);

        /// <summary>
        /// Deserializa una fuente serializada segun el método que se implemente
        /// </summary>
        /// <param name="serializedEntry">entrada serializada</param>
        /// <returns>objeto deserializado</returns>
        object Deserialize(byte[] serializedEntry);
    }
}
