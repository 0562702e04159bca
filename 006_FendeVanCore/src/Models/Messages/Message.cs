using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace FendeVan.Core.Models.Messages
{
    public class Message
    {
        /// <summary>
        /// The description id defaults to the message id, and parameters stay null.
        /// </summary>
        public Message(string messageId, MessageSeverity messageSeverity)
        {
            this.MessageId = messageId;
            this.MessageSeverity = messageSeverity;
            this.MessageDescriptionId = messageId;
        }

        /// <summary>
        /// A message given by its text alone is an error.
        /// </summary>
        public Message(string messageId) : this(messageId, MessageSeverity.Error)
        {
        }

        /// <summary>
        /// Json.NET uses this constructor because the setters are private, so MessageParameters is
        /// not restored from JSON.
        /// </summary>
        [JsonConstructor]
        public Message(string messageId, MessageSeverity messageSeverity, string messageDescriptionId)
        {
            this.MessageId = messageId;
            this.MessageSeverity = messageSeverity;
            this.MessageDescriptionId = messageDescriptionId;
        }

        /// <summary>
        /// Copies the parameters into a new list; a null params array throws here.
        /// </summary>
        public Message(string messageId, MessageSeverity messageSeverity, string messageDescriptionId, params object[] messageParameters)
        {
            this.MessageId = messageId;
            this.MessageSeverity = messageSeverity;
            this.MessageDescriptionId = messageDescriptionId;
            this.MessageParameters = new List<object>();
            foreach (var o in messageParameters)
            {
                MessageParameters.Add(o);
            }
        }

        /// <summary>
        /// The unique Identifier for the Message
        /// </summary>
        public string MessageId { get; private set; }

        /// <summary>
        /// The severity level of the Message
        /// </summary>
        public MessageSeverity MessageSeverity { get; private set; }

        /// <summary>
        /// The Description Id for the translation file
        /// </summary>
        public string MessageDescriptionId { get; private set; }

        /// <summary>
        /// Optional parameters for the description (i.e. word1 will give a mustache like tokenizer to replace)
        /// </summary>
        public List<object> MessageParameters { get; private set; }

    }

    public static class MessagesExtension
    {
        /// <summary>
        /// A null list gives false rather than throwing.
        /// </summary>
        public static bool ContainsMessageSeverity(this IEnumerable<Message> list, MessageSeverity messageSeverity)
        {
            return list != null && list.Any(m => m.MessageSeverity == messageSeverity);
        }
    }
}
