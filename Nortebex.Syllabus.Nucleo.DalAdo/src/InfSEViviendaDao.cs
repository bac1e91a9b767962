/*
 * Reads and saves the housing type of one entity using the ent_ prefix. The constructor gives the
 * base insert and delete procedures from one package and the update procedure from another, plus
 * the read query. CommonSaveParameters sends the entity id and housing type, and the insert and
 * update hooks add nothing more. Reads bind an int id and copy back only ivi_tipo.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class InfSEViviendaDao : GenericDaoBase
    {
        public InfSEViviendaDao(IDatabase db)
            : base(db)
        {
           
            SetParameterPrefix("ent_");//prefijo ENT

            SetAddProcedureName("PKG_SGA_ENT_NO_PERS.PRC_INS_ENT_NO_PERS");
            SetUpdateProcedureName("PKG_SGA_INF_VIVIENDA.PRC_ACT_INF_VIVIENDA2");
            SetDeleteProcedureName("PKG_SGA_ENT_NO_PERS.PRC_ELI_ENT_NO_PERS");

            RegisterQuery<InfSEVivienda>("PKG_SGA_INF_VIVIENDA.PRC_OBT_INF_VIVIENDA");//infvivienda

        } //constructor

        #region Metodos Load
       
        #endregion

        #region Metodos Save
        /// <summary>
        /// EnteId identifies the entity being saved, and TipoViviendaId is the only data value
        /// sent.
        /// </summary>
        private void CommonSaveParameters(InfSEVivienda obj, IDbCommand comando)
        {
            
            _db.AddParameterWithValue(comando, "en_ent_id", obj.EnteId); 
            _db.AddParameterWithValue(comando, "en_ivi_tipo", obj.TipoViviendaId); 
         
           
        }

        #region AddInsert
        /// <summary>
        /// Left empty, so an insert carries only the shared parameters.
        /// </summary>
        private void AddInsertParameters(InfSEVivienda obj, IDbCommand comando)
        {
            
        }
        #endregion

        #region AddUpdate
        /// <summary>
        /// Left empty, so an update carries only the shared parameters.
        /// </summary>
        private void AddUpdateParameters(InfSEVivienda obj, IDbCommand comando)
        {
            
        }
        #endregion  
        #endregion
        #region LoadFields
        private void LoadFields(SafeDataReader sdr, InfSEVivienda item)
        {
            // A NULL ivi_tipo becomes 0 through Convert.ToInt32.
            item.TipoViviendaId = Convert.ToInt32(sdr.GetValue("ivi_tipo"));
        }

        #endregion

        #region auxiliares
        //AddCriteriaParameters
        protected void AddCriteriaParameters(SingleCriteria<InfSEVivienda, int> criteria, IDbCommand comando)
        {
           // The int value is bound as en_id with no range check, so a 0 id is sent as 0.
           _db.AddParameterWithValue(comando, "en_id", criteria.Value);
         
        }
        #endregion
    } 

}
