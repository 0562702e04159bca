/*
 * An exception that carries an HTTP status code and optional extra data. The filters and Utility
 * throw it, and ErrorHandlingMiddleware turns it into a JSON error response. Every constructor
 * sets the status code. Only the overloads that take a dictionary set Extensions, which otherwise
 * stays null.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace VALVIVIO.APA.Generic.Exceptions
{
    public class HttpResponseException : InvalidOperationException
    {
        #region Properties
        public HttpStatusCode HttpStatusCode
        {
            get;
            set;
        }

        /// <summary>
        /// Copied as-is into the Extensions field of the serialized error body, so without a
        /// dictionary overload the JSON carries a null there.
        /// </summary>
        public Dictionary<string, object> Extensions
        {
            get;
            set;
        }
        #endregion /Properties

        #region Constructors

        public HttpResponseException(HttpStatusCode httpStatusCode) : base()
        {
            HttpStatusCode = httpStatusCode;
        }

        public HttpResponseException(HttpStatusCode httpStatusCode, Dictionary<string, object> extensions) : base()
        {
            HttpStatusCode = httpStatusCode;
            Extensions = extensions;
        }

        public HttpResponseException(HttpStatusCode httpStatusCode, string message) : base(message)
        {
            HttpStatusCode = httpStatusCode;
        }

        public HttpResponseException(HttpStatusCode httpStatusCode, string message, Dictionary<string, object> extensions) : base(message)
        {
            HttpStatusCode = httpStatusCode;
            Extensions = extensions;
        }

        /// <summary>
        /// ErrorHandlingMiddleware uses this overload to wrap unhandled exceptions. Because that
        /// wrapper is never thrown, its StackTrace is null, and the inner exception's text is what
        /// gets logged.
        /// </summary>
        public HttpResponseException(HttpStatusCode httpStatusCode, string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = httpStatusCode;
        }

        public HttpResponseException(HttpStatusCode httpStatusCode, string message, Exception innerException, Dictionary<string, object> extensions) : base(message, innerException)
        {
            HttpStatusCode = httpStatusCode;
            Extensions = extensions;
        }
        #endregion /Constructors
    }
}
