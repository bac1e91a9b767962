/*
 * Serializes and deserializes objects with BinaryFormatter over a MemoryStream, and times each
 * call with a Stopwatch. Each method starts the stopwatch, runs the formatter, stops the
 * stopwatch, writes the elapsed time to the logger at info level, and then returns the result.
 */
namespace Nortebex.Syllabus.Framework
{
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using CommonServiceLocator;
    using Nortebex.Syllabus.Infrastructure.Logging;

    /// <summary>
    /// Serializar objetos a formato Binario
    /// </summary>
    public class DecoratorBinarySerializer : ISerializer
    {
        /// <summary>
        /// The logger is resolved once through the service locator when the type is first
        /// initialized, so a locator must already be configured by then.
        /// </summary>
        static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorBinarySerializer));
        ///<summary>
        ///  Serializa los objetos
        ///</summary>
        public byte[] Serialize(object entry)
        {
            var stopwatch = Stopwatch.StartNew();
            var formatter = new BinaryFormatter();

            var result = new MemoryStream();
            formatter.Serialize(result, entry);
            var resultado = result.ToArray();

            // The stopwatch stops before logging, so only the formatter work is measured.
            stopwatch.Stop();
            log.InfoFormat("Tiempo del BinarySerializer {0} : {1}", "Serialize", stopwatch.Elapsed);
            return resultado;
        }

        ///<summary>
        ///  Deserializa los objetos serializados
        ///</summary>
        public object Deserialize(byte[] serializedEntry)
        {
            var stopwatch = Stopwatch.StartNew();
            var formatter = new BinaryFormatter();

            var resultadoServicio = new MemoryStream(serializedEntry);
            var resultado =  formatter.Deserialize(resultadoServicio);
            stopwatch.Stop();
            // Nothing is logged if the formatter throws, because the exception leaves the method
            // before this line.
            log.InfoFormat("Tiempo del BinarySerializer {0} : {1}", "Deserialize", stopwatch.Elapsed);
            return resultado;
        }   
    }    
}
