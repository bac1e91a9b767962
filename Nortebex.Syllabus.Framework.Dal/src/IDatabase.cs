using System;
using System.Data;
using Csla.Data;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Acceso a la base de datos por procedimientos almacenados: los resultados llegan por el
    /// cursor de salida "sq_resultados" y los valores escalares por parámetros de salida.
    /// </summary>
    public interface IDatabase : IDisposable
    {
        string ConnectionString { get; }

        /// <summary>
        /// Nueva conexión sin abrir; quien la pide la abre y la libera.
        /// </summary>
        IDbConnection CreateConnection();

        IDbCommand CreateSPCommand(string procedureName, IDbConnection connection);

        /// <summary>
        /// Comando con su propia conexión, que se abre al ejecutarlo y se cierra al terminar.
        /// </summary>
        IDbCommand CreateSPCommand(string procedureName);

        void AddParameterWithValue(IDbCommand command, string name, object value);

        void AddParameter(IDbCommand command, string name, DbType dbType, ParameterDirection direction);

        void AddParameter(IDbCommand command, string name, DbType dbType, ParameterDirection direction, int size);

        void AddParameterArray(IDbCommand command, ParameterDirection direction, string name, Array values, DbType dbType);

        void AddParameterArray(IDbCommand command, ParameterDirection direction, string name, Array values, DbType dbType, int size);

        object GetOutputParameterValue(IDbCommand command, string name);

        int ExecuteNonQuery(IDbCommand command);

        object ExecuteScalar(IDbCommand command);

        /// <summary>
        /// Las filas del cursor de salida del procedimiento; los demás parámetros de salida quedan
        /// cargados antes de leerlas.
        /// </summary>
        IDataReader ExecuteDataReader(IDbCommand command);

        SafeDataReader ExecuteSafeDataReader(IDbCommand command);
    }
}
