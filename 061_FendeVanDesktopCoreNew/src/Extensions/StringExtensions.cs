/*
 * Expands the %AppData% and %Temp% placeholders in a configuration string into the user's roaming
 * application-data folder and the temp path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace FendeVan.Desktop.CoreNew.Extensions
{
    public static class StringExtensions
    {
        public static string ReplaceConfigurationVars(this String s)
        {

            Dictionary<String, String> variables = new Dictionary<string, string>
            {
                
                {
                    "%AppData%",
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                },
                {
                    "%Temp%",
                    Path.GetTempPath()
                }
            };

            // Replace is ordinal and case-sensitive, so "%appdata%" or "%TEMP%" stays as written.
            return variables.Aggregate(s, (current, v) => current.Replace(v.Key, v.Value));

        }
    }
}
