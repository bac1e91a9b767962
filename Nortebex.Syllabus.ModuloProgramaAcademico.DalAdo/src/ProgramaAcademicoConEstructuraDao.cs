/*
 * Checks, through one stored procedure, whether an academic program matches a code, name, unit,
 * level and modality, and gives a yes/no answer. The command object serves as both criteria and
 * result holder. AddCriteriaParameters binds its five fields plus an output slot, and the command
 * overload of LoadFields reads that slot back into the _result flag.
 */
using Csla;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaAcademicoConEstructuraDao : GenericDaoBase
    {
        public ProgramaAcademicoConEstructuraDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("..._");
            RegisterQuery<ProgramaAcademicoConEstructuraCmd>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_ACAD_ESTRUC");
        }

        private void AddCriteriaParameters(ProgramaAcademicoConEstructuraCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_codigo", criteria._Codigo);
            _db.AddParameterWithValue(comando, "ec_nombre", criteria._Nombre);
            _db.AddParameterWithValue(comando, "en_uop_id", criteria._UnidadAcademicaId);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria._NivelAcademicoId);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria._ModalidadId);
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, ProgramaAcademicoConEstructuraCmd criteria)
        {
            int resultado;
            // The output is turned into text and parsed. For example, "3" gives true. A "0", a
            // negative number or text that does not parse leaves resultado at 0 or below, which
            // gives false.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out resultado);
            criteria._result = resultado > 0;
        }
    }
}
