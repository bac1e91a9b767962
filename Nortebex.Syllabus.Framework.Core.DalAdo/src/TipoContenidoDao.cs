/*
 * Loads content types through PKG_SGA_TIPO_CONTENIDO.PRC_OBT_TIPO_CONTENIDO on the database passed
 * to the constructor, copying each row's tca_tipo column into the Nombre of a generic ItemInfo.
 */
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class TipoContenidoDao : GenericDaoBase
    {
        #region CONSTRUCTOR

        public TipoContenidoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("tca_");
         
			RegisterQuery("PKG_SGA_TIPO_CONTENIDO.PRC_OBT_TIPO_CONTENIDO");
							
			
        }
        #endregion

        #region LOAD FIELDS
        private void LoadFields (SafeDataReader sdr, ItemInfo item)
        {
            
						  // Only the name is filled; no id or GUID is read from the row.
						  item.Nombre = sdr.GetString("tca_tipo");		
			}
        #endregion
       
	
   
    }
}
