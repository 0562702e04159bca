using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Tells whether a request sent through the mediator failed: its handler threw, or its
    /// response carries an error message.
    /// </summary>
    public static class ResponseExtensions
    {
        /// <summary>
        /// True when the command's handler threw or its response holds a message of severity Error.
        /// </summary>
        public static bool HasError<TResponseData>(this Response<TResponseData> response)
        {
            return response.HasException() || (response.Data as CommandResponse)?.Messages.ContainsMessageSeverity(MessageSeverity.Error) == true;
        }

        /// <summary>
        /// True when the query's handler threw or its response holds a message of severity Error.
        /// </summary>
        public static bool HasQueryError<TResponseData>(this Response<TResponseData> response)
        {
            return response.HasException() || (response.Data as QueryResponse)?.Messages.ContainsMessageSeverity(MessageSeverity.Error) == true;
        }
    }
}
