namespace FendeVan.Clients.Quanedor.Web.Helper
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.ComponentModel;

    /// <summary>
    /// Permets d'accéder à des valeurs dans le fichier web.config, en utilisant la syntaxe suivante
    /// 
    ///   <code>
    ///   MChamp = AppSettings.Get<string>("MaClePermettantdeRecupererLevaleurDansWebconfig");
    ///   </code>
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// Reads an appSettings value and converts it to T using the invariant culture, so "1.5"
        /// parses the same way under any culture.
        /// </summary>
        public static T Get<T>(string key)
        {
            string value = ConfigurationManager.AppSettings[key];

            // A missing, empty or whitespace-only value is treated as an absent key.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new KeyNotFoundException();
            }

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));

            return (T)converter.ConvertFromInvariantString(value);
        }
    }
}
