using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using FendeVan.Core.Helpers;
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    /// <summary>
    /// Round-trips a CalcResponse through BinaryFormatter, so CalcResponse and every stored result
    /// value must be serializable. Reading binds only the types a stored response holds.
    /// </summary>
    public class ResponseTools:IResponseTools
    {

        public byte[] ConvertCalcResponseToByteArray(CalcResponse calcResponse)
        {
            using (var stream = new MemoryStream())
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, calcResponse);
                return stream.ToArray();
            }
        }

        public CalcResponse ConvertByteArrayToCalcResponse(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                var binaryFormatter = new BinaryFormatter { Binder = new CalcResponseTypesBinder() };
                stream.Position = 0;
                // Bytes naming a type the binder refuses throw a SerializationException; returns
                // null when they hold some other allowed type instead of a CalcResponse.
                return binaryFormatter.Deserialize(stream) as CalcResponse;
            }
        }

        /// <summary>
        /// Binds only the types HttpCommunicationHelper's binder allows (FendeVan's own types,
        /// strings, System value types, and arrays or generic collections of these) and the Type of
        /// each stored value; any other type named in the bytes is refused.
        /// </summary>
        private sealed class CalcResponseTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType($"{typeName}, {assemblyName}", true);
                if (type.FullName != "System.UnitySerializationHolder" && !HttpCommunicationHelper.FendeVanTypesBinder.IsAllowed(type))
                    throw new SerializationException($"Type {typeName} is not allowed in a stored response.");
                return type;
            }
        }
    }
}
