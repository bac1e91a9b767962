/*
 * Lists the type and classification pairs of one organization. The constructor registers an
 * int-keyed list query under the org_ prefix. AddCriteriaParameters binds the organization id, and
 * LoadFields fills an OrganizacionTipoClasificacionInfo from each row.
 */
using System;
using System.Text;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;


namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class OrganizacionTipoClasificacionDao : GenericDaoBase
    {
        public OrganizacionTipoClasificacionDao(IDatabase db)
            : base(db)
        {
            //Prefijo de las tablas
            SetParameterPrefix("org_");
           

            //Lista
            RegisterQuery<SingleCriteria<OrganizacionTipoClasificacionList, int>>("PKG_SGA_ORGANIZACION.PRC_OBT_TIPO_CLASIF_ORG");

        } //constructor

        #region Metodos auxiliares

        private void AddCriteriaParameters(SingleCriteria<OrganizacionTipoClasificacionList, int> criteria, IDbCommand comando)
        {
            // The key is passed through as it is, with no check for 0 or negative values.
            _db.AddParameterWithValue(comando, "en_id_org", criteria.Value);
        }

        #endregion

        #region Metodos Load
        private void LoadFields(SafeDataReader sdr, OrganizacionTipoClasificacionInfo obj)
        {
            // These columns carry no prefix. A NULL id becomes 0 through Convert.ToInt32, while a
            // NULL name is read through GetString.
            obj.TipoId = Convert.ToInt32(sdr.GetValue("tipo_id"));
            obj.Tipo = sdr.GetString("tipo_nombre");
            obj.ClasificacionId = Convert.ToInt32(sdr.GetValue("clasificacion_id"));
            obj.Clasificacion = sdr.GetString("clasificacion_nombre");
            
        }
        #endregion


    } 

}
