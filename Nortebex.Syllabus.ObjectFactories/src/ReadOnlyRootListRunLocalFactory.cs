/*
 * Read-only root list factory whose Create is marked RunLocal, so the CSLA data portal runs it on
 * the client.
 */
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
	public class ReadOnlyRootListRunLocalFactory<TL, TI> : ReadOnlyRootListFactory<TL, TI>
		where TL : IReadOnlyRootList<TL, TI>
		where TI : IReadOnlyChild
	{
		public ReadOnlyRootListRunLocalFactory(IGenericDao dao) : base(dao)
		{
		}

        /// <summary>
        /// The Fetch overloads are inherited unchanged.
        /// </summary>
        [RunLocal]
		public override TL Create()
		{
			return base.Create();
		}
	}
}
