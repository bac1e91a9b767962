/*
 * Writes the object's assembly-qualified type name as a length-prefixed string and then appends
 * the protobuf-net payload. Deserialize reads that name first, resolves the type, and passes the
 * rest of the stream to protobuf-net, so both methods depend on this exact layout.
 */
namespace Nortebex.Syllabus.Framework
{
    using System;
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
                // protobuf-net's payload carries no type, so the type name goes first.
                var writer = new BinaryWriter(result);
                writer.Write(entry.GetType().AssemblyQualifiedName);
                // Flushing pushes the name bytes into the stream before protobuf-net writes after
                // them.
                writer.Flush();
                Serializer.NonGeneric.Serialize(result, entry);
                return result.ToArray();
            }
        }

        public object Deserialize(byte[] serializedEntry)
        {
            using (var inputStream = new MemoryStream())
            {
                inputStream.Write(serializedEntry, 0, serializedEntry.Length);
                // Rewinding lets reading begin at the type name.
                inputStream.Position = 0;

                // With throwOnError set to true, an unresolvable name throws instead of returning
                // null. The reader leaves the stream positioned just past the name.
                var type = Type.GetType(new BinaryReader(inputStream).ReadString(), true);
                return Serializer.NonGeneric.Deserialize(type, inputStream);
            }
        }   
    }      
}
