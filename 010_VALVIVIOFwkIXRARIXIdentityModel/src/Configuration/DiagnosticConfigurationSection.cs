/*
 * Reads the diagnostic configuration section from the application configuration and exposes its
 * single ObservateurEvenement element. GetSection loads the section once and keeps it in a static
 * field. When nothing of this type is registered under ConfigSectionName, it falls back to an
 * empty section. The property getter likewise falls back to a fresh element, so callers always get
 * an element whose unset attributes return their declared defaults.
 */
using System.Configuration;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Configuration
{
    public sealed class DiagnosticConfigurationSection : ConfigurationSection
    {
        public const string ConfigSectionName = "VALVIVIO.Fwk.IXRARIX.Diagnostic";
        /// <summary>
        /// Filled by the first GetSection call and returned unchanged afterwards, so configuration
        /// edits made after that first read are not seen.
        /// </summary>
        private static DiagnosticConfigurationSection _section;

        public DiagnosticConfigurationSection()
        {
        }

        [ConfigurationProperty("ObservateurEvenement", IsRequired = false)]
        public GestionExceptionConfigurationElement ObservateurEvenement
        {
            get
            {
                var instance = RuntimeHelpers.GetObjectValue(this["ObservateurEvenement"]);
                GestionExceptionConfigurationElement result;
                if ((instance is GestionExceptionConfigurationElement))
                {
                    result = ((GestionExceptionConfigurationElement)instance);
                }
                else
                {
                    result = new GestionExceptionConfigurationElement();
                }
                return result;
            }
            set
            {
                this["ObservateurEvenement"] = value;
            }
        }

        internal static DiagnosticConfigurationSection GetSection()
        {
            if (_section == null)
            {
                var instance = RuntimeHelpers.GetObjectValue(ConfigurationManager.GetSection(ConfigSectionName));
                if ((instance is DiagnosticConfigurationSection))
                {
                    _section = ((DiagnosticConfigurationSection)instance);
                }
                else
                {
                    _section = new DiagnosticConfigurationSection();
                }
            }
            return _section;
        }
    }
}
