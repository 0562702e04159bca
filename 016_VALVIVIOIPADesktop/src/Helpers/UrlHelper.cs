/*
 * Decides whether a URL points outside the application. VerifierSiUrlExterne returns false as soon
 * as the URL matches one of the built-in markers or an entry of
 * DesktopConstant.LocalWebServerRequests, and true otherwise. CorrespondBalise does the matching:
 * by prefix for markers containing a scheme separator, and by URI parts for the rest.
 */
using System.Collections.Generic;
using System;
using VALVIVIO.IPA.Desktop.Constants;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public class UrlHelper : IUrlHelper
    {
        private string[] ListeBaliseUrlInterne =
        {
            "auth-dev.internal-dev.example", "session.internal-dev.example", "auth.company.example", "session.company.example",
            "localhost", "claimsdesktop",
            "chrome-devtools://devtools/devtools.html",
            "chrome-devtools://devtools/inspector.html"
        };

        public bool VerifierSiUrlExterne(string url)
        {
            List<string> uriVerification = new List<string>();
            uriVerification.AddRange(this.ListeBaliseUrlInterne);
            uriVerification.AddRange(DesktopConstant.LocalWebServerRequests);

            foreach (string uri in uriVerification)
            {
                if (CorrespondBalise(url, uri))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool CorrespondBalise(string url, string balise)
        {
            if (balise.Contains("://"))
            {
                if (!url.StartsWith(balise, StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
                // The prefix must end on a boundary: a devtools.html marker matches the bare URL
                // or one followed by ?, #, / or :, but not devtools.htmlx.
                return url.Length == balise.Length || balise.EndsWith("/") || "/?#:".IndexOf(url[balise.Length]) != -1;
            }
            Uri parsed;
            // A URL that does not parse as absolute, such as a relative path, matches no plain
            // marker and so counts as external.
            if (!Uri.TryCreate(url, UriKind.Absolute, out parsed))
            {
                return false;
            }
            return string.Equals(parsed.Host, balise, StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(parsed.Authority, balise, StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(parsed.Scheme, balise, StringComparison.InvariantCultureIgnoreCase)
                || Array.Exists(parsed.AbsolutePath.Split('/'), segment => string.Equals(segment, balise, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
