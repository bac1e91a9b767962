/*
 * Lookup factory whose Create carries CSLA's RunLocal attribute, so the data portal runs creation
 * where it is called rather than on the server. Create writes a log line and then defers to
 * LookupFactory.Create. The line is written before creation, so it appears even if base.Create
 * throws.
 */
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class LookupRunLocalFactory<TL, TI> : LookupFactory<TL, TI>
        where TL : ILookup<TL, TI>
        where TI : IItemInfo
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(LookupRunLocalFactory<,>));

        public LookupRunLocalFactory(IGenericDao dao)
            : base(dao)
        {
            
        }

        [RunLocal]
        public override TL Create()
        {
            log.InfoFormat("Se ha creado una instancia de {0}", typeof(TL).Name);
            return base.Create();
        }
    }
}
