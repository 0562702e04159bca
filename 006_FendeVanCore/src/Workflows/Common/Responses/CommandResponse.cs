/*
 * Common result shape for commands: a Messages list that every constructor starts as an empty
 * list, so callers can add to it without a null check unless it is replaced through the public
 * setter.
 */
using FendeVan.Core.Models.Messages;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Common.Responses
{
    public class CommandResponse
    {
        #region Properties

        public List<Message> Messages { get; set; }

        #endregion

        #region Constructors

        public CommandResponse()
        {
            Messages = new List<Message>();
        }

        /// <summary>
        /// A response that starts with the given message.
        /// </summary>
        public CommandResponse(Message message) : this()
        {
            Messages.Add(message);
        }

        #endregion
    }
}
