/*
 * Maps academic-level reads onto stored procedures of one package. The constructor sets the "nac_"
 * parameter prefix and registers two queries: one with no criteria type, and one keyed by a Guid
 * single criteria. The criteria overload turns that Guid into text for the "ec_guid" input. The
 * two LoadFields overloads copy reader columns either into a generic ItemInfo (name, code,
 * description) or into a NivelAcademicoInfo, which also gets the level and its Guid.
 */
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System;
using System.Data;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de NivelAcademico.
    /// </summary>
    public class NivelAcademicoDao : GenericDaoBase
    {

        #region Constructor

        /// <summary>
        /// Constructor completo 
        /// </summary>
        public NivelAcademicoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("nac_");
            RegisterQuery("PKG_SGA_NIVEL_ACADEMICO.PRC_OBT_NIVELES_ACADEMICOS");
            // Keyed by SingleCriteria<NivelAcademicoInfo, Guid>, the same type the
            // AddCriteriaParameters overload below takes.
            RegisterQuery<SingleCriteria<NivelAcademicoInfo, Guid>>("PKG_SGA_NIVEL_ACADEMICO.PRC_OBT_NIVELES_ACADEMICO");
        }

        #endregion

        #region Métodos Privados

        private void AddCriteriaParameters(SingleCriteria<NivelAcademicoInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as text through UtilConvert.GuidToString, not as a Guid value.
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }

        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("nac_nombre");
            item.Codigo = sdr.GetString("nac_codigo");
            item.Descripcion = sdr.GetString("nac_descripcion");
        }

        private void LoadFields(SafeDataReader sdr, NivelAcademicoInfo item)
        {
            item.Codigo = sdr.GetString("nac_codigo");
            item.Nombre = sdr.GetString("nac_nombre");
            item.Descripcion = sdr.GetString("nac_descripcion");
            item.Nivel = sdr.GetString("nac_nivel");
            // The guid column arrives as text and goes back through UtilConvert.StringToGuid, the
            // inverse of the conversion used for the criteria input.
            item.Guid = UtilConvert.StringToGuid(sdr.GetString("guid"));
        }
        #endregion
    }
}
