/*
 * Serializes an object to JSON with Json.NET, returning an empty string when serialization fails
 * with a TargetInvocationException.
 */
namespace FendeVan.Core.Tools
{
    using System;

    using Interfaces;

    using Newtonsoft.Json;

    public class SerializationTool : ISerializationTool
    {
        /// <summary>
        /// Serialize any object into JSON
        /// </summary>
        /// <param name="arguments">
        /// Object to serialize
        /// </param>
        /// <returns>
        /// The object serialized into a JSON string
        /// </returns>
        public string Serialize(object arguments)
        {
            var result = string.Empty;
            try
            {
                // PreserveReferencesHandling.Objects writes an $id on each object and turns
                // repeated objects into $ref entries.
                result = JsonConvert.SerializeObject(
                    arguments,
                    new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        MaxDepth = 1,
                        CheckAdditionalContent = false,
                        PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                    });
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }

            // Other exceptions propagate to the caller; a null argument serializes as the JSON
            // literal null.
            return result;
        }
    }
}
