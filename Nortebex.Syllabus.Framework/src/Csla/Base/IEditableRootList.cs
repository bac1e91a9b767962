namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Estereotipo: lista editable raíz de entidades raíz.
    /// </summary>
    public interface IEditableRootList<TLista, TItem> : IBusinessCollectionObject<TLista, TItem>
    {
    }
}
