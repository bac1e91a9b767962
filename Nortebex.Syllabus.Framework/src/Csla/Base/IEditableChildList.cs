namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: lista editable hija, que se guarda con su padre.
    /// </summary>
    public interface IEditableChildList<TLista, TItem> : IBusinessCollectionObject<TLista, TItem>, IModifiableChild
    {
    }
}
