using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Criterio de negocio con sus propias reglas de validación.
    /// </summary>
    public interface IBusinessCriteria
    {
        bool IsValid { get; }

        Type ObjectType { get; }
    }
}
