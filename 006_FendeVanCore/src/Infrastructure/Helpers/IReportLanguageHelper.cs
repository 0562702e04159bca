using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// The culture a report is written in, from its language.
    /// </summary>
    public interface IReportLanguageHelper
    {
        string GetCultureStringFromLanguage(Language language);
    }
}
