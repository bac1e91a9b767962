/*
 * Loads the business variables of one calendar activity. The list's integer criterion is bound as
 * the activity id, and each returned row becomes an ActividadVariableInfo holding the scope id,
 * the variable code, its type code and an integer value.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Recursos.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="CalendarioActividadVar"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: CdlCalendarioActividadVarDalAdo</remarks>
    public class ActividadVariableDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public ActividadVariableDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("cad_");
            RegisterQuery<SingleCriteria<ActividadVariableList, int>>(
                "PKG_SGA_CAL_DETALLE.PRC_OBT_CAL_DET_ACTIVIDAD");
        }

        void LoadFields(SafeDataReader sdr, ActividadVariableInfo obj)
        {
            // Clave takes the business-scope id (asi_id), not an id of the row itself.
            obj.Clave = Convert.ToInt32(sdr.GetValue("asi_id"));
            // Convert.ToInt32 rounds a fractional number to the nearest integer, with ties going
            // to even, so 2.5 becomes 2. This matters only if the column holds non-integers.
            obj.Valor = Convert.ToInt32(sdr.GetValue("cad_valor_var"));
            obj.VariableNegocioCodigo = sdr.GetString("vne_codigo");
            obj.TipoVariable = sdr.GetString("itc_codigo");
        }

        void AddCriteriaParameters(SingleCriteria<ActividadVariableList, int> criteria, IDbCommand comando)
        {
            // criteria.Value is the activity id and is the only parameter this query receives by
            // hand.
            _db.AddParameterWithValue(comando, "en_actividad_id", criteria.Value);
        }
    }
}
