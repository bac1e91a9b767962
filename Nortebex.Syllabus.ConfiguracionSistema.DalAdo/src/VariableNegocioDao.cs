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
    /// Implementación de DAO para ADO.NET para <see cref="VariableNegocio"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: VnlVariableNegocioDalAdo</remarks>
    public class VariableNegocioDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
    	public VariableNegocioDao(IDatabase db) 
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("vne_");
			RegisterQuery<VariableNegocioCmd>("PKG_SGA_VARIABLE_NEGOCIO.PRC_OBT_VARIABLE_NEGOCIO_ID");
        }

        /// <summary>
        /// Looks up a business variable id by its code. The id comes back in the en_id output
        /// parameter, not in a result set.
        /// </summary>
        void AddCriteriaParameters(VariableNegocioCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_vne_codigo", criteria.Parametro);
            _db.AddParameter(comando, "en_id", DbType.Int32, ParameterDirection.Output);
        }
        /// <summary>
        /// Read after execution. A non-numeric or null en_id makes Convert.ToInt32 throw.
        /// </summary>
        void LoadFields(IDbCommand comando, VariableNegocioCmd criteria)
        {
            criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "en_id"));
        }
    }
}
