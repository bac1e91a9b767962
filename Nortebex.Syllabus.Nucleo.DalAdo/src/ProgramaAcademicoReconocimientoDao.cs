/*
 * Reads recognised academic programmes. The constructor registers one list procedure under two
 * criteria classes and an info procedure under an integer SingleCriteria. Each
 * AddCriteriaParameters overload fills the inputs for its criteria type, and LoadFields copies a
 * row into ProgramaAcademicoReconocimientoInfo.
 */
using System;
using System.Text;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ProgramaAcademicoReconocimientoDao : GenericDaoBase
    {
        public ProgramaAcademicoReconocimientoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pra_");

            RegisterQuery<ProgramaAcademicoReconocimientoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PROGRACADRECON");
            // Both criteria classes call PRC_LIST_PROGRACADRECON. One searches by level, unit,
            // modality, name and code, and the other by programme id and code.
            RegisterQuery<ProgramaAcademicoReconocimientoIdCodCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_LIST_PROGRACADRECON");

            RegisterQuery<SingleCriteria<ProgramaAcademicoReconocimientoList, int>>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_INFO");


        }

        #region Info

        /// <summary>
        /// Sends the programme id as en_id for PRC_OBT_PROGRAMA_INFO.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoReconocimientoList, int> criteria, IDbCommand command)
        {
            _db.AddParameterWithValue(command, "en_id", criteria.Value);
        }
        #endregion
        /// <summary>
        /// Unlike the offered-programme search, no period is sent here.
        /// </summary>
        private void AddCriteriaParameters(ProgramaAcademicoReconocimientoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria.UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModadlidadId);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
        }

        private void AddCriteriaParameters(ProgramaAcademicoReconocimientoIdCodCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Codigo);
        }
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoReconocimientoInfo obj)
        {
            obj.Id = Convert.ToInt32(sdr.GetValue("pra_id"));
            obj.Nombre = sdr.GetString("pra_nombre");
            obj.Codigo = sdr.GetString("pra_codigo");
            // pra_id fills both Id and ProgramaAcademicoId, so the two hold the same value for
            // rows loaded here.
            obj.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
            obj.UnidadAcademicaId = Convert.ToInt32(sdr.GetValue("uop_id"));
            obj.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            obj.SistemaEstudio = sdr.GetString("sie_nombre");
            obj.Modalidad = sdr.GetString("mod_nombre");
            obj.UnidadAcademica = sdr.GetString("uop_nombre");
            // Only ids and names are read; no Guid is set on this row type here.
            obj.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
        }

        
    }
}
