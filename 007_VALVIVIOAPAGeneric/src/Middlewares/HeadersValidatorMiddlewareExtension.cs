/*
 * Adds HeadersKeysValidatorMiddleware with the given header-name-to-pattern map, passed through
 * UseMiddleware as its constructor argument, and returns the builder so calls can be chained.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;

namespace VALVIVIO.APA.Generic.Middlewares
{
    public static class HeadersValidatorMiddlewareExtension
    {

        #region Methods

        public static IApplicationBuilder ApplyHeadersKeysValidatorMiddleware(this IApplicationBuilder app, Dictionary<string, Regex> optionsHKVM)
        {
            app.UseMiddleware<HeadersKeysValidatorMiddleware>(optionsHKVM);

            return app;
        }
        #endregion /Methods
    }
}
