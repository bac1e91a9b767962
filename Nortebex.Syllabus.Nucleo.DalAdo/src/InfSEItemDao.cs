using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla;

using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Tipos de InfSEItems
    /// </summary>
    /// <remarks>
    /// Esta clase es capaz de ingresar, modificar o eleminar un objeto InfSEItem.
    /// Además permite cargar un objeto InfSEItem basados en criterios de consulta que
    /// son definidos en la clase criteria.
    /// </remarks>
    /// 
    public class InfSEItemDao : GenericDaoBase
	{

		/// <summary>
		/// Socio-economic items: estimated value, type and subtype. The same fields are read and
		/// written.
		/// </summary>
		public InfSEItemDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ise_");
            
			SetAddProcedureName("PKG_SGA_INF_SOCIO_ECONOMICA.PRC_INS_INF_SOCIO_ECONOMICA");
            SetUpdateProcedureName("PKG_SGA_INF_SOCIO_ECONOMICA.PRC_ACT_INF_SOCIO_ECONOMICA");
            SetDeleteProcedureName("PKG_SGA_INF_SOCIO_ECONOMICA.PRC_ELI_INF_SOCIO_ECONOMICA");
            RegisterQuery<InfSEItem>("PKG_SGA_INF_SOCIO_ECONOMICA.PRC_LIST_INF_SOCIO_ECONOMICA");
        }


		/// <summary>
		/// Insert and update both send only these three values. Their own hooks are empty.
		/// </summary>
		private void CommonSaveParameters(InfSEItem obj, IDbCommand comando)
        {
	        _db.AddParameterWithValue(comando, "en_ise_valor_estimado", obj.ValorEstimado);
			_db.AddParameterWithValue(comando, "en_ise_tipo", obj.TipoId);
			_db.AddParameterWithValue(comando, "en_ise_sub_tipo", obj.SubtipoId);
	    }

        private void AddInsertParameters(InfSEItem obj, IDbCommand comando)
        {		    
        }

        private void AddUpdateParameters(InfSEItem obj, IDbCommand comando)
        {            
        }

		private void LoadFields(SafeDataReader sdr, InfSEItem item)
		{
			// The estimated value is converted to int, so any decimal part is lost.
			item.ValorEstimado = Convert.ToInt32(sdr.GetValue("ise_valor_estimado"));
			item.TipoId = Convert.ToInt32(sdr.GetValue("ise_tipo"));
			item.SubtipoId = Convert.ToInt32(sdr.GetValue("ise_sub_tipo"));
		}
    }
}
