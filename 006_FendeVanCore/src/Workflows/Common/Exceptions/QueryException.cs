/*
 * Exception for query workflows, built the same way as the command exception: it can hold a list
 * of Message objects next to the text and inner exception. QueryMessages is filled only by the
 * list-taking constructors and is null after the others.
 */
using FendeVan.Core.Models.Messages;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Common.Exceptions
{
    public class QueryException : Exception
    {
        public List<Message> QueryMessages { get; private set; }

        public QueryException()
        {
        }

        public QueryException(string message)
            : base(message)
        {
        }

        public QueryException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public QueryException(List<Message> queryMessages)
        {
            QueryMessages = queryMessages;
        }

        public QueryException(string message, List<Message> queryMessages)
            : base(message)
        {
            QueryMessages = queryMessages;
        }

        public QueryException(string message, Exception inner, List<Message> queryMessages)
            : base(message, inner)
        {
            QueryMessages = queryMessages;
        }
    }
}
