/*
 * Lists the academic programs offered for an entity in an academic period. The criteria bind the
 * entity and period ids, and each row fills an ItemInfo with the program name only.
 */
#region



using Csla;
using Csla.Data;
using System.Data;
using System.Text;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo.ProgramaAcademico
{
    public class ProgramaAcademicoOfertadoEntPacDaoDao : GenericDaoBase
    {

        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="db"></param>
        public ProgramaAcademicoOfertadoEntPacDaoDao(IDatabase db)
            : base(db)
        {
            this.SetParameterPrefix("pra_");


            this.RegisterQuery<ProgramaAcademicoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PRA_X_ENT_PAC");

        }

        #endregion


        #region Metodos
        /// <summary>
        /// Only pra_nombre is read; no id or other field on ItemInfo is set here.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("pra_nombre");
        }

        private void AddCriteriaParameters(ProgramaAcademicoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ent_id", criteria.EnteId);
            // Both ids are sent exactly as the criteria hold them.
            _db.AddParameterWithValue(comando, "en_pac_id", criteria.PeriodoAcademicoId);
        }

        #endregion
    }
}
