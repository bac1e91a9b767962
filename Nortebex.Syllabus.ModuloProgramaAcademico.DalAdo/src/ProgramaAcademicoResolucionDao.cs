/*
 * Maps the resolutions of an academic program onto insert, update, delete and read procedures. The
 * common save parameters carry only the resolution number. The issuing organization id is added on
 * insert alone, so an update sends only the number from this class.
 */
using Csla.Data;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaAcademicoResolucionDao : GenericDaoBase
    {

        #region Constructor
        public ProgramaAcademicoResolucionDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("res_");
            SetAddProcedureName("PKG_SGA_RESOLUCION.PRC_INS_RESOLUCION");
            SetUpdateProcedureName("PKG_SGA_RESOLUCION.PRC_ACT_RESOLUCION");
            SetDeleteProcedureName("PKG_SGA_RESOLUCION.PRC_ELI_RESOLUCION");
            RegisterQuery<ProgramaAcademicoResolucion>("PKG_SGA_RESOLUCION.PRC_OBT_RESOLUCIONES");
        }

        #endregion Constructor

        #region Metodos

        #region Privados

        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoResolucion item)
        {
            item.NumeroResolucion = sdr.GetString("res_numero_resolucion");
            // The organization id is read from ent_id, while its name and Guid come from the org_
            // columns of the same row.
            item.OrganizacionId = Convert.ToInt32(sdr.GetValue("ent_id"));
            item.Organizacion = sdr.GetString("org_nombre_comercial");
            item.Organizacion_Guid = UtilConvert.StringToGuid(sdr.GetString("org_guid"));
            // Both Guids arrive as strings and are parsed with StringToGuid.
            item.Resolucion_Guid = UtilConvert.StringToGuid(sdr.GetString("res_guid"));
        }

        private void CommonSaveParameters(ProgramaAcademicoResolucion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_res_numero_resolucion", obj.NumeroResolucion);
        }

        /// <summary>
        /// Insert-only, so ent_id is not among the parameters an update sends.
        /// </summary>
        private void AddInsertParameters(ProgramaAcademicoResolucion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ent_id", obj.OrganizacionId);
        }

        #endregion Privados

        #endregion Metodos
    }
}
