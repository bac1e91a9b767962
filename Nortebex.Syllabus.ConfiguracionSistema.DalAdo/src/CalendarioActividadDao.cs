/*
 * Persists a calendar-activity configuration together with its list of scope items (Ambitos) in
 * one stored-procedure call per save. The scope items travel as parallel arrays built from
 * Ambitos.Items in one fixed order. After an insert, the ids the procedure writes back are copied
 * onto the items by position, so that order must not change between building the parameters and
 * reading them back. Loading a configuration runs a second procedure per row to fetch its scope
 * items, and each item is marked with its original state.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Infrastructure.Logging;
using CommonServiceLocator;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="CalendarioActividad"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: CdlCalendarioActividadDetDalAdo</remarks>
    public partial class CalendarioActividadDao : GenericDaoBase
    {
        /// <summary>
        /// Resolved once when the type is first initialized, so the service locator must already
        /// hold an ILoggerFactory by then; otherwise the class cannot be used at all.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(CalendarioActividadDao));

        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public CalendarioActividadDao(IDatabase db)
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("clc_");
            SetAddProcedureName("PKG_SGA_CAL_ASE_CONFIGURACION.PRC_INS_CAL_ASE_CONFIGURACION");
            SetUpdateProcedureName("PKG_SGA_CAL_ASE_CONFIGURACION.PRC_ACT_CAL_ASE_CONFIGURACION");
            SetDeleteProcedureName("PKG_SGA_CAL_ASE_CONFIGURACION.PRC_ELI_CAL_ASE_CONFIGURACION");
            RegisterQuery<CalendarioActividad>("PKG_SGA_CAL_ASE_CONFIGURACION.PRC_OBT_CAL_ASE_CONFIGURACION");
        }

        #region Métodos auxiliares

        void LoadFields(SafeDataReader sdr, CalendarioActividad item)
        {
            item.FechaFin = sdr.GetDateTime("clc_fecha_hasta");
            item.FechaInicio = sdr.GetDateTime("clc_fecha_desde");
            // FechaInicioAux holds a second copy of the loaded start date, separate from
            // FechaInicio.
            item.FechaInicioAux = item.FechaInicio;
            item.ServicioActividadId = Convert.ToInt32(sdr.GetValue("ase_id"));
            item.VersionRegistro = Convert.ToInt32(sdr.GetValue("clc_version_registro"));
            // Vigente is kept here as the raw character, unlike ActividadInfo, which turns it into
            // a boolean.
            item.Vigente = sdr.GetChar("clc_vigente");
            var calendarioId = Convert.ToInt32(sdr.GetValue("clc_id"));
            // Each loaded row triggers one more stored-procedure call through CargarAmbitos, keyed
            // by clc_id, so loading N configurations runs N extra queries.
            item.Ambitos = CargarAmbitos(calendarioId);
        }

        void CommonSaveParameters(CalendarioActividad obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ase_id", obj.ServicioActividadId);
            _db.AddParameterWithValue(comando, "ef_clc_fecha_hasta", obj.FechaFin);
            _db.AddParameterWithValue(comando, "ef_clc_fecha_desde", obj.FechaInicio);
            //Mezcla ambitos
            obj.Ambitos.Merge();

            var lclaves = new List<int>();
            var lvalores = new List<int>();
            var lids = new List<int>();

            // Index i in all three lists refers to the same scope item. For example, items (clave
            // 3, valor 7, id 10) and (clave 4, valor 9, id 0) give em_clave_list [3,4],
            // em_valor_list [7,9] and sm_ids_ambito [10,0].
            foreach (var item in obj.Ambitos.Items)
            {
                lclaves.Add(item.AmbitoNegocioId);
                lvalores.Add(item.Valor);
                lids.Add(item.Id);
            }

            _db.AddParameterArray(comando, ParameterDirection.Input, "em_clave_list", lclaves.ToArray(), DbType.Int32);
            _db.AddParameterArray(comando, ParameterDirection.Input, "em_valor_list", lvalores.ToArray(), DbType.Int32);
            // sm_ids_ambito is input-output with size lids.Count, so the procedure receives the
            // current ids and can return one id per item; PostInsert reads it back.
            _db.AddParameterArray(comando, ParameterDirection.InputOutput, "sm_ids_ambito", lids.ToArray(), DbType.Int32, lids.Count);
        }

        /// <summary>
        /// Adds the per-item operation and row-version arrays for updates. They follow the same
        /// Items order as the arrays from CommonSaveParameters, so entry i of every array describes
        /// the same scope item.
        /// </summary>
        protected void AddUpdateParameters(CalendarioActividad obj, IDbCommand comando)
        {
            //Operaciones para los ámbitos
            var lversiones = new List<int>();
            var loperaciones = new List<string>();

            foreach (var item in obj.Ambitos.Items)
            {
                lversiones.Add(item.VersionRegistro);
                // Convert.ToString yields the operation's text form, such as the name of an enum
                // value.
                loperaciones.Add(Convert.ToString(item.Operacion));
            }

            _db.AddParameterArray(comando, ParameterDirection.Input, "em_operacion", loperaciones.ToArray(), DbType.String);
            _db.AddParameterArray(comando, ParameterDirection.Input, "em_version", lversiones.ToArray(), DbType.Int32);
        }

        /// <summary>
        /// Copies the returned ids onto Ambitos.Items by index, so the id at position i goes to
        /// item i. The loop is bounded by the returned array's length, so it expects no more ids
        /// than there are items.
        /// </summary>
        protected void PostInsert(CalendarioActividad obj, IDbCommand comando)
        {
            //recupera los ids de los ámbitos insertados (hijos)
            int[] idsAmbitoInsertados = (int[])_db.GetOutputParameterValue(comando, "sm_ids_ambito");
            for (int i = 0; i < idsAmbitoInsertados.Length; i++)
            {
                obj.Ambitos.Items[i].Id = idsAmbitoInsertados[i];
            }
        }

        /// <summary>
        /// The criterion's integer is bound as the parent id, en_padre_id.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<CalendarioActividads, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }
 
        /// <summary>
        /// carga los ámbitos detalle de una actividad dada
        /// </summary>
        /// <param name="actividadId">Id de la actividad para la que deseamos cargar los detalles</param>
        /// <returns>instancia de <see cref="CalendarioActividadAmbitos"/> con los valores cargados</returns>
        private CalendarioActividadAmbitos CargarAmbitos(int actividadId)
        {
            // The list stays empty when the procedure returns no rows.
            var list = new CalendarioActividadAmbitos();

            using (var comando = _db.CreateSPCommand("PKG_SGA_CAL_DETALLE.PRC_OBT_CAL_DETALLES"))
            {
                _db.AddParameterWithValue(comando, "en_padre_id", actividadId);
                // sq_resultados is an output cursor, and the reader below iterates its rows.
                _db.AddParameter(comando, "sq_resultados", DbType.Object, ParameterDirection.Output);

                using (var sdr = _db.ExecuteSafeDataReader(comando))
                {
                    // The null check leaves the list empty instead of failing when no reader is
                    // returned.
                    while (sdr != null && sdr.Read())
                    {
                        // Each loaded item is registered with Operacion.EstadoOriginal, both in
                        // the list here and in the item itself.
                        list.Add(AddCalendarioActividadAmbito(sdr), Operacion.EstadoOriginal);
                    }  

                }
            }

            return list;
        }

        /// <summary>
        /// Crea una instancia de un item del ámbito de una actividad dada con los valores de la <paramref name="sdr"/>
        /// </summary>
        /// <param name="sdr">DataReader activo y posicionado en el registro que se desea cargar</param>
        /// <returns>instancia de <see cref="CalendarioActividadAmbito"/> cargada con los valores de la <paramref name="sdr"/>
        /// </returns> 
        private static CalendarioActividadAmbito AddCalendarioActividadAmbito(SafeDataReader sdr)
        {
            var info =  new CalendarioActividadAmbito
            {
                Id = Convert.ToInt32(sdr.GetValue("cad_id")),
                Valor = Convert.ToInt32(sdr.GetValue("cad_valor_var")),
                AmbitoNegocioId = Convert.ToInt32(sdr.GetValue("asi_id")),
                VariableNegocioId = Convert.ToInt32(sdr.GetValue("vne_id")),
                VariableNegocioNombre = sdr.GetString("vne_nombre"),
                VersionRegistro = Convert.ToInt32(sdr.GetValue("cad_version_registro")),
                OrigenDato = sdr.GetString("vne_origen_dato"),
                CodigoVariableNegocio = sdr.GetString("vne_codigo"),
                Operacion = Operacion.EstadoOriginal
            };

            // Any exception from SetNombre is caught, so one item that cannot be named does not
            // stop the whole load. The item then gets its id as its name, so Id 42 becomes "42",
            // and an error is logged with the id and the data origin.
            try
            {
                info.Nombre = SetNombre(info.OrigenDato, info.Valor);
            }
            catch (Exception)
            {
                info.Nombre = info.Id.ToString();
                log.Error(String.Format("Item Borrado: Id:{0}, {1}", info.Id, info.OrigenDato));
            }

            return info;
        }

        #endregion
    }
}
