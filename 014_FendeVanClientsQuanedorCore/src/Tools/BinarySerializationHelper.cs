/*
 * Converts an object to the XML bytes written by DataContractSerializer and back. Both directions
 * build a serializer for the static type T, so the same T should be passed to Serialize and
 * Deserialize for the bytes to read back.
 */
using System.IO;
using System.Runtime.Serialization;

namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public class BinarySerializationHelper : IBinarySerializationHelper
    {
        public byte[] Serialize<T>(T source)
        {
            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(stream, source);
                return stream.ToArray();
            }
        }

        public T Deserialize<T>(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                var serializer = new DataContractSerializer(typeof(T));
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
