using System;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Primitives;
using VALVIVIO.APA.Generic.Exceptions;

namespace VALVIVIO.APA.Generic.Filters
{
    /// <summary>
    /// Checks that a method's parameter is not null, empty or missing. 
    /// Throws an <see cref="HttpStatusCode.BadRequest"/> exception if the value is null,
    /// empty or missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class ParameterFilterRequiredAttribute : ActionFilterAttribute
    {
        #region Properties

        public string ValueName
        {
            get;
            private set;
        }
        #endregion /Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFilterRequiredAttribute"/> class.
        /// </summary>
        /// <param name="valueName">The value name such as the RouteData or Query String key to match.</param>
        public ParameterFilterRequiredAttribute(string valueName)
        {
            ValueName = valueName;
        }
        #endregion /Constructors

        #region Methods

        /// <summary>
        /// Route data is checked first; the query string is only used when the route has no such
        /// key.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Is it a RouteData parameter?
            object value;

            if (context.RouteData.Values.TryGetValue(ValueName, out value))
            {
                // Is the RouteData parameter null or just whitespace?
                if (string.IsNullOrWhiteSpace(value.ToString()))
                {
                    throw new HttpResponseException(HttpStatusCode.BadRequest, "Bad request, the route data '" + ValueName + "' is missing or empty.");
                }
            }
            else
            {
                // Is it a Query String parameter?
                StringValues stringValues;

                if (context.HttpContext.Request.Query.TryGetValue(ValueName, out stringValues))
                {
                    // Is the Query String parameter null or just whitespace?
                    if (string.IsNullOrWhiteSpace(stringValues.ToString()))
                    {
                        throw new HttpResponseException(HttpStatusCode.BadRequest, "Bad request, the query string parameter '" + ValueName + "' is missing or empty.");
                    }
                }
                else if (!context.RouteData.Values.ContainsKey(ValueName) && !context.HttpContext.Request.Query.ContainsKey(ValueName))
                {
                    throw new HttpResponseException(HttpStatusCode.BadRequest, "Bad request, there is no route data parameter '" + ValueName + "' or query string parameter '" + ValueName + "' defined.");
                }
            }
        }
        #endregion /Methods
    }
}
