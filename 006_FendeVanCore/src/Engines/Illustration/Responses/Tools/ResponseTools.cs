using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Illustration.Responses.Tools
{
    /// <summary>
    /// Round-trips a CalcResponse through BinaryFormatter, so CalcResponse and every stored result
    /// value must be serializable.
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
                var binaryFormatter = new BinaryFormatter();
                stream.Position = 0;
                // Returns null when the bytes hold some other type instead of a CalcResponse.
                return binaryFormatter.Deserialize(stream) as CalcResponse;
            }
        }
    }
}
