/*
 * Reads the ambito variables attached to a servicio. The query registered for
 * SingleCriteria<ServicioActividadAmbitoList, int> is called with the servicio id bound as
 * en_servicio_id. Each row becomes a ServicioActividadAmbitoInfo that combines ambito columns
 * (asi_), business variable columns (vne_), a user control code and a data type code. The
 * LoadFields and CommonSaveParameters overloads for ServicioActividadAmbito map no fields.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Clase Dao de ServicioActividadAmbitoDao 
    ///</summary>
    public class ServicioActividadAmbitoDao : GenericDaoBase
    {
        #region Constructores

        public ServicioActividadAmbitoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("asi_");
            SetAddProcedureName("Constantes.PRC_INS_...");
            SetUpdateProcedureName("Constantes.PRC_ACT_...");
            SetDeleteProcedureName("Constantes.PRC_ELI_...");
            RegisterQuery<SingleCriteria<ServicioActividadAmbitoList, int>>("PKG_SGA_AMBITO_SISTEMA.PRC_OBT_AMBITO_SISTEMA");
        }

        #endregion

        #region Metodos

        private void LoadFields(SafeDataReader sdr, ServicioActividadAmbito item)
        {
        }

        private void CommonSaveParameters(ServicioActividadAmbito obj, IDbCommand comando)
        {
        }

        private void AddCriteriaParameters(SingleCriteria<ServicioActividadAmbitoList, int> criteria, IDbCommand comando)
        {
            // The integer criteria value is the servicio id, so a value of 12 binds en_servicio_id
            // = 12.
            _db.AddParameterWithValue(comando, "en_servicio_id", criteria.Value);
        }


        private void LoadFields(SafeDataReader sdr, ServicioActividadAmbitoInfo obj)
        {
            // Text columns are read with SafeDataReader.GetString, which gives an empty string for
            // a database null. Integer columns go through Convert.ToInt32, which gives 0 for the
            // null that GetValue returns.
            obj.Id = Convert.ToInt32(sdr.GetValue("asi_id"));
            obj.VariableNegocioId = Convert.ToInt32(sdr.GetValue("vne_id"));
            obj.Codigo = sdr.GetString("vne_codigo");
            obj.Nombre = sdr.GetString("vne_nombre");
            obj.UserControlCodigo = sdr.GetString("cui_codigo");
            obj.OrigenDato = sdr.GetString("vne_origen_dato");
            obj.Orden = Convert.ToInt32(sdr.GetValue("asi_id"));
            obj.TipoDatoCodigo = sdr.GetString("itc_codigo");
            obj.TipoDatoId = Convert.ToInt32(sdr.GetValue("asi_tipo_ambito"));
            // IsValidOrigenDato is set to true for every row loaded here, whatever vne_origen_dato
            // holds.
            obj.IsValidOrigenDato = true;
        }

        #endregion
    }
}
