/*
 * Declares one asynchronous lookup that returns a string from a token hash, a platform and a
 * product code.
 */
using System;
using System.Threading.Tasks;

namespace FendeVan.Desktop.CoreNew.Providers.LocalWebsite
{
    public interface ILocalWebsiteProviderHelper
    {
        Task<String> ObtenirNomFamilleProduit(string tokenHash, string plateforme, string productCode);
    }
}
