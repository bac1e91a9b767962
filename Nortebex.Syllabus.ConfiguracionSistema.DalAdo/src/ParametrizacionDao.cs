/*
 * Persists a parametrization, meaning an activity-service id with a date range and a list of
 * detail values, through the PKG_SGA_PARAMETRIZACION procedures. On save the details are flattened
 * into two parallel arrays of ambit ids and values. On load each parent row triggers a separate
 * query through PKG_SGA_PAM_DETALLE that rebuilds its detail list. The list procedure is
 * registered under two criteria types: a full filter by activity and dates, and a single activity
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    ///   Clase encargada de gestionar las operaciones de persistencia de una Parametrizacion.
    /// </summary>
    public partial class ParametrizacionDao : GenericDaoBase
    {
        #region Constructor
        /// <summary>
        ///   Constructor del objeto
        /// </summary>
        /// <param name="db"> </param>
        public ParametrizacionDao(IDatabase db)
            : base(db)
        {
            // The prefix is set before the procedures and queries are registered.
            SetParameterPrefix("pam_");

            SetAddProcedureName("PKG_SGA_PARAMETRIZACION.PRC_INS_PARAMETRIZACION");
            SetUpdateProcedureName("PKG_SGA_PARAMETRIZACION.PRC_ACT_PARAMETRIZACION");
            SetDeleteProcedureName("PKG_SGA_PARAMETRIZACION.PRC_ELI_PARAMETRIZACION");

            // PRC_OBT_PARAMETRIZACIONS serves both ParametrizacionCriteria and
            // SingleCriteria<ParametrizacionList,int>. Each criteria type sends its own parameter
            // set to that procedure.
            RegisterQuery<Parametrizacion>("PKG_SGA_PARAMETRIZACION.PRC_OBT_PARAMETRIZACION");
            RegisterQuery<ParametrizacionCriteria>("PKG_SGA_PARAMETRIZACION.PRC_OBT_PARAMETRIZACIONS");
            RegisterQuery<SingleCriteria<ParametrizacionList,int>> ("PKG_SGA_PARAMETRIZACION.PRC_OBT_PARAMETRIZACIONS");
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loading one parametrization opens a second command. A list of N rows loaded this way
        /// runs N extra detail queries.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, Parametrizacion obj)
        {
            obj.ActividadServicioId = Convert.ToInt32(sdr.GetValue("ase_id"));
            obj.FechaDesde = sdr.GetDateTime("pam_fecha_desde");
            obj.FechaHasta = sdr.GetDateTime("pam_fecha_hasta");
            var idParam = Convert.ToInt32(sdr.GetValue("pam_id"));
            // pam_id is read only to fetch the details and is not stored on obj.
            obj.Detalles = CargarAmbitos(idParam); 
        }

        /// <summary>
        /// A null Detalles throws in the foreach loop. An empty list sends two empty arrays.
        /// </summary>
        private void CommonSaveParameters(Parametrizacion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ase_id", obj.ActividadServicioId);
            _db.AddParameterWithValue(comando, "ef_pam_fecha_hasta", obj.FechaHasta);
            _db.AddParameterWithValue(comando, "ef_pam_fecha_desde", obj.FechaDesde);

            // The two lists are kept index-aligned, so entry i of each belongs to the same detail.
            List<int> lClaves = new List<int>();
            List<string> lValor=new List<string>();

            foreach (ParametrizacionDetalle objeto in obj.Detalles)
            {
                lClaves.Add(objeto.AmbitoNegocioId);
                lValor.Add(objeto.Valor);
            }           

            // Details (ambit 5, "A") and (ambit 7, "B") are sent as en_clave_list [5,7] and
            // ec_valor_list ["A","B"].
            _db.AddParameterArray(comando,ParameterDirection.Input,"en_clave_list",lClaves.ToArray(),DbType.Int32);
            _db.AddParameterArray(comando, ParameterDirection.Input, "ec_valor_list", lValor.ToArray(), DbType.String);
        }

        /// <summary>
        /// The activity id and both ends of the date range are always sent. None of them is
        /// optional here.
        /// </summary>
        private void AddCriteriaParameters(ParametrizacionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_actividad_id", criteria.ActividadServicioId);
            _db.AddParameterWithValue(comando, "ef_fecha_desde", criteria.FechaDesde);
            _db.AddParameterWithValue(comando, "ef_fecha_hasta", criteria.FechaHasta);
        }

        /// <summary>
        /// Sends only the activity id, under the same name the full criteria uses.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<ParametrizacionList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_actividad_id", criteria.Value);
        }

        #region Metodos colaboracion

        #region Queries

     
        /// <summary>
        /// Unlike the full loader, this one keeps pam_id as Id. It stores ase_id as ServicioId, and
        /// loads no details.
        /// </summary>
        private void LoadFields(SafeDataReader sdr,ParametrizacionInfo obj)
        {
           obj.Id = Convert.ToInt32(sdr.GetValue("pam_id"));
            obj.FechaFin = sdr.GetDateTime("pam_fecha_hasta");
            obj.FechaInicio = sdr.GetDateTime("pam_fecha_desde");
            obj.ServicioId = Convert.ToInt32(sdr.GetValue("ase_id"));            
        }
        #endregion

 

        #region Cargar Item

        /// <summary>
        /// Opens its own command, separate from the one that produced the parent row. It returns an
        /// empty list when no detail rows come back.
        /// </summary>
        private List<ParametrizacionDetalle> CargarAmbitos(int parametrizacionId)
        {
            List<ParametrizacionDetalle> listaParametrizacionDetalle = new List<ParametrizacionDetalle>();
            
            using (var comando = _db.CreateSPCommand("PKG_SGA_PAM_DETALLE.PRC_OBT_PAM_DETALLES"))
            {
                //si cambia el criterio editar los querys
                _db.AddParameterWithValue(comando, "en_padre_id", parametrizacionId);
                // Declared with DbType.Object as an output. The detail rows are read from the
                // reader that ExecuteSafeDataReader opens over this command.
                _db.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (var sdr = _db.ExecuteSafeDataReader(comando))
                {
                    // A null reader is treated as having no rows.
                    while (sdr != null && sdr.Read())
                    {
                        //si en el criterio tiene mas llaves ingresar al objeto
                        listaParametrizacionDetalle.Add(AddCalendarioActividadAmbito(sdr));

                    }
                }

            }
            
            return listaParametrizacionDetalle;
        }

        /// <summary>
        /// Builds one detail from the current reader row. Convert.ToInt32 throws if any of the four
        /// id or version columns is null.
        /// </summary>
        private static ParametrizacionDetalle AddCalendarioActividadAmbito(SafeDataReader sdr)
        {
            var detalle = new ParametrizacionDetalle
                              {
                                  Id = Convert.ToInt32(sdr.GetValue("prd_id")),
                                  Valor = sdr.GetString("prd_valor"),
                                  AmbitoNegocioId = Convert.ToInt32(sdr.GetValue("asi_id")),
                                  VariableNegocioId = Convert.ToInt32(sdr.GetValue("vne_id")),
                                  VariableNegocioNombre = sdr.GetString("vne_nombre"),
                                  VersionRegistro = Convert.ToInt32(sdr.GetValue("prd_version_registro")),
                                  OrigenDato = sdr.GetString("vne_origen_dato"),
                                  CodigoVariableNegocio = sdr.GetString("vne_codigo")
                              };
            // Nombre is derived after the initializer, because SetNombre needs OrigenDato and
            // Valor to be set first.
            detalle.Nombre = SetNombre(detalle.OrigenDato, detalle.Valor);

            return detalle;
        }




        #endregion

        #endregion

        #endregion
    }
}
