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
                if (url.IndexOf(uri, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
