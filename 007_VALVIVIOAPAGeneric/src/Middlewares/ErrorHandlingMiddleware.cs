/*
 * Catches failures from the rest of the pipeline and turns them into JSON error bodies with a
 * matching status code. Invoke installs a status-code-pages feature and awaits the next delegate.
 * It then converts an unstarted 4xx or 5xx response into an HttpResponseException, unless
 * downstream code disabled that feature. An HttpResponseException thrown downstream keeps its own
 * code, and any other exception becomes a 500. HandleExceptionAsync logs the case, as an error for
 * 5xx and a warning otherwise, and writes an Error object as the body.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using VALVIVIO.APA.Generic.Exceptions;
using VALVIVIO.APA.Generic.Models;

namespace VALVIVIO.APA.Generic.Middlewares
{
    public class ErrorHandlingMiddleware
    {
        private readonly RequestDelegate next;
        private readonly StatusCodePagesOptions options;
        private readonly ILogger logger;

        public ErrorHandlingMiddleware(RequestDelegate next, IOptions<StatusCodePagesOptions> options, ILoggerFactory loggerFactory)
        {
            logger = loggerFactory.CreateLogger<ErrorHandlingMiddleware>();
            this.next = next;
            this.options = options.Value;

            // The options come from dependency injection, so a missing HandleAsync delegate fails
            // when the pipeline creates the middleware, not on a request.
            if (this.options.HandleAsync == null)
            {
                throw new ArgumentException("Missing options.HandleAsync implementation.");
            }
        }

        public async Task Invoke(HttpContext context)
        {
            try
            {
                // A new feature per request lets downstream code get IStatusCodePagesFeature and
                // set Enabled to false to keep its own error body. The check after next reads this
                // same instance.
                var statusCodeFeature = new StatusCodePagesFeature();
                context.Features.Set<IStatusCodePagesFeature>(statusCodeFeature);

                await next(context);

                // Do nothing if a response body has already been provided.
                if (!statusCodeFeature.Enabled)
                {
                    return;
                }

                if (!context.Response.HasStarted && context.Response.StatusCode >= 400 && context.Response.StatusCode < 600)
                {
                    var httpStatusCode = (System.Net.HttpStatusCode)context.Response.StatusCode;

                    // The enum name becomes the message. For example, a bare 404 is rewritten as a
                    // JSON body with Code 404 and Message "NotFound".
                    var httpResponseException = new HttpResponseException(httpStatusCode, httpStatusCode.ToString());

                    await HandleExceptionAsync(context, httpResponseException, logger);
                }
                else if (
                    !context.Response.HasStarted &&
                    context.Response.StatusCode >= 400 &&
                    context.Response.StatusCode < 600 &&
                    !context.Response.ContentLength.HasValue &&
                    string.IsNullOrEmpty(context.Response.ContentType))
                {
                    var statusCodeContext = new StatusCodeContext(context, options, next);

                    await options.HandleAsync(statusCodeContext);
                }
            }
            catch (HttpResponseException exception)
            {
                await HandleExceptionAsync(context, exception, logger);
            }
            catch (Exception exception)
            {
                // The original exception's message stays out of the response body. It is kept as
                // the inner exception so it can still be logged.
                var httpResponseException = new HttpResponseException(System.Net.HttpStatusCode.InternalServerError, "Internal server error", exception);

                await HandleExceptionAsync(context, httpResponseException, logger);
            }
        }

        #region Methods
        private static Task HandleExceptionAsync(HttpContext context, HttpResponseException exception, ILogger logger)
        {
            var code = (int)exception.HttpStatusCode;

            var response = "";

            // Produces a line such as "HTTP/1.1 GET /items responded 404 message NotFound".
            var message = string.Format("{0} {1} {2} responded {3} message {4}", new object[]{
                context.Request.Protocol,
                context.Request.Method,
                context.Request.Path,
                code,
                exception.Message,
            });

            if (code >= 500)
            {
                // A wrapper created in Invoke is never thrown, so its StackTrace is null and the
                // inner exception's full text is logged instead; either may be null.
                var detail = exception.StackTrace ?? exception.InnerException?.ToString();

                logger.LogError(
                    new EventId(code),
                    "{0}{1}{2}",
                    message,
                    Environment.NewLine,
                    detail);
            }
            else
            {
                logger.LogWarning(message);
            }

            response = JsonConvert.SerializeObject(new Error { Code = code, Message = exception.Message, Extensions = exception.Extensions });

            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.StatusCode = code;

            return context.Response.WriteAsync(response);
        }
        #endregion /Methods
    }
}
