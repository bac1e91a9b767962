using System.Configuration;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Crea las bases de datos por el nombre de su cadena de conexión en la configuración
    /// (connectionStrings): "Syllabus" la de la aplicación, "SyllabusSecurity" la de seguridad,
    /// "SyllabusBatch" la de los procesos en lote.
    /// </summary>
    public static class DatabaseFactory
    {
        public const string DefaultDatabaseName = "Syllabus";

        public static Database CreateDatabase()
        {
            return CreateDatabase(DefaultDatabaseName);
        }

        public static Database CreateDatabase(string name)
        {
            var setting = ConfigurationManager.ConnectionStrings[name];
            if (setting == null)
            {
                throw new ConfigurationErrorsException(string.Format("No existe la cadena de conexión '{0}'.", name));
            }
            return new Database(setting.ConnectionString);
        }
    }
}
