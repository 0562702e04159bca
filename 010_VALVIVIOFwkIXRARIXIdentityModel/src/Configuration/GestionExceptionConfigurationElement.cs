/*
 * Describes the event-log settings element: event source, log name and event id, each optional,
 * with a declared default that the configuration system returns when the attribute is absent.
 */
using System.Configuration;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Configuration
{
    public class GestionExceptionConfigurationElement : ConfigurationElement
    {
        public GestionExceptionConfigurationElement()
        {
        }

        [ConfigurationProperty("SourceEvenement", IsRequired = false, DefaultValue = "VALVIVIO.Fwk.IXRARIX")]
        public string SourceEvenement
        {
            get
            {
                // The as cast yields null instead of throwing if the stored value is not a string.
                return this["SourceEvenement"] as string;
            }
            set
            {
                this["SourceEvenement"] = value;
            }
        }

        [ConfigurationProperty("JournalEvenement", IsRequired = false, DefaultValue = "AppsMvmt")]
        public string JournalEvenement
        {
            get
            {
                return this["JournalEvenement"] as string;
            }
            set
            {
                this["JournalEvenement"] = value;
            }
        }

        [ConfigurationProperty("EventID", IsRequired = false, DefaultValue = 135)]
        public int EventID
        {
            get
            {
                var instance = RuntimeHelpers.GetObjectValue(this["EventID"]);
                // Returns 0 rather than throwing when the stored value is not a boxed int; a
                // missing attribute yields the declared default instead, which is an int.
                if (!(instance is int))
                {
                    return 0;
                }
                return Conversions.ToInteger(instance);
            }
            set
            {
                this["EventID"] = value;
            }
        }
    }
}
