/*
 * Serves two lookups that share the cex_ prefix. Each criteria type registered in the constructor
 * has its own AddCriteriaParameters overload: one binds a program id, the other an organization id
 * and a component type. LoadFields maps the rows it reads into ComponenteExternoInfo items.
 */
using System;
using System.Text;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

using Csla;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class ComponenteExternoDao : GenericDaoBase
    {
        public ComponenteExternoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("cex_");

            RegisterQuery<ComponenteExternoCriteria>("PKG_SGA_COE_EXTERNO.PRC_OBT_COMPONENTES_EXTERNOS");
			RegisterQuery<ActividadExtracurricularCriteria>("PKG_SGA_COE_EXTERNO.PRC_OBT_ACTIVI_EXTRA");

        } //constructor

        #region auxiliares
        //AddCriteriaParameters
 		 
 
		private void AddCriteriaParameters(ComponenteExternoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pae_id", criteria.ProgramaAcademicoExternoId);
        }

        /// <summary>
        /// Both values are bound as they are, so a zero id reaches the procedure as 0 and not as
        /// null.
        /// </summary>
        private void AddCriteriaParameters(ActividadExtracurricularCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_org_id", criteria.OrganizacionId);
            _db.AddParameterWithValue(comando, "en_tipo_componente", criteria.TipoComponenteId);
        }

        #endregion
		 
		private void LoadFields(SafeDataReader sdr, ComponenteExternoInfo item)
        {
            item.Nombre = sdr.GetString("cex_nombre");
            // Convert.ToInt32 on the raw value accepts any numeric column type, and a NULL column
            // becomes 0.
            item.Tipo = Convert.ToInt32(sdr.GetValue("cex_tipo_componente"));
        }
    } 

}
