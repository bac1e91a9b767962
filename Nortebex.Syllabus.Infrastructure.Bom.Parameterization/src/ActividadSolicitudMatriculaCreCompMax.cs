using System;

namespace Nortebex.Syllabus.Infrastructure.Bom.Parameterization
{
    /// <summary>
    /// Actividad de la solicitud de matrícula con el máximo de créditos o componentes; el
    /// contrato no pide miembros, la regla solo comprueba que se entregue el identificador de la
    /// variación.
    /// </summary>
    [Serializable]
    public class ActividadSolicitudMatriculaCreCompMax : IActividadSolicitudMatriculaCreditosComponMatricula
    {
    }
}
