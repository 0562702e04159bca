using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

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
        /// Binds only FendeVan's own types, strings, System value types, the Type of each stored
        /// value, and arrays or generic collections of these; any other type named in the bytes is
        /// refused.
        /// </summary>
        private sealed class CalcResponseTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType($"{typeName}, {assemblyName}", true);
                if (!IsAllowed(type))
                    throw new SerializationException($"Type {typeName} is not allowed in a stored response.");
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                var allowed = type.Assembly.GetName().Name.StartsWith("FendeVan", StringComparison.Ordinal)
                    || type == typeof(string)
                    || (type.IsValueType && type.Namespace == "System")
                    || (type.IsGenericType && type.Namespace == "System.Collections.Generic")
                    || type.FullName == "System.UnitySerializationHolder";
                return allowed && type.GetGenericArguments().All(IsAllowed);
            }
        }
    }
}
