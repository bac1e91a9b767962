/*
 * Child list base that refuses duplicates: every insertion reaching InsertItem first asks CanAdd,
 * which by default rejects any item already in the list by Equals.
 */
using System;
using Csla;
using Csla.Core;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public abstract class SyEditableChildListBase<TLista, TItem> : SyBusinessListBase<TLista, TItem>, IEditableChildList<TLista, TItem>
        where TLista : SyEditableChildListBase<TLista, TItem>
        where TItem : IEditableChild
    {
        public IParent Parent { get { return base.Parent; } }

        protected override void InsertItem(int index, TItem item)
        {
            if (!CanAdd(item))
            {
                throw new Exceptions.ItemDuplicadoException();
            }
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Override to change what counts as a duplicate.
        /// </summary>
        public virtual bool CanAdd(TItem item)
        {
            return !Contains(item);
        }
    }
}
