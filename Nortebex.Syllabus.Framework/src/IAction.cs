namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Acciones sobre funcionalidades
    /// Definición del patrón comando
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Letra de la acción que identifica a la acción
        /// </summary>
        char Letter { get; }

        /// <summary>
        /// Alias de la acción
        /// </summary>
        string Alias { get; }

    }
}
