/*
 * Serializes and deserializes HTTP message bodies as JSON with Json.NET for the application/json
 * media type. The constructor settles the settings, forcing UTC date handling, and builds one
 * serializer that both ReadFromStreamAsync and WriteToStreamAsync share, each doing its work on a
 * task started through Task.Factory.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FendeVan.Core.Infrastructure.Serialization
{
  /// <summary>
  ///   Default media type formatter that handles serialization and deserialization of JSON
  /// </summary>
  public class JsonNetFormatter : MediaTypeFormatter
  {
    private const string SupportedMediaType = "application/json";
    private readonly JsonSerializerSettings _jsonSerializerSettings;
    private readonly JsonSerializer _jsonSerializer;
    private readonly Encoding _encoding;

    public JsonNetFormatter(JsonSerializerSettings jsonSerializerSettings)
    {
      _jsonSerializerSettings = jsonSerializerSettings ?? new JsonSerializerSettings();
      // The caller's settings object is changed in place when one is given, so its
      // DateTimeZoneHandling becomes Utc wherever else it is used.
      _jsonSerializerSettings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;

      SupportedMediaTypes.Add(new MediaTypeHeaderValue(SupportedMediaType));

      _jsonSerializer = JsonSerializer.Create(_jsonSerializerSettings);

      // UTF-8 with no byte order mark, which throws on invalid bytes instead of substituting them.
      _encoding = new UTF8Encoding(false, true);
    }
    public JsonSerializerSettings GetJsonSerializerSettings() { return _jsonSerializerSettings; }

    /// <summary>
    /// Every type is accepted, so this formatter offers to handle any body in its media type.
    /// </summary>
    public override bool CanReadType(System.Type type) { return true; }

    public override bool CanWriteType(System.Type type) { return true; }

    public override Task<object> ReadFromStreamAsync(
        System.Type type,
        Stream readStream,
        HttpContent content,
        IFormatterLogger formatterLogger)
    {
        return Task.Factory.StartNew(() =>
            {
            // Disposing this reader also closes readStream, and decoding uses its own strict UTF-8
            // instance.
            using (var streamReader = new StreamReader(readStream, new UTF8Encoding(false, true)))
            using (var jsonTextReader = new JsonTextReader(streamReader))
            {
              // The body is read into the requested type.
              return _jsonSerializer.Deserialize(jsonTextReader, type);
            }
          });
    }

    public override Task WriteToStreamAsync(System.Type type, object value, Stream writeStream, HttpContent content, TransportContext transportContext)
    {
      return Task.Factory.StartNew(() =>
          {
            // With CloseOutput false, disposing the writer leaves writeStream open for the caller.
            using (var writer = new JsonTextWriter(new StreamWriter(writeStream, _encoding)) { CloseOutput = false })
            {
              _jsonSerializer.Serialize(writer, value);

              // Pushes any buffered JSON through the StreamWriter into writeStream.
              writer.Flush();
            }
          });
    }
  }
}
