namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Interface para entidades de negocio
    /// </summary>
    public interface IEntity : global::Csla.Core.IBusinessObject
    {
        /// <summary>
        /// Id de la entidad de negocio
        /// </summary>
        int Id { get; }
    }
}
