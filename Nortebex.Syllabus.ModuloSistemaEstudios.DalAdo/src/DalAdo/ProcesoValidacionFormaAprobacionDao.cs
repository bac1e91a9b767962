/*
 * Reads approval-form validation processes as a lookup. The only registered query takes a single
 * integer criteria, sent as en_id, and each row becomes an ItemInfo whose name is upper-cased. No
 * insert, update or delete procedure names are set here.
 */
using Csla;
using Csla.Data;
using System.Text;
using System.Data;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
    using Nortebex.Syllabus.Infraestructure.DalAdo;
    using Nortebex.Syllabus.Framework.Dal;
    using Nortebex.Syllabus.Framework.Csla.Base;

    public class ProcesoValidacionFormaAprobacionDao : GenericDaoBase
    {
        #region Constructors

        public ProcesoValidacionFormaAprobacionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pva_");
            RegisterQuery<SingleCriteria<ProcesoValidacionFormaAprobacionLookup, int>>("PKG_SGA_PROCESO_VALIDACION.PRC_OBT_PROC_VALIDACION");
        }


        #endregion

        #region Work
        private void AddCriteriaParameters(SingleCriteria<ProcesoValidacionFormaAprobacionLookup, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);                      

        }

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {

            // SafeDataReader gives an empty string for a null column, so ToUpper does not throw;
            // it uses the current culture, so the result can vary between cultures.
            item.Nombre = sdr.GetString("pva_nombre").ToUpper();
        }
        #endregion
    }
}
