#region Referencias

#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Interfaz del resultado de la validación 
    /// </summary>
    public interface IResultadoValidacion
    {
        /// <summary>
        /// Succes is the member name implementations must keep; it carries the validation outcome.
        /// </summary>
        bool Succes { get; set; }
        string Message { get; set; }
    }
}
