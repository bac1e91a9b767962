/*
 * Lists academic programs offered in an academic period through two procedures: one filtered by
 * period and offer label, the other by period alone. Each criteria type has its own
 * AddCriteriaParameters overload. A single LoadFields copies code, name and offer label id onto
 * the info item.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaOfertadoEtiquetaPeriodoDao : GenericDaoBase
    {
        public ProgramaOfertadoEtiquetaPeriodoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pra_");
            RegisterQuery<ProgramaAcademicoOfertadoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_PRA_OFER_PER_ETIQUETA");
            // A separate procedure whose name differs only by the trailing 1; it receives only the
            // period.
            RegisterQuery<ProgramaAcademicoVigenteCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_PRA_OFER_PER_ETIQUETA1");
        }

        private void AddCriteriaParameters(ProgramaAcademicoOfertadoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);
            _db.AddParameterWithValue(comando, "en_oet_id", criteria.OfertaEtiquetaId);
        }

        private void AddCriteriaParameters(ProgramaAcademicoVigenteCriteria criteria, IDbCommand comando)
        {
            // No offer label is bound here, unlike the overload above; both overloads send the
            // period as en_pac_id.
            _db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);
        }

        private void LoadFields(SafeDataReader sdr, ProgramaOfertadoEtiquetaPeriodoInfo item)
        {
            item.Codigo = sdr.GetString("pra_codigo");
            item.Nombre = sdr.GetString("pra_nombre");
            item.OfertaEtiquetaId = Convert.ToInt32(sdr.GetValue("oet_id"));
        }

    }
}
