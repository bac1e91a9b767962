/*
 * Fetches functionalities from the CONEXION_SEGURIDAD database with ApplyCache on, either as lists
 * or one at a time, and attaches to each one its list of resources. List fetches (untyped, by
 * system string, or by FuncionalidadCriteria) use PRC_LIST_FUNCIONALIDADES. Single fetches (by
 * Guid, by Int32 id, or by FuncionalidadInfo) use PRC_OBT_FUNCIONALIDAD. LoadFields fills a
 * FuncionalidadInfo from one row and then calls LoadRecursos, which runs its own PRC_LIST_RECURSOS
 * command for that row.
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
    public class FuncionalidadDao : GenericDaoBase
    {
        public FuncionalidadDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>(ConstantesDal.CONEXION_SEGURIDAD))
        {
            ApplyCache = true;
            SetParameterPrefix("trx_"); //tabla: Transacciones o Funcionalidades

            RegisterQuery(ConstantesDal.PRC_LIST_FUNCIONALIDADES);
            RegisterQuery<SingleCriteria<FuncionalidadList, string>>(ConstantesDal.PRC_LIST_FUNCIONALIDADES);
            RegisterQuery<FuncionalidadCriteria>(ConstantesDal.PRC_LIST_FUNCIONALIDADES);

            // The Guid and Int32 fetches share one procedure. They differ only in the parameter
            // their AddCriteriaParameters overload adds: ec_guid or en_id.
            RegisterQuery<SingleCriteria<FuncionalidadInfo, Guid>>(ConstantesDal.PRC_OBT_FUNCIONALIDAD);
            RegisterQuery<SingleCriteria<FuncionalidadInfo, Int32>>(ConstantesDal.PRC_OBT_FUNCIONALIDAD);
            RegisterQuery<FuncionalidadInfo>(ConstantesDal.PRC_OBT_FUNCIONALIDAD);
        }

        protected void AddCriteriaParameters(FuncionalidadCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_sistema_id", criteria.SistemaId);
            _db.AddParameterWithValue(comando, "en_mdl_id", criteria.ModuloId);
        }

        protected void AddCriteriaParameters(SingleCriteria<FuncionalidadList, String> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_sistema", criteria.Value);
        }

        protected void AddCriteriaParameters(SingleCriteria<FuncionalidadInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid is sent as text via UtilConvert.GuidToString.
            _db.AddParameterWithValue(comando, "ec_guid",
                                    UtilConvert.GuidToString(criteria.Value));
        }

        protected void AddCriteriaParameters(SingleCriteria<FuncionalidadInfo, Int32> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        #region Métodos privados

        private void LoadFields(SafeDataReader sdr, FuncionalidadInfo obj)
        {
            obj.SistemaId = Convert.ToInt32(sdr.GetValue("sis_id"));
            obj.ModuloId = Convert.ToInt32(sdr.GetValue("mdl_id"));
            obj.Modulo = sdr.GetString("mdl_nombre");
            obj.Nombre = sdr.GetString("trx_nombre");
            obj.Codigo = sdr.GetString("trx_codigo_funcionalidad");
            obj.Descripcion = sdr.GetString("trx_descripcion");
            obj.Url = sdr.GetString("trx_url");
            obj.Activo = UtilConvert.ToBoolFromStateActivoInactive(sdr.GetString("trx_estado"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("trx_guid"));
            // trx_id is read only to fetch the resources and is not assigned to obj. Each row
            // costs one more procedure call, so a list of 20 functionalities runs 20 resource
            // queries after the list query.
            var funcionalidadId = Convert.ToInt32(sdr.GetValue("trx_id"));
            obj.Recursos = LoadRecursos(funcionalidadId);
        }

        /// <summary>
        /// Builds the resource list for one functionality. The factory from the service locator
        /// creates the list and each item. The list is made writable while items are added and is
        /// set read-only again before it is returned.
        /// </summary>
        private FuncionalidadRecursoList LoadRecursos(int funcionalidadId)
        {
            var factory = ServiceLocator.Current.GetInstance<ICreateObject>();
            var recursos = factory.CreateInstance<FuncionalidadRecursoList>();
            SetIsReadOnly(recursos, false);
            using (var comando = _db.CreateSPCommand(ConstantesDal.PRC_LIST_RECURSOS))
            {
                _db.AddParameterWithValue(comando, "en_id", funcionalidadId);
                // Declared as an Object-typed output parameter; the rows are then read from the
                // reader that ExecuteSafeDataReader returns.
                _db.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (var sdr = _db.ExecuteSafeDataReader(comando))
                {
                    // If no reader comes back, the loop is skipped and the list is returned empty
                    // and read-only.
                    while (sdr != null && sdr.Read())
                    {
                        var recurso = factory.CreateInstance<FuncionalidadRecursoInfo>();
                        // Unlike FuncionalidadRecursoDao.LoadFields, this also sets the resource
                        // Id from trf_id.
                        recurso.Id = Convert.ToInt32(sdr.GetValue("trf_id"));
                        recurso.Nombre = sdr.GetString("rfu_nombre");
                        recurso.TipoRecurso = sdr.GetString("tipo");
                        recurso.TipoRecursoId = Convert.ToInt32(sdr.GetValue("rfu_tipo"));
                        recurso.Guid = UtilConvert.StringToGuid(sdr.GetString("trf_guid"));
                        recursos.Add(recurso);
                    }
                }
            }
            SetIsReadOnly(recursos, true);
            return recursos;
        }
        #endregion
    }
}
