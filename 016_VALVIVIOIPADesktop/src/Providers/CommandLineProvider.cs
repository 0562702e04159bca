/*
 * Picks a culture name once, in the constructor, from the startup arguments; NomCulture stays null
 * when no argument starts with /L=, compared case-insensitively.
 */
using System;
using System.Configuration;
using System.Windows;

namespace VALVIVIO.IPA.Desktop.Providers
{
    public class CommandLineProvider : ICommandLineProvider
    {
        public string NomCulture { get; set; }

        public CommandLineProvider(StartupEventArgs e)
        {
            foreach (var arg in e.Args)
            {
                // parsing
                if (arg.ToUpperInvariant().StartsWith("/L="))
                {                    
                    // set default culture
                    if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["defaultCulture"]))
                    {
                        // Each /L= argument first resets the culture to the configured default, so
                        // a value that matches neither case still ends up with that default.
                        NomCulture = ConfigurationManager.AppSettings["defaultCulture"];
                    }                    

                    // check the setArg
                    switch (arg.Split('=')[1])
                    {
                        // Only an exact "1" or "2" after the first '=' overrides the default; e.g.
                        // "/l=2" gives en-CA, while "/L=3" or "/L=" keeps the configured value.
                        case "1":
                            NomCulture = "fr-CA";
                            break;
                        case "2":
                            NomCulture = "en-CA";
                            break;
                    }

                }
            }
        }
    }
}
