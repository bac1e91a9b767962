using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de GetCampoDuplicado.
    /// </summary>
    public class GetCampoDuplicadoDao: GenericDaoBase
    {

        #region Constructor
        
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public GetCampoDuplicadoDao(IDatabase db): base(db)
        {
            // The procedure reports through the output parameter sn_resultado rather than through
            // a result set.
            RegisterQuery<GetCampoDuplicadoCmd>("PKG_SGA_UTIL.PRC_OBT_VERIFICAR_CAMPO");
        }
        #endregion
        #region Métodos
        private void AddCriteriaParameters(GetCampoDuplicadoCmd criteria, IDbCommand comando)
        {         
            _db.AddParameterWithValue(comando, "ec_tabla", criteria._tabla);
            _db.AddParameterWithValue(comando, "ec_columna", criteria._columna);
            _db.AddParameterWithValue(comando, "ec_valor", criteria._valor);
            // The output parameter must be declared before execution so that LoadFields can read
            // it afterwards.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);           
            
        }

        /// <summary>
        /// Lee el resultado de la verificación y marca si el valor ya existe en la columna indicada.
        /// </summary>
        /// <param name="comando"></param>
        /// <param name="criteria"></param>
        private void LoadFields(IDbCommand comando, GetCampoDuplicadoCmd criteria)
        {            
            int i;
            // If the output value does not parse as an integer, TryParse leaves i at 0 and the
            // field counts as not duplicated.
            int.TryParse(_db.GetOutputParameterValue(comando, "sn_resultado").ToString(), out i);
            // Any positive count means the value already exists, so 1 and 5 both give true.
            criteria._result = i > 0;
        }           
        #endregion
    }
}
