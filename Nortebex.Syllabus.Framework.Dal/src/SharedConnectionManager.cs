using System;
using System.Data;
using Csla;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Mientras existe, los DAO de la base de datos por defecto usan una sola conexión compartida
    /// (ApplicationContext.LocalContext "DbConnectionShared" y "DbDatabaseShared"), de modo que un
    /// guardado con sus hijos ocurre en una conexión, dentro de la transacción en curso.
    /// </summary>
    public class SharedConnectionManager : IDisposable
    {
        private readonly IDbConnection _connection;

        public SharedConnectionManager()
        {
            var database = ServiceLocator.Current.GetInstance<IDatabase>();
            _connection = database.CreateConnection();
            _connection.Open();
            ApplicationContext.LocalContext["DbConnectionShared"] = _connection;
            ApplicationContext.LocalContext["DbDatabaseShared"] = database;
        }

        public void Dispose()
        {
            ApplicationContext.LocalContext.Remove("DbConnectionShared");
            ApplicationContext.LocalContext.Remove("DbDatabaseShared");
            _connection.Dispose();
        }
    }
}
