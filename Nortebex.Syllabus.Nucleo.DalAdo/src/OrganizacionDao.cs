/*
 * Reads organisations through four stored procedures of one package under the "ent_" prefix. One
 * query has no criteria type. One takes a string type code, one takes an OrganizacionCriteria with
 * type and classification, and one takes an OrganizacionApoyoCriteria. Each criteria overload adds
 * its matching inputs. The ItemInfo load fills only the name, taken from the org_nombre_comercial
 * column.
 */
using System.Data;
using System.Text;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de Organizacion.
    /// </summary>
    public class OrganizacionDao : GenericDaoBase
    {

        #region Constructor
        
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public OrganizacionDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("ent_");
            RegisterQuery("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACIONES");
            // The string key goes out as the text input ec_tipo, while the OrganizacionCriteria
            // overload below sends its type under en_tipo together with en_clasificacion.
            RegisterQuery<SingleCriteria<OrganizacionLookup, string>>("PKG_SGA_ORGANIZACION.PRC_OBT_ORGANIZACIONES_TIPO");
            RegisterQuery<OrganizacionCriteria>("PKG_SGA_ORGANIZACION.PRC_OBT_ORG_TIPO_CLASIF");
            RegisterQuery<OrganizacionApoyoCriteria>("PKG_SGA_ORGANIZACION.PRC_OBT_ORG_CRITERIO");
        }

        #endregion

        #region Métodos Privados
        private void LoadFields(SafeDataReader sdr, ItemInfo item)
        {
            item.Nombre = sdr.GetString("org_nombre_comercial");
        }
        
        private void LoadFields(SafeDataReader sdr, OrganizacionApoyoInfo item)
        {

        }
    
        private void AddCriteriaParameters(SingleCriteria<OrganizacionLookup, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_tipo", criteria.Value);
        }

        private void AddCriteriaParameters(OrganizacionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo", criteria.Tipo);
            _db.AddParameterWithValue(comando, "en_clasificacion", criteria.Clasificacion);
        }
        
        #endregion
    }
}
