/*
 * Supplies a concrete IReadOnlyChildListFactory for a read-only child list TL of items TI,
 * matching the object and child types the loaders close that interface over for ReadOnlyChildList.
 */
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// Read-only child lists get all fetch and caching behaviour from
    /// GenericReadOnlyListFactoryBase.
    /// </summary>
    public class ReadOnlyChildListFactory<TL, TI> : GenericReadOnlyListFactoryBase<TL, TI>, IReadOnlyChildListFactory<TL, TI>
        where TL : IReadOnlyChildList<TL, TI>
        where TI : IReadOnlyChild
    {
        /// <summary>
        /// The DAO is only forwarded to the base constructor.
        /// </summary>
        public ReadOnlyChildListFactory(IGenericDao dao)
            : base(dao)
        {
        }
    }
}
