using System;

namespace Nortebex.Syllabus.Infrastructure.Bom.Parameterization
{
    /// <summary>
    /// Variación del programa académico de la primera matrícula; el contrato no pide miembros,
    /// la regla solo comprueba que se entregue el identificador de la variación.
    /// </summary>
    [Serializable]
    public class VariacionPrimeraMatricula : IVariacionPrimeraMatricula
    {
    }
}
