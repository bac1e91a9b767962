namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Criterio de negocio con sus propias reglas de validación; el portal lo entrega a la fábrica
    /// del tipo que nombra ObjectType.
    /// </summary>
    public interface IBusinessCriteria : global::Csla.ICriteria
    {
        bool IsValid { get; }
    }
}
