/*
 * Read-only root list factory whose Create is marked with CSLA's RunLocal, so Create runs in the
 * calling process rather than through the data portal; everything else is inherited.
 */
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class DecoratorReadOnlyRootListRunLocalFactory<TL, TI> : DecoratorReadOnlyRootListFactory<TL, TI>
        where TL : IReadOnlyRootList<TL, TI>
        where TI : IReadOnlyChild
    {
        public DecoratorReadOnlyRootListRunLocalFactory(IGenericDao dao)
            : base(dao)
        {
        }

        [RunLocal]
        public override TL Create()
        {
            return base.Create();
        }
    }
}
