/*
 * Runs stored procedures on PostgreSQL behind IDatabase. CreateSPCommand and the parameter methods
 * build an NpgsqlCommand that holds the procedure name and its parameters. Each Execute method
 * passes it to Ejecutar, which opens the connection if needed, calls the function through
 * EjecutarFuncion, fetches any refcursor output and returns the rows as an in-memory DataTable.
 * Output parameters are filled from the function's row during that call, so
 * GetOutputParameterValue is only meaningful after an Execute method returns. PostgreSQL errors
 * come back as the layer's own exceptions through Traducir.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Csla.Data;
using Npgsql;
using NpgsqlTypes;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// <see cref="IDatabase"/> sobre PostgreSQL. Cada paquete es un esquema y cada procedimiento una
    /// función con argumentos nombrados como los parámetros ("PKG_X.PRC_Y" llama a
    /// pkg_x.prc_y(en_id =&gt; ...)); los parámetros de salida se leen de la fila que devuelve la
    /// función y el cursor "sq_resultados" se recorre dentro de una transacción. No guarda estado
    /// entre llamadas, así que una instancia sirve a varios hilos.
    /// </summary>
    public class Database : IDatabase
    {
        private readonly string _connectionString;

        public Database(string connectionString)
        {
            _connectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public IDbConnection CreateConnection()
        {
            // Each call returns a new, unopened connection, which Ejecutar opens and then closes
            // when it finds it closed.
            return new NpgsqlConnection(_connectionString);
        }

        public IDbCommand CreateSPCommand(string procedureName, IDbConnection connection)
        {
            // The cast needs an NpgsqlConnection. CommandText is only the procedure name;
            // EjecutarFuncion later wraps it in a SELECT call.
            return new NpgsqlCommand(procedureName, (NpgsqlConnection)connection) { CommandType = CommandType.StoredProcedure };
        }

        public IDbCommand CreateSPCommand(string procedureName)
        {
            return CreateSPCommand(procedureName, CreateConnection());
        }

        public void AddParameterWithValue(IDbCommand command, string name, object value)
        {
            if (value is char)
            {
                value = value.ToString();
            }
            var parameter = new NpgsqlParameter(name, value ?? DBNull.Value);
            // null becomes DBNull with an Unknown type, which leaves PostgreSQL to infer the type
            // from the function argument it is bound to.
            if (value == null || value == DBNull.Value)
            {
                parameter.NpgsqlDbType = NpgsqlDbType.Unknown;
            }
            command.Parameters.Add(parameter);
        }

        public void AddParameterWithValue(IDbCommand command, string name, DbType dbType, object value)
        {
            AddParameterWithValue(command, name, dbType, ParameterDirection.Input, value);
        }

        public void AddParameterWithValue(IDbCommand command, string name, DbType dbType, ParameterDirection direction, object value)
        {
            // The typed parameter is added first and then looked up again by name to receive the
            // value; null is stored as DBNull.
            AddParameter(command, name, dbType, direction);
            ((IDataParameter)command.Parameters[name]).Value = value ?? DBNull.Value;
        }

        public void AddParameter(IDbCommand command, string name, DbType dbType, ParameterDirection direction)
        {
            var parameter = new NpgsqlParameter(name, dbType) { Direction = direction };
            // DbType.Object marks a refcursor. Ejecutar looks for an Output parameter of this type
            // to decide whether it must FETCH the cursor's rows.
            if (dbType == DbType.Object)
            {
                parameter.NpgsqlDbType = NpgsqlDbType.Refcursor;
            }
            command.Parameters.Add(parameter);
        }

        public void AddParameter(IDbCommand command, string name, DbType dbType, ParameterDirection direction, int size)
        {
            AddParameter(command, name, dbType, direction);
            ((IDbDataParameter)command.Parameters[name]).Size = size;
        }

        public void AddParameterArray(IDbCommand command, ParameterDirection direction, string name, Array values, DbType dbType)
        {
            // The element type comes only from the array's runtime type: new[] { 1, 2 } goes as
            // integer[], while new[] { "a" }, any other array or null goes as text[].
            var elemento = values != null && values.GetType().GetElementType() == typeof(int) ? NpgsqlDbType.Integer : NpgsqlDbType.Text;
            command.Parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Array | elemento)
            {
                Direction = direction,
                Value = (object)values ?? DBNull.Value
            });
        }

        public void AddParameterArray(IDbCommand command, ParameterDirection direction, string name, Array values, DbType dbType, int size)
        {
            AddParameterArray(command, direction, name, values, dbType);
        }

        public object GetOutputParameterValue(IDbCommand command, string name)
        {
            // This holds a value only after an Execute call has filled it; a missing value reads
            // as DBNull.
            return ((IDataParameter)command.Parameters[name]).Value ?? DBNull.Value;
        }

        public int ExecuteNonQuery(IDbCommand command)
        {
            Ejecutar((NpgsqlCommand)command);
            // -1 is returned on every call, whatever the procedure changed.
            return -1;
        }

        public object ExecuteScalar(IDbCommand command)
        {
            var filas = Ejecutar((NpgsqlCommand)command).Rows;
            // This returns the first column of the first row of the cursor or function result, and
            // null rather than DBNull when there are no rows.
            return filas.Count > 0 ? filas[0][0] : null;
        }

        public IDataReader ExecuteDataReader(IDbCommand command)
        {
            // The reader runs over the filled DataTable, so it stays usable after Ejecutar has
            // closed the connection.
            return Ejecutar((NpgsqlCommand)command).CreateDataReader();
        }

        public SafeDataReader ExecuteSafeDataReader(IDbCommand command)
        {
            return new SafeDataReader(ExecuteDataReader(command));
        }

        /// <summary>
        /// Ejecuta el procedimiento y devuelve las filas de su cursor de salida o, si no declara
        /// salidas, las que devuelve la función. El cursor se lee en la transacción en curso o, sin
        /// ella, en una propia; la conexión se cierra al terminar si la abrió esta ejecución.
        /// </summary>
        private static DataTable Ejecutar(NpgsqlCommand command)
        {
            var connection = command.Connection;
            // This is true when the connection was not open on entry: this call opens the
            // connection and must close it, and a connection the caller opened is left open.
            bool abierta = connection.State != ConnectionState.Open;
            var filas = new DataTable();
            try
            {
                if (abierta)
                {
                    connection.Open();
                }
                // Only the first refcursor output is fetched.
                var cursor = command.Parameters.Cast<NpgsqlParameter>()
                    .FirstOrDefault(p => p.Direction == ParameterDirection.Output && p.NpgsqlDbType == NpgsqlDbType.Refcursor);
                var transaccion = command.Transaction;
                // A refcursor lives only until its transaction ends. When neither the command nor
                // an ambient System.Transactions scope supplies a transaction, one is started here
                // to keep the cursor open between the function call and the FETCH.
                bool propia = cursor != null && transaccion == null && System.Transactions.Transaction.Current == null;
                if (propia)
                {
                    transaccion = connection.BeginTransaction();
                }
                EjecutarFuncion(command, transaccion, filas);
                // After EjecutarFuncion, the cursor parameter holds the cursor name that the
                // function returned. The name is double-quoted in FETCH because it is used as an
                // identifier.
                if (cursor != null && cursor.Value is string)
                {
                    using (var fetch = new NpgsqlCommand(string.Format("FETCH ALL IN \"{0}\"", cursor.Value), connection, transaccion))
                    using (var reader = fetch.ExecuteReader())
                    {
                        filas.Load(reader);
                    }
                }
                // The transaction is committed only after every row has been loaded.
                if (propia)
                {
                    transaccion.Commit();
                }
                return filas;
            }
            catch (PostgresException ex)
            {
                // Only PostgresException is translated; other exceptions pass through unchanged.
                throw Traducir(ex);
            }
            finally
            {
                if (abierta)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Llama a la función con los parámetros de entrada por nombre y carga los de salida con
        /// las columnas homónimas de la fila que devuelve; sin salidas, carga sus filas.
        /// </summary>
        private static void EjecutarFuncion(NpgsqlCommand command, NpgsqlTransaction transaccion, DataTable filas)
        {
            // With CommandText "pkg_x.prc_y" and inputs en_id and en_nombre, the text becomes
            // SELECT * FROM pkg_x.prc_y(en_id => @en_id, en_nombre => @en_nombre); with no inputs
            // it becomes SELECT * FROM pkg_x.prc_y().
            var texto = new StringBuilder("SELECT * FROM ").Append(command.CommandText).Append('(');
            var llamada = new NpgsqlCommand { Connection = command.Connection, Transaction = transaccion };
            bool primero = true;
            foreach (NpgsqlParameter parametro in command.Parameters)
            {
                // Output and ReturnValue parameters are not function arguments. InputOutput ones
                // are passed as arguments and also read back below.
                if (parametro.Direction == ParameterDirection.Output || parametro.Direction == ParameterDirection.ReturnValue)
                {
                    continue;
                }
                if (!primero)
                {
                    texto.Append(", ");
                }
                primero = false;
                texto.Append(parametro.ParameterName).Append(" => @").Append(parametro.ParameterName);
                // An NpgsqlParameter can belong to only one collection, so a copy goes to the call
                // while the original stays in the caller's command to receive outputs.
                llamada.Parameters.Add(parametro.Clone());
            }
            llamada.CommandText = texto.Append(')').ToString();
            var salidas = command.Parameters.Cast<NpgsqlParameter>()
                .Where(p => p.Direction != ParameterDirection.Input).ToList();
            using (var reader = llamada.ExecuteReader())
            {
                // With no outputs, the function's rows are the result. With outputs, only the
                // first row is read, and if there is no row the outputs keep their previous
                // values.
                if (salidas.Count == 0)
                {
                    filas.Load(reader);
                }
                else if (reader.Read())
                {
                    foreach (var salida in salidas)
                    {
                        int ordinal = Ordinal(reader, salida.ParameterName);
                        // A column missing from the row leaves that parameter unchanged.
                        if (ordinal >= 0)
                        {
                            salida.Value = reader.GetValue(ordinal);
                        }
                    }
                }
            }
        }

        private static int Ordinal(DbDataReader reader, string name)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Names are matched ignoring case, so parameter SQ_RESULTADOS finds column
                // sq_resultados.
                if (string.Equals(reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Errores de PostgreSQL a las excepciones de la capa de datos, como lo hacían los errores
        /// de Oracle (ORA-00001, ORA-02291, ORA-02292).
        /// </summary>
        private static Exception Traducir(PostgresException ex)
        {
            switch (ex.SqlState)
            {
                case PostgresErrorCodes.UniqueViolation:
                    return new SyDataBaseDupValOnIndex(ex.Message, ex);
                case PostgresErrorCodes.ForeignKeyViolation:
                    // PostgreSQL uses one foreign-key code for both cases. A message starting with
                    // "update or delete" means a referenced row was being removed or changed;
                    // otherwise the row points to a parent that does not exist.
                    if (ex.MessageText.StartsWith("update or delete", StringComparison.OrdinalIgnoreCase))
                    {
                        return new SyDataBaseIntegrityReferential(ex.Message, ex);
                    }
                    return new SyDataBaseParentKeyNotFound(ex.Message, ex);
                case PostgresErrorCodes.SerializationFailure:
                case PostgresErrorCodes.DeadlockDetected:
                    return new SyDataBaseConcurrencia(ex.Message, ex);
                default:
                    // The full message goes first and the prefixed primary text second.
                    return new SyDataBaseException(ex.Message, "Error en la base de datos: " + ex.MessageText, ex);
            }
        }

        /// <summary>
        /// Nothing is released here, because connections are created per call and are either closed
        /// by Ejecutar or owned by the caller.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
