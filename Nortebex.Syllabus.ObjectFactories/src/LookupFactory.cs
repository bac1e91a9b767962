/*
 * Supplies a concrete ILookupFactory for a lookup list TL and its item type TI, the same two type
 * arguments the loaders use when closing that interface for Lookup.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// All fetch and caching behaviour comes from GenericReadOnlyListFactoryBase.
    /// </summary>
    public class LookupFactory<TL, TI> : GenericReadOnlyListFactoryBase<TL, TI>, ILookupFactory<TL, TI>
        where TL : ILookup<TL, TI>
        where TI : IItemInfo
    {
        /// <summary>
        /// The DAO is only forwarded to the base.
        /// </summary>
        public LookupFactory(Nortebex.Syllabus.Infraestructure.DalAdo.Dao.IGenericDao dao)
            : base(dao)
        {

        }
    }
}
