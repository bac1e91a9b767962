/*
 * Binds the selection-form entity to stored procedures for insert, update and delete, and to three
 * registered queries: one with no type key, one keyed by FormaSeleccion and one keyed by
 * FormaSeleccionCriteria. The row readers copy the fse_ code, name and description columns into
 * the entity or its info object, and copy only the name into ItemInfo. The save and criteria
 * helpers add ec_ parameters for code and name, and only the save helper also sends the
 * description.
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

    public class FormaSeleccionDao : GenericDaoBase
    {
        #region Constructors

        public FormaSeleccionDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("fse_");

            SetAddProcedureName("PKG_SGA_FORMA_SELECCION.PRC_INS_FORMA_SELECCION");
            SetUpdateProcedureName("PKG_SGA_FORMA_SELECCION.PRC_ACT_FORMA_SELECCION");
            SetDeleteProcedureName("PKG_SGA_FORMA_SELECCION.PRC_ELI_FORMA_SELECCION");
            // Registered without a type argument, unlike the two queries below, and it names a
            // separate procedure whose name ends in 2.
            RegisterQuery("PKG_SGA_FORMA_SELECCION.PRC_OBT_FORMAS_SELECCION2");
            RegisterQuery<FormaSeleccion>("PKG_SGA_FORMA_SELECCION.PRC_OBT_FORMA_SELECCION");
            RegisterQuery<FormaSeleccionCriteria>("PKG_SGA_FORMA_SELECCION.PRC_OBT_FORMAS_SELECCION");
        }

        #endregion

        #region Procesadores

        /// <summary>
        /// The search criteria send only code and name, the same two parameter names the save
        /// helper uses, but no description.
        /// </summary>
        protected void AddCriteriaParameters(FormaSeleccionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
        }

        void LoadFields(SafeDataReader sdr, FormaSeleccion item)
        {
            item.Codigo = sdr.GetString("fse_codigo");
            item.Nombre = sdr.GetString("fse_nombre");
            item.Descripcion = sdr.GetString("fse_descripcion");
        }

        void CommonSaveParameters(FormaSeleccion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "ec_descripcion", obj.Descripcion);
        }

        /// <summary>
        /// Reads the same three columns as the FormaSeleccion overload, so a column rename must be
        /// made in both.
        /// </summary>
        void LoadFields(SafeDataReader sdr, FormaSeleccionInfo obj)
        {
            obj.Codigo = sdr.GetString("fse_codigo");
            obj.Nombre = sdr.GetString("fse_nombre");
            obj.Descripcion = sdr.GetString("fse_descripcion");
        }
        #endregion

        /// <summary>
        /// Only the name is filled, so an ItemInfo built from a row carries no code or description.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
           
            item.Nombre = sdr.GetString("fse_nombre");
        }

    }
}
