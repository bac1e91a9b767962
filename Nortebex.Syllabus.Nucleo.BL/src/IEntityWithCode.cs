namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define que entidad establece un código 
    /// de referencia
    /// </summary>
    public interface IEntityWithCode
    {
        /// <summary>
        /// Reference code that the entity establishes.
        /// </summary>
        string Codigo { get; set; }
    }
}
