/*
 * Stores the student types a requisito applies to. The constructor names the insert, update and
 * delete procedures and a query keyed on RequisitoTipoEstudiante. CommonSaveParameters sends the
 * student type id for saving, and LoadFields reads it back from rqa_tipo_estudiante. The student
 * type id is the only field mapped in either direction.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Clase Dao de RequisitoTipoEstudianteDao 
    ///</summary>
    public class RequisitoTipoEstudianteDao : GenericDaoBase
    {
        #region Constructores

        public RequisitoTipoEstudianteDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("rqa_");
            SetAddProcedureName("PKG_SGA_REQ_APLICA.PRC_INS_REQ_APLICA");
            SetUpdateProcedureName("PKG_SGA_REQ_APLICA.PRC_ACT_REQ_APLICA");
            SetDeleteProcedureName("PKG_SGA_REQ_APLICA.PRC_ELI_REQ_APLICA");
            RegisterQuery<RequisitoTipoEstudiante>("PKG_SGA_REQ_APLICA.PRC_OBT_REQ_APLICAS");
        }

        #endregion

        #region Metodos

        private void LoadFields(SafeDataReader sdr, RequisitoTipoEstudiante item)
        {
            // A null in rqa_tipo_estudiante becomes 0, because SafeDataReader.GetValue returns
            // null and Convert.ToInt32(null) is 0.
            item.TipoEstudianteId = Convert.ToInt32(sdr.GetValue("rqa_tipo_estudiante"));
        }

        private void CommonSaveParameters(RequisitoTipoEstudiante obj, IDbCommand comando)
        {
            // TipoEstudianteId goes in as en_rqa_tipo_estudiante, the input counterpart of the
            // column read in LoadFields. No other property of the object is bound.
            _db.AddParameterWithValue(comando, "en_rqa_tipo_estudiante", obj.TipoEstudianteId);
        }
        #endregion
    }
}
