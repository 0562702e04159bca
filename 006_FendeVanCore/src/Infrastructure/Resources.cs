/*
 * Returns localized strings by key from the embedded resources of this assembly, in the culture
 * set on Culture.
 */
using System.Globalization;
using System.Resources;

namespace FendeVan.Core.Infrastructure
{
    /// <summary>
    /// Validation messages of the core models (Resources.resx beside this file).
    /// </summary>
    public class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    // The manager is created on first access and reused after that; the base name
                    // must match the embedded resource's full name.
                    _resourceManager = new ResourceManager("FendeVan.Core.Infrastructure.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        /// <summary>
        /// While Culture is null, GetString uses the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the resource set has no such key.
        /// </summary>
        public static string LevelTermPeriod => ResourceManager.GetString("LevelTermPeriod", Culture);

        public static string InitialGuaranteedPremiumPeriod => ResourceManager.GetString("InitialGuaranteedPremiumPeriod", Culture);

        public static string StringLengthFieldFormatErrorMessage => ResourceManager.GetString("StringLengthFieldFormatErrorMessage", Culture);
    }
}
