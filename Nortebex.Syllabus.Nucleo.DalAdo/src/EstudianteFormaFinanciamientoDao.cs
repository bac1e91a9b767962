/*
 * Maps a student's financing-form record between the database and EstudianteFormaFinanciamiento.
 * The constructor binds insert, update, delete and one read procedure under the "eff_" parameter
 * prefix. LoadFields copies a result row into the object, and CommonSaveParameters adds the two
 * values those write procedures receive.
 */
using System;
using System.Text;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class EstudianteFormaFinanciamientoDao : GenericDaoBase
    {
        public EstudianteFormaFinanciamientoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("eff_");

            SetAddProcedureName("PKG_SGA_ESTUD_FORMA_FINAN.PRC_INS_ESTUD_FORMA_FINAN");
            SetUpdateProcedureName("PKG_SGA_ESTUD_FORMA_FINAN.PRC_ACT_ESTUD_FORMA_FINAN");
            SetDeleteProcedureName("PKG_SGA_ESTUD_FORMA_FINAN.PRC_ELI_ESTUD_FORMA_FINAN");

            // Reads are registered under the EstudianteFormaFinanciamiento type itself rather than
            // a separate criteria class.
            RegisterQuery<EstudianteFormaFinanciamiento>("PKG_SGA_ESTUD_FORMA_FINAN.PRC_OBT_ESTUD_FORMA_FINANS");
                       
        }


        #region LoadFields

        private void LoadFields(SafeDataReader sdr, EstudianteFormaFinanciamiento obj)
        {
            // Convert.ToInt32 accepts whichever numeric type the provider returns, so a column
            // value of decimal 3 becomes 3.
            obj.FormaFinanciamientoId = Convert.ToInt32(sdr.GetValue("eff_forma_financiamiento"));
            obj.OtraFormaFinanciamiento = sdr.GetString("eff_otra_forma_financiamiento");
        }
        #endregion

        #region AddParameter
        private void CommonSaveParameters(EstudianteFormaFinanciamiento obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_eff_forma_financiamiento", obj.FormaFinanciamientoId);
            // The parameter name is shortened to en_eff_otra_forma_fin, while the column read back
            // is eff_otra_forma_financiamiento, so the two names must be kept apart when editing.
            _db.AddParameterWithValue(comando, "en_eff_otra_forma_fin", obj.OtraFormaFinanciamiento);
        }
        #endregion


    }

}
