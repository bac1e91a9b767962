/*
 * Stores which household members a person lives with, through one package under the "pvc_" prefix.
 * The constructor sets insert and delete procedures, and maps both the PersonaViveCon type and an
 * int single criteria to the same list procedure. A save sends only ViveConId, and the int
 * criteria sends the owner id as en_padre_id. Reads fill either just the id, or the id plus its
 * display name from itc_nombre.
 */
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de PersonaViveCon.
    /// </summary>
    public class PersonaViveConDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor completo 
        /// </summary>
        public PersonaViveConDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("pvc_");
            SetAddProcedureName("PKG_SGA_ESTUDIANTE_VIVE_CON.PRC_INS_ESTUDIANTE_VIVE_CON");
            // No update procedure name is set in this constructor.
            SetDeleteProcedureName("PKG_SGA_ESTUDIANTE_VIVE_CON.PRC_ELI_ESTUDIANTE_VIVE_CON");
            RegisterQuery<PersonaViveCon>("PKG_SGA_ESTUDIANTE_VIVE_CON.PRC_OBT_ESTUDIANTE_VIVE_CONS");
            RegisterQuery<SingleCriteria<PersonaViveConList, int>>("PKG_SGA_ESTUDIANTE_VIVE_CON.PRC_OBT_ESTUDIANTE_VIVE_CONS");
        }

        #endregion

        #region Métodos Privados

        private void LoadFields(SafeDataReader sdr, PersonaViveCon obj)
        {
            obj.ViveConId = Convert.ToInt32(sdr.GetValue("pvc_vive_con"));
        }

        private void CommonSaveParameters(PersonaViveCon obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pvc_vive_con", obj.ViveConId);
        }

        private void AddCriteriaParameters(SingleCriteria<PersonaViveConList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        private void LoadFields(SafeDataReader sdr, PersonaViveConInfo obj)
        {
            obj.ViveConId = Convert.ToInt32(sdr.GetValue("pvc_vive_con"));
            obj.ViveConNombre = sdr.GetString("itc_nombre");
        }
        #endregion
    }
}
