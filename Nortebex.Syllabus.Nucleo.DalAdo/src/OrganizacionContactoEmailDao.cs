/*
 * Lists the email addresses of one organization contact. The constructor registers an int-keyed
 * list query under the cel_ prefix. AddCriteriaParameters binds that key as en_orc_id, and
 * LoadFields turns each returned row into an OrganizacionContactoEmailInfo with its id, address
 * and a name.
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
    public class OrganizacionContactoEmailDao : GenericDaoBase
    {
        public OrganizacionContactoEmailDao(IDatabase db)
            : base(db)
        {
            //Prefijo de las tablas
            SetParameterPrefix("cel_");
            

            //Lista
            RegisterQuery<SingleCriteria<OrganizacionContactoEmailList, int>>("PKG_SGA_ORG_CONTACTO.PRC_OBT_ORG_CONTACTO_EMAILS");

        } //constructor

        #region Metodos auxiliares

        private void AddCriteriaParameters(SingleCriteria<OrganizacionContactoEmailList, int> criteria, IDbCommand comando)
        {
            // The key is passed through as it is, with no check for 0 or negative values.
            _db.AddParameterWithValue(comando, "en_orc_id", criteria.Value);
            
        }

        #endregion

        #region Metodos Load
        private void LoadFields(SafeDataReader sdr, OrganizacionContactoEmailInfo item)
        {
            item.Id = Convert.ToInt32(sdr.GetValue("cel_id"));
            item.Email= sdr.GetString("cel_mail");
            // Nombre comes from an itc_ column rather than a cel_ one, so each row also carries
            // data from outside the email table.
            item.Nombre = sdr.GetString("itc_nombre");
           
        }
        #endregion


    } 

}
