/*
 * Looks up organization types from a catalog. The string in SingleCriteria is passed as
 * ec_codigo_catalogo to PRC_OBT_ORGANIZACIONES_CAT, and each returned row fills the code and name
 * of an OrganizacionTipoInfo from its itc_ columns.
 */
using System.Data;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class OrganizacionTipoDao: GenericDaoBase
    {
        public OrganizacionTipoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("itc_");

            RegisterQuery<SingleCriteria<OrganizacionTipoList, string>>("PKG_SGA_ORGANIZACION_TIPO.PRC_OBT_ORGANIZACIONES_CAT");
        }

        private void LoadFields(SafeDataReader sdr, OrganizacionTipoInfo item)
        {
            item.Codigo = sdr.GetString("itc_codigo");
            item.Nombre = sdr.GetString("itc_nombre");
        }

        private void AddCriteriaParameters(SingleCriteria<OrganizacionTipoList, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo_catalogo", criteria.Value);
        }

    }
}
