/*
 * Registers four IDatabase instances with StructureMap, each built by
 * DatabaseFactory.CreateDatabase. The unnamed one is the default that plain resolution returns.
 * The three named ones wrap that database in DecoratorDatabase,
 * DecoratorDatabasePerformanceCounter, or the counter around the decorator, and callers fetch them
 * by their GlobalConstant name.
 */
using StructureMap;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class DaoRegistry : Registry
    {
        public DaoRegistry()
        {
            // The lambda runs each time the container builds this instance, so each build gets a
            // new database from the factory.
            For<IDatabase>().Use(
                c => DatabaseFactory.CreateDatabase());


            For<IDatabase>()
                .Add(c => new DecoratorDatabase(DatabaseFactory.CreateDatabase()))
                .Named(GlobalConstant.OracleDatabaseInstanceName);


            For<IDatabase>()
                .Add(c => new DecoratorDatabasePerformanceCounter(DatabaseFactory.CreateDatabase()))
                .Named(GlobalConstant.OraclePerformanceCounterDatabaseInstanceName);


            ////CONTADORES DE PERFORMANCE PARA 
            /////FACADE DAO DE SYLLABUS DONDE SE REGISTRAN LOS PROCEDIMIENTOS Y FUNCIONES QUE SE EJECUTAN
            For<IDatabase>()
                .Add(c =>
                    new DecoratorDatabasePerformanceCounter(
                        new DecoratorDatabase(DatabaseFactory.CreateDatabase())))
                .Named(GlobalConstant.OracleDatabasePerformanceCounterInstanceName);

        }
    }
}
