using Csla;
using Csla.Data;
using System.Text;
using System.Data;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    using Nortebex.Syllabus.ModuloSistemaEstudios.BL;
    using Nortebex.Syllabus.Infraestructure.DalAdo;
    using Nortebex.Syllabus.Framework.Dal;

    /// <summary>
    /// Clase que implementa todas las funcionalidades míninas para el acceso a los datos
    /// de la entidad: GRUPO FORMA DE SELECCION CONDICION, que se encuentra en la base de datos.
    /// </summary>
    public class GrupoFormaSeleccionCondicionDao : GenericDaoBase
    {
        #region Constructors

        /// <summary>
        /// This DAO only reads the conditions of a selection-method group. It sets no insert,
        /// update or delete procedures.
        /// </summary>
        public GrupoFormaSeleccionCondicionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("dfs_");
            // Conditions are listed by selection-method id, which AddCriteriaParameters binds as
            // "en_fse_id".
            RegisterQuery<SingleCriteria<GrupoFormaSeleccionCondicionList, int>>("PKG_SGA_FORMA_SELECCION.PRC_OBT_GFS_CONDICIONES");
        }

        #endregion

        #region Work

        /// <summary>
        /// The columns are prefixed "cse_", not the "dfs_" parameter prefix, so the result set
        /// comes from the conditions table the procedure joins.
        /// </summary>
        void LoadFields(SafeDataReader sdr, GrupoFormaSeleccionCondicionInfo item)
        {

            item.Nombre = sdr.GetString("cse_nombre");
            item.DetalleCondicion = sdr.GetString("cse_condicion");
        }

        #endregion

        #region CommandProc

        protected void AddCriteriaParameters(SingleCriteria<GrupoFormaSeleccionCondicionList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_fse_id", criteria.Value);
        }

        #endregion
    }
}
