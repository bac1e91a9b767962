/*
 * A name-value list of employees keyed by an integer, filled once from a stored procedure and then
 * locked read-only. There is no ObjectFactory attribute, so DataPortal.Fetch with no criteria
 * reaches the private DataPortal_Fetch on this class. Each row becomes a pair whose value is a
 * display name built from the surnames first, then the given names.
 */
using System;
using System.Text;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using System.Data.SqlClient;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    public class EmpleadoLookup : NameValueListBase<int ,string>
    {
        #region Factory Methods

        /// <summary>
        /// Each call runs the stored procedure again.
        /// </summary>
        public static EmpleadoLookup GetEmpleadoLookup()
        {
            return DataPortal.Fetch<EmpleadoLookup>();
        }

        #endregion

        #region Métodos

        private EmpleadoLookup() {  }

        #endregion

        #region DataAccess

        private void DataPortal_Fetch()
        {
            // Change events are switched off and the list is unlocked while rows are added,
            // because NameValueListBase refuses Add on a read-only list. Both settings are
            // restored after the loop.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (Database database = DatabaseFactory.CreateDatabase())
            {
                using (IDbCommand command = database.CreateSPCommand("PKG_SGA_EMPLEADO.PRC_OBT_EMPLEADOS_LOOKUP"))
                {
                    // The rows come back through this Object-typed output parameter, which the
                    // reader below reads.
                    database.AddParameter(command, "sq_resultados", DbType.Object, ParameterDirection.Output);
                    database.ExecuteNonQuery(command);
                    using (Csla.Data.SafeDataReader reader = database.ExecuteSafeDataReader(command))
                    {
                        while (reader != null && reader.Read())
                        {
                            // Each name part is followed by a space only when it is non-empty, so
                            // empty parts leave no double spaces. For example, "Ruiz", "", "Ana",
                            // "Luisa" gives "Ruiz Ana Luisa", and "Ruiz", "", "Ana", "" gives
                            // "Ruiz Ana " with a trailing space.
                            this.Add(new NameValuePair(Convert.ToInt32(reader.GetValue("ent_id")), 
                                (string.IsNullOrEmpty(reader.GetString("per_primer_apellido")) ? "" : reader.GetString("per_primer_apellido") + " ") + 
                                (string.IsNullOrEmpty(reader.GetString("per_segundo_apellido")) ? "" : reader.GetString("per_segundo_apellido") + " ") +
                                (string.IsNullOrEmpty(reader.GetString("per_primer_nombre")) ? "" : reader.GetString("per_primer_nombre") + " ") +
                                (string.IsNullOrEmpty(reader.GetString("per_segundo_nombre")) ? "" : reader.GetString("per_segundo_nombre"))                                
                                )
                                );
                        }
                    }
                }
            }
            // The list is locked again so callers cannot change it. Events are turned back on
            // last, so bound controls are notified only after the list is complete.
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
