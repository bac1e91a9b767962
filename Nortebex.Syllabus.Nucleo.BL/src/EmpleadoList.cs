/*
 * Read-only list of people returned by the PRC_OBT_PERSONAS procedure, filled from either an
 * advanced-search criteria or a paged employee criteria. Both fetches send role, name parts and
 * sort direction, and they unlock the list and mute change events while loading. They then add one
 * EmpleadoInfo per reader row through EmpleadoInfo.GetReadOnlyChild and lock the list again. The
 * total-count output parameter is stored in a field that TotalRecordCount and the
 * IReportTotalRowCount implementation both return.
 */
using System;
using System.Data;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data.Common;
using Csla.Data;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de Docentes
    /// </summary>
    [Serializable]
    public class EmpleadoList : ReadOnlyListBase<EmpleadoList, EmpleadoInfo>, Csla.Core.IReportTotalRowCount
    {
        /// <summary>
        /// Stays 0 until a fetch parses the procedure's total; a value that does not parse as an
        /// Int32 also leaves 0, because TryParse writes 0 on failure.
        /// </summary>
        private int _totalRowCount = 0;

        /// <summary>
        /// Retorna el total de registros que se han consultado en la operación de recuperación de datos.
        /// </summary>
        public int TotalRecordCount
        {
            get { return _totalRowCount; }
        }

        /// <summary>
        /// Explicit interface member so CSLA-aware paging code reads the same total as
        /// TotalRecordCount.
        /// </summary>
        int Csla.Core.IReportTotalRowCount.TotalRowCount
        {
            get { return _totalRowCount; }
        }

        /// <summary>
        /// Retorna los docentes según el filtro dado.
        /// </summary>
        public static EmpleadoList GetEmpleadoList(int filter)
        {
            // The filter is wrapped in a SingleCriteria so the data portal picks the overload that
            // takes that type.
            return DataPortal.Fetch<EmpleadoList>(new SingleCriteria<EmpleadoList, int>(filter));
        }

        /// <summary>
        /// Retorna el listado de docentes que cumplen con el criterio dado.
        /// </summary>
        public static EmpleadoList GetEmpleadoList(EmpleadoCriteria criteria)
        {
            // A null criteria returns null instead of throwing, unlike the PersonaCriterioAvanzado
            // overload below.
            if (criteria != null)
            {
                return DataPortal.Fetch<EmpleadoList>(criteria);
            }
            return null;
        }

        public static EmpleadoList GetEmpleadoList(PersonaCriterioAvanzado criteria)
        {

            // Null or invalid criteria are rejected before the data portal is reached; the
            // ArgumentException carries the text of the broken rules.
            if (criteria == null)
            {
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            }
            if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }

            return DataPortal.Fetch<EmpleadoList>(criteria);
        }

        #region Data Access
        private EmpleadoList()
        { }

        #region DataPortalMethods
        /// <summary>
        /// Unpaged search: unlike the EmpleadoCriteria overload, no en_desde or en_hasta bounds are
        /// sent.
        /// </summary>
        private void DataPortal_Fetch(PersonaCriterioAvanzado criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (Database db = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand cmd = db.CreateSPCommand("PKG_SGA_PERSONA.PRC_OBT_PERSONAS"))
                {
                    db.AddParameterWithValue(cmd, "ec_rol_persona", criteria.CodigoRolPersona);
                    db.AddParameterWithValue(cmd, "ec_primer_nombre", criteria.PrimerNombre);
                    db.AddParameterWithValue(cmd, "ec_segundo_nombre", criteria.SegundoNombre);
                    db.AddParameterWithValue(cmd, "ec_primer_apellido", criteria.PrimerApellido);
                    db.AddParameterWithValue(cmd, "ec_segundo_apellido", criteria.SegundoApellido);
                    db.AddParameterWithValue(cmd, "ec_orden_dir", criteria.DireccionOrdenamiento);
                    // The sort column is fixed to "1"; only the direction comes from the criteria.
                    db.AddParameterWithValue(cmd, "ec_orden", "1");


                    db.AddParameter(cmd, "sn_total_registros", DbType.Int32, ParameterDirection.Output);
                    db.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (SafeDataReader dr = db.ExecuteSafeDataReader(cmd))
                    {
                        // The total is read from the output parameter once the reader is open and
                        // before any rows are consumed.
                        Int32.TryParse(db.GetOutputParameterValue(cmd, "sn_total_registros").ToString(), out _totalRowCount);

                        while (dr != null && dr.Read())
                        {
                            // Each row becomes a child whose properties are mapped by
                            // EmpleadoInfo's setPropiedades; the child's Encontrado stays false.
                            this.Add(EmpleadoInfo.GetReadOnlyChild(dr));
                        }

                    }
                }
            }
            // Restoring read-only state and events after loading keeps callers from changing the
            // list.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void DataPortal_Fetch(EmpleadoCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (Database db = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand cmd = db.CreateSPCommand("PKG_SGA_PERSONA.PRC_OBT_PERSONAS"))
                {
                    db.AddParameterWithValue(cmd, "ec_rol_persona", criteria.CodigoRolPersona);
                    db.AddParameterWithValue(cmd, "ec_primer_nombre", criteria.PrimerNombre);
                    db.AddParameterWithValue(cmd, "ec_segundo_nombre", criteria.SegundoNombre);
                    db.AddParameterWithValue(cmd, "ec_primer_apellido", criteria.PrimerApellido);
                    db.AddParameterWithValue(cmd, "ec_segundo_apellido", criteria.SegundoApellido);
                    db.AddParameterWithValue(cmd, "ec_orden_dir", criteria.DireccionOrdenamiento);
                    db.AddParameterWithValue(cmd, "ec_orden", "1");
                    // Desde and Hasta bound the requested page of rows, while sn_total_registros
                    // supplies the count kept for TotalRecordCount.
                    db.AddParameterWithValue(cmd, "en_desde", criteria.Desde);
                    db.AddParameterWithValue(cmd, "en_hasta", criteria.Hasta);

                    db.AddParameter(cmd, "sn_total_registros", DbType.Int32, ParameterDirection.Output);
                    db.AddParameter(cmd, "sq_resultados", DbType.Object, ParameterDirection.Output);

                    using (SafeDataReader dr = db.ExecuteSafeDataReader(cmd))
                    {
                        Int32.TryParse(db.GetOutputParameterValue(cmd, "sn_total_registros").ToString(), out _totalRowCount);

                        while (dr != null && dr.Read())
                        {
                            this.Add(EmpleadoInfo.GetReadOnlyChild(dr));
                        }

                    }
                }
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

      
        #endregion
        #endregion
    }
}
