namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Lista de negocio <typeparamref name="TLista"/> cuyos elementos son <typeparamref name="TItem"/>.
    /// </summary>
    public interface IBusinessCollectionObject<TLista, TItem> : global::Csla.Core.IBusinessObject
    {
    }
}
