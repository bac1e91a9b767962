/*
 * Fetches the resources of one functionality, by integer id, from the CONEXION_SEGURIDAD database
 * with ApplyCache on. It registers the same PRC_LIST_RECURSOS procedure that
 * FuncionalidadDao.LoadRecursos calls directly. The id is sent as en_id, and LoadFields maps name,
 * resource type, type id and guid onto each FuncionalidadRecursoInfo.
 */
using System;
using System.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class FuncionalidadRecursoDao : GenericDaoBase
    {
        public FuncionalidadRecursoDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>(ConstantesDal.CONEXION_SEGURIDAD))
        {
            ApplyCache = true;
            SetParameterPrefix("trf_"); //tabla: Transaccion recurso o funcionalidad recurso
            RegisterQuery<SingleCriteria<FuncionalidadRecursoList, Int32>>(ConstantesDal.PRC_LIST_RECURSOS);
        }

        #region Métodos privados
        private void AddCriteriaParameters(SingleCriteria<FuncionalidadRecursoList, Int32> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        /// <summary>
        /// This overload does not read trf_id, which LoadRecursos assigns to Id.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, FuncionalidadRecursoInfo obj)
        {
            obj.Nombre = sdr.GetString("rfu_nombre");
            obj.TipoRecurso = sdr.GetString("tipo");
            obj.TipoRecursoId = Convert.ToInt32(sdr.GetValue("rfu_tipo"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("trf_guid"));
        }
        #endregion
    }
}
