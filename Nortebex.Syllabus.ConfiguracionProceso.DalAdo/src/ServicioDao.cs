/*
 * Lists servicios through PKG_SGA_SERVICIO.PRC_OBT_SERVICIOS, which is registered without
 * criteria. Each row's ser_codigo and ser_nombre are copied into a ServicioInfo. The Servicio
 * overloads of LoadFields and CommonSaveParameters map no fields.
 */
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
	/// <summary>
	/// Clase Dao de ServicioDao 
	///</summary>
    public class ServicioDao : GenericDaoBase
    {
        #region Constructores

        public ServicioDao(IDatabase db)
            : base(db)
		{
			SetParameterPrefix("ser_");
			SetAddProcedureName("Constantes.PRC_INS_...");
			SetUpdateProcedureName("Constantes.PRC_ACT_...");
			SetDeleteProcedureName("Constantes.PRC_ELI_...");
            RegisterQuery("PKG_SGA_SERVICIO.PRC_OBT_SERVICIOS");
            RegisterQuery<Servicio>("Constantes.PRC_OBT_...");
		}
		#endregion

		#region Metodos

		private void LoadFields(SafeDataReader sdr, Servicio item)
		{
		}

		private void CommonSaveParameters(Servicio obj, IDbCommand comando)
		{
		}


        private void LoadFields(SafeDataReader sdr, ServicioInfo obj)
        {
            // Only code and name are read. A null in either column gives an empty string through
            // SafeDataReader.GetString.
            obj.Codigo = sdr.GetString("ser_codigo");
            obj.Nombre = sdr.GetString("ser_nombre");
        }
		#endregion
	}
}
