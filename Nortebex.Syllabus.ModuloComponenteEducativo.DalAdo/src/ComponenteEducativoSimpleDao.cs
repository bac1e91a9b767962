/*
 * Reads a component in short form, code and name only. Both ComponenteEducativoSimpleInfo and a
 * code SingleCriteria are registered to the single-component procedure that ComponenteEducativoDao
 * also uses. The code criteria binds only ec_codigo, and LoadFields reads just two columns of the
 * returned row.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.DalAdo
{
    /// <summary>
    /// Lee un componente educativo por id o por código (las búsquedas básicas de componentes).
    /// </summary>
    public class ComponenteEducativoSimpleDao : GenericDaoBase
    {
        public ComponenteEducativoSimpleDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("coe_");
            RegisterQuery<ComponenteEducativoSimpleInfo>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_OBT_COMPONENTE_EDUCATIVO");
            RegisterQuery<SingleCriteria<ComponenteEducativoSimpleInfo, string>>("PKG_SGA_COMPONENTE_EDUCATIVO.PRC_OBT_COMPONENTE_EDUCATIVO");
        }

        private void AddCriteriaParameters(SingleCriteria<ComponenteEducativoSimpleInfo, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }

        /// <summary>
        /// Only coe_codigo and coe_nombre are copied. Any other columns in the row are ignored.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ComponenteEducativoSimpleInfo item)
        {
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
        }
    }
}
