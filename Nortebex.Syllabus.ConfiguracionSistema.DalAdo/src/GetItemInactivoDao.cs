/*
 * Looks up one catalogue item by id through PKG_ADM_CATALOGO. The name and code come back as
 * output parameters rather than as a result set. One method declares the id and content-flag
 * inputs with both outputs, and another copies the outputs into the object already held in
 * GetItemInactivoCmd._result.
 */
using System;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    ///   Clase encargada de gestionar los eventos de buscar un Item de catalogo por ID.
    /// </summary>
    public class GetItemInactivoDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"></param>
        public GetItemInactivoDao(IDatabase db)
            : base(db)
        {
            // The procedure returns no cursor, so there is no reader-based LoadFields for this
            // type.
            RegisterQuery<GetItemInactivoCmd>("PKG_ADM_CATALOGO.PRC_OBT_ITEM_POR_ID");
        }
        #endregion

        #region Private Methods
        #region Load registers Methods
        /// <summary>
        /// _result must already be set before this runs. A null _result throws
        /// NullReferenceException on the first assignment.
        /// </summary>
        private void LoadFields(IDbCommand command, GetItemInactivoCmd item)
        {
            // Convert.ToString turns a DBNull output into an empty string, so a missing item gives
            // empty Codigo and Nombre rather than null.
            item._result.Codigo = Convert.ToString(_db.GetOutputParameterValue(command, "sc_codigo"));
            item._result.Nombre = Convert.ToString(_db.GetOutputParameterValue(command, "sc_nombre"));
        }
        #endregion
        #region Parameter Methods
        /// <summary>
        /// The outputs are declared with a size of 80. A string output needs a size, and longer
        /// values would not fit in it.
        /// </summary>
        private void AddCriteriaParameters(GetItemInactivoCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria._itemId);
            _db.AddParameterWithValue(comando, "ec_info_contenida", criteria._informacionContenida);
            _db.AddParameter(comando, "sc_nombre", DbType.String, ParameterDirection.Output, 80);
            _db.AddParameter(comando, "sc_codigo", DbType.String, ParameterDirection.Output, 80);
        }
        #endregion
        #endregion
    }
}
