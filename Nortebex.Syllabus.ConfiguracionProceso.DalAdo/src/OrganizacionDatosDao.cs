/*
 * Looks up organizations without writing them, since no insert, update or delete procedure is set.
 * One fetch is registered for a SingleCriteria carrying an int, which is sent as en_id to
 * PRC_OBT_ORGANIZACIONES_TIPO. A second fetch, PRC_OBT_ORGANIZACIONES, is registered with no type
 * argument. Each row fills the legal name, commercial name and description of an
 * OrganizacionDatosInfo.
 */
using System.Data;
using System.Data.Common;
using System.Text;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class OrganizacionDatosDao : GenericDaoBase
    {
        public OrganizacionDatosDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("org_");

            RegisterQuery<SingleCriteria<OrganizacionDatosList, int>>("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACIONES_TIPO");
            RegisterQuery("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACIONES");

        }

        private void LoadFields(SafeDataReader sdr, OrganizacionDatosInfo item)
        {
            item.NombreLegal = sdr.GetString("org_nombre_legal");
            item.NombreComercial = sdr.GetString("org_nombre_comercial");
            item.Descripcion = sdr.GetString("org_descripcion");
        }

        private void AddCriteriaParameters(SingleCriteria<OrganizacionDatosList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }
    }
}
