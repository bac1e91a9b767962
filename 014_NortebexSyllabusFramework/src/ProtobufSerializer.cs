namespace Nortebex.Syllabus.Framework
{
    using System.IO;
    using ProtoBuf;

    /// <summary>
    /// Serializar objetos a formato protobuf. 
    /// </summary>
    public class ProtobufSerializer : ISerializer
    {
        public byte[] Serialize(object entry)
        {
            using (var result = new MemoryStream())
            {
                Serializer.Serialize(result, entry);
                return result.ToArray();
            }
        }

        public object Deserialize(byte[] serializedEntry)
        {
            using (var inputStream = new MemoryStream())
            {
                inputStream.Write(serializedEntry, 0, serializedEntry.Length);
                inputStream.Position = 0;

                return Serializer.Deserialize<object>(inputStream);
            }
        }   
    }      
}
