using System;
using System.Text.RegularExpressions;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Primitives;
using VALVIVIO.APA.Generic.Exceptions;

namespace VALVIVIO.APA.Generic.Filters
{
    /// <summary>
    /// Checks that a method's parameter has a value that matches a regular expression. 
    /// Throws an <see cref="HttpStatusCode.NotAcceptable"/> exception if the value does not
    /// match.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class ParameterFilterRegExpAttribute : ActionFilterAttribute
    {
        #region Properties

        public string ValueName
        {
            get;
            private set;
        }

        public Regex RegExp
        {
            get;
            private set;
        }

        public bool Required
        {
            get;
            private set;
        }
        #endregion /Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFilterRegExpAttribute"/> class.
        /// </summary>
        /// <param name="valueName">The value name such as the RouteData or Query String key to match.</param>
        /// <param name="regExp">The regular expression string to test values with.</param>
        /// <param name="required">
        /// When <c>true</c>, indicates that empty values are tested as well and that if the value is missing,
        /// then a HTTP exception is thrown with the status code of <see cref="HttpStatusCode.BadRequest" />.
        /// </param>
        public ParameterFilterRegExpAttribute(string valueName, string regExp, bool required = true)
        {
            ValueName = valueName;
            // The pattern is compiled once per attribute instance; an invalid pattern throws when
            // the attribute is built.
            RegExp = new Regex(regExp);
            Required = required;
        }
        #endregion /Constructors

        #region Methods

        /// <summary>
        /// Route data wins over the query string; the query string is consulted only when the route
        /// has no value under this name.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            object value;

            if (context.RouteData.Values.TryGetValue(ValueName, out value))
            {
                // When not required, blank values skip the pattern; when required, blank values
                // must still match it, so a pattern that rejects empty input rejects blank values.
                if ((Required || (!Required && !string.IsNullOrWhiteSpace(value.ToString()))) && !RegExp.IsMatch(value.ToString()))
                {
                    throw new HttpResponseException(
                        HttpStatusCode.NotAcceptable,
                        string.Format("Not acceptable, '{0}' is not a valid value for the route data parameter '{1}'.", value, ValueName));
                }
            }
            else
            {
                StringValues stringValues;

                if (context.HttpContext.Request.Query.TryGetValue(ValueName, out stringValues))
                {
                    // Repeated query keys are joined with commas before matching, for example
                    // "a,b" for ?id=a&id=b.
                    if ((Required || (!Required && !string.IsNullOrWhiteSpace(stringValues.ToString()))) && !RegExp.IsMatch(stringValues.ToString()))
                    {
                        throw new HttpResponseException(HttpStatusCode.NotAcceptable, "Not acceptable, '" + stringValues.ToString() + "' is not a valid value for the query string parameter '" + ValueName + "'.");
                    }
                }
                else if (Required && !context.RouteData.Values.ContainsKey(ValueName) && !context.HttpContext.Request.Query.ContainsKey(ValueName))
                {
                    throw new HttpResponseException(HttpStatusCode.BadRequest, "Bad request, there is no route data parameter '" + ValueName + "' or query string parameter '" + ValueName + "' defined.");
                }
            }
        }
        #endregion /Methods
    }
}
