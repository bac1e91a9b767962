/*
 * Read-only root list of read-only children. Its static AddObjectAuthorizationRules resolves
 * IAplicarReglasAutorizacion from the service locator and applies it to list type L.
 */
using System;
using Csla;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public class SyReadOnlyRootListBase<L, I> :
        SyReadOnlyListBase<L, I>,
        IReadOnlyRootList<L, I>
          where L : SyReadOnlyRootListBase<L, I>, IReadOnlyRootList<L, I>
          where I : IReadOnlyChild
    {
        protected static void AddObjectAuthorizationRules()
        {
            var aplicarReglas = CommonServiceLocator.ServiceLocator.Current.GetInstance<IAplicarReglasAutorizacion>();
            aplicarReglas.Aplicar<L>();
        }
    }
}
