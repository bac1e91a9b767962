namespace Nortebex.Syllabus.Framework
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Serializar objetos a formato Binario
    /// </summary>
    public class BinarySerializer : ISerializer
    {
        ///<summary>
        ///  Serializa los objetos
        ///</summary>
        public byte[] Serialize(object entry)
        {
            // A new formatter per call means no state is shared between calls.
            var formatter = new BinaryFormatter();

            var result = new MemoryStream();
            formatter.Serialize(result, entry);

            // ToArray copies every written byte, whatever the stream's position.
            return  result.ToArray();
        }

        ///<summary>
        ///  Deserializa los objetos serializados
        ///</summary>
        public object Deserialize(byte[] serializedEntry)
        {
            var formatter = new BinaryFormatter();

            var  resultado = new MemoryStream(serializedEntry);

            // Reading starts at the first byte of serializedEntry, so the array must hold exactly
            // what Serialize produced.
            return formatter.Deserialize(resultado);
        }   
    }    
}
