/*
 * Lists the internal academic programmes of one entity through a single procedure.
 * ProgramaAcademicoInternoCriteria sends its EnteId as en_ente_id. Each row fills a
 * ProgramaAcademicoInternoInfo with the programme name plus the id and name of its study system
 * and its modality.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de programa académico.
    /// </summary>
    public class ProgramaAcademicoInternoDao: GenericDaoBase
    {
        #region Constructor
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public ProgramaAcademicoInternoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("pra_");
            RegisterQuery<ProgramaAcademicoInternoCriteria>("PKG_SGA_PROGRAMA_ACADEMICO.PRC_OBT_PROGRAMA_ACADEM_INT");
        }

        #endregion

        #region Métodos Privados

        private void AddCriteriaParameters(ProgramaAcademicoInternoCriteria criteria, IDbCommand comando)
        {         
            _db.AddParameterWithValue(comando, "en_ente_id", criteria.EnteId);           
        }

        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoInternoInfo item)
        {
            item.Nombre = sdr.GetString("pra_nombre");
            // The study system and modality ids are converted from the raw column values with
            // Convert.ToInt32, while their names are read as text next to them.
            item.SistemaEstudioId = Convert.ToInt32(sdr.GetValue("sie_id"));
            item.SistemaEstudio = sdr.GetString("sie_nombre");
            item.ModalidadId = Convert.ToInt32(sdr.GetValue("mod_id"));
            item.Modalidad = sdr.GetString("mod_nombre");

        }
        #endregion
    }
}
