using System;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Recursos.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo 
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="ControlUsuario"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: CuiControlUsuarioDalAdo</remarks>
    public class ControlUsuarioDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public ControlUsuarioDao(IDatabase db) 
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("cui_");
			RegisterQuery<ControlUsuarioCmd>("PKG_ADM_CONTROL_GUI.PRC_OBT_CONTROL_GUI_ID");
        }
        /// <summary>
        /// Resolves a user interface control id from its code. The id is returned in the en_id
        /// output parameter.
        /// </summary>
        void AddCriteriaParameters(ControlUsuarioCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_cui_codigo", criteria.Parametro);
            _db.AddParameter(comando, "en_id", DbType.Int32, ParameterDirection.Output);
        }
        /// <summary>
        /// Read after execution. A non-numeric or null en_id makes Convert.ToInt32 throw.
        /// </summary>
        void LoadFields(IDbCommand comando, ControlUsuarioCmd criteria)
        {
            criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "en_id"));
        }
    }
}
