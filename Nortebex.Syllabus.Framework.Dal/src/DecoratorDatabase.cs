/*
 * Passes every IDatabase member straight through to the database given to the constructor, so
 * decorators can be stacked over a concrete database and over each other. Only the four execute
 * methods are virtual: derived classes override them to add work around a call and reach the
 * wrapped instance by calling base. Connections, commands and parameters are always built by the
 * inner database, unchanged. Dispose disposes the wrapped database as well.
 */
using System;
using System.Data;
using Csla.Data;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Decorador de <see cref="IDatabase"/>: delega cada llamada en la base de datos decorada; los
    /// decoradores derivados añaden su trabajo alrededor de las ejecuciones.
    /// </summary>
    public class DecoratorDatabase : IDatabase
    {
        /// <summary>
        /// Set only in the constructor. A null argument is not checked here, so it fails only on
        /// the first delegated call.
        /// </summary>
        private readonly IDatabase _database;

        public DecoratorDatabase(IDatabase database)
        {
            _database = database;
        }

        public string ConnectionString
        {
            get { return _database.ConnectionString; }
        }

        public IDbConnection CreateConnection()
        {
            return _database.CreateConnection();
        }

        public IDbCommand CreateSPCommand(string procedureName, IDbConnection connection)
        {
            return _database.CreateSPCommand(procedureName, connection);
        }

        public IDbCommand CreateSPCommand(string procedureName)
        {
            return _database.CreateSPCommand(procedureName);
        }

        public void AddParameterWithValue(IDbCommand command, string name, object value)
        {
            _database.AddParameterWithValue(command, name, value);
        }

        public void AddParameter(IDbCommand command, string name, DbType dbType, ParameterDirection direction)
        {
            _database.AddParameter(command, name, dbType, direction);
        }

        public void AddParameter(IDbCommand command, string name, DbType dbType, ParameterDirection direction, int size)
        {
            _database.AddParameter(command, name, dbType, direction, size);
        }

        public void AddParameterArray(IDbCommand command, ParameterDirection direction, string name, Array values, DbType dbType)
        {
            _database.AddParameterArray(command, direction, name, values, dbType);
        }

        public void AddParameterArray(IDbCommand command, ParameterDirection direction, string name, Array values, DbType dbType, int size)
        {
            _database.AddParameterArray(command, direction, name, values, dbType, size);
        }

        public object GetOutputParameterValue(IDbCommand command, string name)
        {
            return _database.GetOutputParameterValue(command, name);
        }

        /// <summary>
        /// This and the other three execute methods are the only extension points; a subclass
        /// override that skips calling base would stop the command from reaching the wrapped
        /// database.
        /// </summary>
        public virtual int ExecuteNonQuery(IDbCommand command)
        {
            return _database.ExecuteNonQuery(command);
        }

        public virtual object ExecuteScalar(IDbCommand command)
        {
            return _database.ExecuteScalar(command);
        }

        /// <summary>
        /// The reader comes unchanged from the wrapped database, so its closing and its connection
        /// handling are whatever that database does.
        /// </summary>
        public virtual IDataReader ExecuteDataReader(IDbCommand command)
        {
            return _database.ExecuteDataReader(command);
        }

        public virtual SafeDataReader ExecuteSafeDataReader(IDbCommand command)
        {
            return _database.ExecuteSafeDataReader(command);
        }

        /// <summary>
        /// Disposing the decorator also disposes the wrapped database.
        /// </summary>
        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
