/*
 * Declares an internal class with only an empty constructor. It neither extends GenericDaoBase nor
 * registers any procedure or mapping.
 */
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Nucleo.Dal;

namespace Nortebex.Syllabus.Nucleo.Dal.TipoCredito
{
    class TipoCreditoDao
    {
        public TipoCreditoDao()
        {

        }
    }
}
