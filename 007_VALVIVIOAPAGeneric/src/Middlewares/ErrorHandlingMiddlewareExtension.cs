/*
 * Registers ErrorHandlingMiddleware, passing the logger factory as a constructor argument, and
 * returns the builder for chaining. It only catches failures from middleware added after it.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Logging;

namespace VALVIVIO.APA.Generic.Middlewares
{
    public static class ErrorHandlingMiddlewareExtension
    {
        #region Methods

        public static IApplicationBuilder ApplyErrorHandlingMiddleware(this IApplicationBuilder app, ILoggerFactory loggerFactory)
        {
            app.UseMiddleware<ErrorHandlingMiddleware>(loggerFactory);

            return app;
        }
        #endregion /Methods
    }
}
