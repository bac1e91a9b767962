/*
 * Creates the Windows performance counter category "Syllabus" with two counters, unless the
 * category already exists. One counter is a running total of executed commands and the other is a
 * per-second rate. Creating a category needs administrative rights.
 */
using System.Diagnostics;



namespace Nortebex.Syllabus.DependencyResolution
{
    public static class InstallPerformanceCounterSyllaubs
    {
        public static void CreateIfNotExist()
        {
            // An existing category is left as it is. Changing the counters below has no effect on
            // a machine that already has the category unless it is deleted first.
            if (!PerformanceCounterCategory.Exists("Syllabus"))
            {
                CounterCreationDataCollection performanceVeloxCounter =  new CounterCreationDataCollection();

                // agrega el contador total de ejecuciones a la colección

                CounterCreationData TotalNumberOfDBReader =
                    new CounterCreationData("Total de Commandos Ejecutados [DataReader]", 
                    "Total de Commandos Ejecutados [DataReader]", 
                    PerformanceCounterType.NumberOfItems64);

                performanceVeloxCounter.Add(TotalNumberOfDBReader);


                // agrega el contador de ejecuciones por segundo a la colección

                CounterCreationData NumberOfDBReadersPerSecond =
                    new CounterCreationData("Numero de Commandos / Segundo", 
                    "Numero de Commandos / Segundo", 
                    PerformanceCounterType.RateOfCountsPerSecond32);

                // RateOfCountsPerSecond32 divides the rise in the raw count between two samples by
                // the seconds between them. For example, 50 increments over 2 seconds shows 25.
                performanceVeloxCounter.Add(NumberOfDBReadersPerSecond);


                // crea los contadores de la aplicación
                PerformanceCounterCategory.Create("Syllabus", 
                    "Contadores de Performance Syllabus",
                    PerformanceCounterCategoryType.SingleInstance, performanceVeloxCounter);
            }
        }
    }


}
