/*
 * Translates resource keys into display text. It uses the culture stored by DefinirCultureCourante
 * when one is set, and otherwise the resource tool's own lookup. The culture is per-instance state
 * that stays until replaced, so it must be set before Translate for it to apply. A missing entry
 * yields an empty string and a logged warning naming the key.
 */
using System.Globalization;

using Common.Logging;

using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;

using FendeVan.Core.Tools.Interfaces;

namespace VALVIVIO.IPA.Service.Propo.BusinessComponent
{
    internal class DSignTranslator : IDSignTranslator
    {
        private readonly IResourceTool _resourceTool;
        private readonly ILog _log;
        /// <summary>
        /// Stays null until DefinirCultureCourante is called; passing null again makes Translate
        /// use the lookup without a culture.
        /// </summary>
        private CultureInfo _currentCulture = null;

        public DSignTranslator(IResourceTool resourceTool)
        {
            _resourceTool = resourceTool;
            _log = LogManager.GetLogger(typeof(DSignTranslator));
        }

        public string Translate(string key)
        {
            string translated = null;

            // Il carrefour et l'interface web est responsable de définir la culture selon la culture souhaité...
            if (_currentCulture != null)                                                           
            {
                translated = _resourceTool.GetStringByCulture(key, _currentCulture, null);
            }
            else
            {
                translated = _resourceTool.GetString(key, null);
            }

            // Null and empty lookups are both treated as missing. Callers therefore always get a
            // string, never null, and the warning carries the key so the absent resource entry can
            // be found.
            if (string.IsNullOrEmpty(translated))
            {
                translated = "";
                _log.Warn("UT - IPA 4.7 - Obtenir correspondance DSignP :\n " + key + ", référence absente.");
            }
            return translated;
        }
        public void DefinirCultureCourante(CultureInfo currentCulture)
        {
            _currentCulture = currentCulture;
        }
    }
}
