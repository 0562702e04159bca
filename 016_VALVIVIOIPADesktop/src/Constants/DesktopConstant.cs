using System.Collections.Generic;

namespace VALVIVIO.IPA.Desktop.Constants
{
    public static class DesktopConstant
    {
        public static List<string> LocalWebServerRequests = new List<string>
        {
            "togglesignout", "togglesignin", "toggleupdate", "togglesync", "togglelang"
        };
    }
}
