#region Referencias

#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Base de los servicios de parametrización: les da GenerarRespuesta para construir la
    /// respuesta de cada regla de validación.
    /// </summary>
    public abstract class ParametrizacionServicioBase : RespuestaHelper
    {
    }
}
