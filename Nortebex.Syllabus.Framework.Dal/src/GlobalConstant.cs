namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Nombres de las instancias de <see cref="IDatabase"/> registradas en el contenedor.
    /// </summary>
    public static class GlobalConstant
    {
        public const string OracleDatabaseInstanceName = "OracleDatabase";
        public const string OraclePerformanceCounterDatabaseInstanceName = "OraclePerformanceCounterDatabase";
        public const string OracleDatabasePerformanceCounterInstanceName = "OracleDatabasePerformanceCounter";
    }
}
