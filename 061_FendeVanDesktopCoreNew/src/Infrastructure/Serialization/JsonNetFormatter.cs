using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading.Tasks;
using System.Net;

using Newtonsoft.Json;

namespace FendeVan.Desktop.CoreNew.Infrastructure.Serialization
{
    /// <summary>
    /// A formatter that serializes data using JSON.NET in place of the 
    /// default JSON formatter that uses DataContractJsonSerializer
    /// (only affects reading and writing of JSON content type).
    /// </summary>
    public class JsonNetFormatter : MediaTypeFormatter
    {
        private const string SupportedMediaType = "application/json";

        private readonly JsonSerializer _jsonSerializer;
        private readonly Encoding _encoding;


        /// <summary>
        /// Create a new instance of the <see cref="JsonNetFormatter"/> using optionally provides JsonSerializerSettings.
        /// </summary>
        public JsonNetFormatter(JsonSerializerSettings jsonSerializerSettings)
        {
            var serializerSettings = jsonSerializerSettings ?? new JsonSerializerSettings();
            // Dates are always handled as UTC, even when the caller supplies its own settings;
            // those passed-in settings are changed in place.
            serializerSettings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;

            // Add support for the JSON mime type
            this.SupportedMediaTypes.Add(new MediaTypeHeaderValue(SupportedMediaType));

            // Create the serializer
            _jsonSerializer = JsonSerializer.Create(serializerSettings);

            // No byte-order mark is written, and an invalid byte sequence throws instead of being
            // replaced silently.
            _encoding = new UTF8Encoding(false, true);
        }

        public override bool CanReadType(Type type)
        {
            return true;
        }

        public override bool CanWriteType(Type type)
        {
            return true;
        }

        public override Task<object> ReadFromStreamAsync(Type type, Stream readStream, HttpContent content, IFormatterLogger formatterLogger)
        {
            return Task.Factory.StartNew<object>(() =>
            {
                using (var streamReader = new StreamReader(readStream, new UTF8Encoding(false, true)))
                {
                    using (var jsonTextReader = new JsonTextReader(streamReader))
                    {
                        return _jsonSerializer.Deserialize(jsonTextReader, type);
                    }
                }
            });
        }

        public override Task WriteToStreamAsync(Type type, object value, Stream writeStream, HttpContent content, TransportContext transportContext)
        {
            return Task.Factory.StartNew(() =>
            {
                // CloseOutput = false leaves the stream open for the HTTP pipeline, and the Flush
                // makes sure the buffered text reaches it.
                using (var jsonTextWriter = new JsonTextWriter(new StreamWriter(writeStream, _encoding)) { CloseOutput = false })
                {
                    _jsonSerializer.Serialize(jsonTextWriter, value);
                    jsonTextWriter.Flush();
                }
            });
        }
    }
}
