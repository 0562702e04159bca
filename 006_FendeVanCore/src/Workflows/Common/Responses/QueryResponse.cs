/*
 * Common result shape for queries, holding a Messages list that the constructor always starts
 * empty rather than null.
 */
using FendeVan.Core.Models.Messages;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Common.Responses
{
    public class QueryResponse
    {
        #region Properties

        public List<Message> Messages { get; set; }

        #endregion

        #region Constructors

        public QueryResponse()
        {
            Messages = new List<Message>();
        }

        #endregion
    }
}
