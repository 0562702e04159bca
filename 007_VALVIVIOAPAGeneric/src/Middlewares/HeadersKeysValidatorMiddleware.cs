/*
 * Rejects requests whose headers fail a configured check before the rest of the pipeline runs.
 * Each key in the dictionary must be present as a header, and its value must match that key's
 * regular expression. The first failure writes a 406 JSON Error body and returns, so later keys
 * and the next delegate are skipped. The next delegate runs only when every key passes.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VALVIVIO.APA.Generic.Models;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace VALVIVIO.APA.Generic.Middlewares
{

    public class HeadersKeysValidatorMiddleware
    {
        private readonly RequestDelegate next;
        /// <summary>
        /// Maps each header name to its pattern. An empty dictionary lets every request through.
        /// </summary>
        private Dictionary<string, Regex> optionsHKVM;

        public HeadersKeysValidatorMiddleware(RequestDelegate next, Dictionary<string, Regex> optionsHKVM)
        {
            this.next = next;
            this.optionsHKVM = optionsHKVM;
        }

        public async Task Invoke(HttpContext context)
        {
            foreach (string key in optionsHKVM.Keys)
            {
                if (!context.Request.Headers.Keys.Contains(key))
                {
                    var code = HttpStatusCode.NotAcceptable;
                    await WriteAsyncResponse(context, (int)code, "Not acceptable, '" + key + "' header key is missing");
                    return;
                }
                else if (!optionsHKVM[key].IsMatch(context.Request.Headers[key].ToString()))
                {
                    var code = HttpStatusCode.NotAcceptable;

                    await WriteAsyncResponse(context, (int)code, "Not acceptable, '" + context.Request.Headers[key].ToString() + "' is not a valid value for '" + key + "' header key");
                    return;
                }
            }


            await next(context);
        }

        #region Methods
        private async Task WriteAsyncResponse(HttpContext context, int code, string msg)
        {
            var response = JsonConvert.SerializeObject(new Error { Code = code, Message = msg });

            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.StatusCode = code;

            await context.Response.WriteAsync(response);
        }
        #endregion /Methods
    }
}
