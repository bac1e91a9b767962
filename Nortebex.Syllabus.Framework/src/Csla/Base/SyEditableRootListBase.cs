/*
 * Root list base with the same duplicate check as the child list. It also has a static hook that
 * applies object authorization rules for the list type through a service from the common service
 * locator.
 */
using System;
using Csla;
using Csla.Core;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Exceptions;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public abstract class SyEditableRootListBase<TLista, THija> : SyBusinessListBase<TLista, THija>, IEditableRootList<TLista, THija>
        where TLista : SyEditableRootListBase<TLista, THija>
        where THija : IEditableRoot
    {
        public virtual bool CanAdd(THija item)
        {
            return !Contains(item);
        }

        protected override void InsertItem(int index, THija item)
        {
            // The throw comes before base.InsertItem, so a rejected item never enters the list.
            if (!CanAdd(item))
            {
                throw new ItemDuplicadoException();
            }
            base.InsertItem(index, item);
        }

        protected static void AddObjectAuthorizationRules()
        {
            // ServiceLocator.Current must be configured before this runs.
            var aplicarReglas = ServiceLocator.Current.GetInstance<IAplicarReglasAutorizacion>();
            aplicarReglas.Aplicar<TLista>();
        }
    }
}
