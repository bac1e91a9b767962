namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: entidad editable hija, que se guarda con su padre.
    /// </summary>
    public interface IEditableChild : IEditableEntity, IModifiableChild
    {
    }
}
