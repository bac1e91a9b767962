/*
 * Holds a validation answer as a boxed value together with the type it was stored as, so readers
 * can check before casting.
 */
#region Referencias
using System;
using Nortebex.Syllabus.Infrastructure.Bom;
#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Propiedades del algoritmo de validación 
    /// </summary>
    public class Respuesta : IRespuesta
    {

        #region Miembros de IRespuesta

        public Type Tipo { get; set; }
        public object Valor { get; set; }

        #endregion
    }
}
