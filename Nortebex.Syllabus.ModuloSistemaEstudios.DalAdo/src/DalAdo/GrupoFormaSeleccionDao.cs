/*
 * Lists selection-form groups for an id passed as en_seg_id. The constructor registers one
 * procedure under the int SingleCriteria key, and AddCriteriaParameters fills its only input.
 * LoadFields then copies the code and name of each row into a GrupoFormaSeleccionInfo.
 */
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
using Csla;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class GrupoFormaSeleccionDao : GenericDaoBase
    {
        public GrupoFormaSeleccionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("fse_"); //prefijo de parametros          
            RegisterQuery<SingleCriteria<GrupoFormaSeleccionList, int>>("PKG_SGA_FORMA_SELECCION.PRC_OBT_GRUPO_FORMAS_SELECCION");
        }


        #region [Independientes]

        private void LoadFields(Csla.Data.SafeDataReader sdr, GrupoFormaSeleccionInfo item)
        {
            // Only code and name are read here. Any other column the procedure returns is ignored
            // by this mapping.
            item.Codigo = sdr.GetString("fse_codigo");
            item.Nombre = sdr.GetString("fse_nombre");
        }

        #endregion


        #region search methods

        protected void AddCriteriaParameters(SingleCriteria<GrupoFormaSeleccionList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_seg_id", criteria.Value);
        }


        #endregion

    }
}
