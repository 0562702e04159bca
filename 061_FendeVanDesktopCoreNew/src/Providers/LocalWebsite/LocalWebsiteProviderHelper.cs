/*
 * Builds the target address from the local web server's base address and the current thread's UI
 * language. It posts the platform and product code as JSON through the HTTP client that the
 * synchronization helper makes for the token hash, then reads the family name out of the JSON
 * reply. A reply with an error status throws before its body is read.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Engines.Synchronization.Requests;
using FendeVan.Clients.Quanedor.Core.Engines.Synchronization.Response;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Helpers;
using FendeVan.Desktop.CoreNew.Providers.WebServer;

namespace FendeVan.Desktop.CoreNew.Providers.LocalWebsite
{
    /// <summary>
    /// Asks the local web site (the Local controller, under the current UI language) for the
    /// product family name, sending the desktop token the same way as the synchronization calls.
    /// </summary>
    public class LocalWebsiteProviderHelper : ILocalWebsiteProviderHelper
    {
        private readonly IWebServerProvider _webServerProvider;
        private readonly ISynchronizationProviderHelper _synchronizationProviderHelper;

        public LocalWebsiteProviderHelper(IWebServerProvider webServerProvider, ISynchronizationProviderHelper synchronizationProviderHelper)
        {
            _webServerProvider = webServerProvider;
            _synchronizationProviderHelper = synchronizationProviderHelper;
        }

        public async Task<String> ObtenirNomFamilleProduit(string tokenHash, string plateforme, string productCode)
        {
            // TwoLetterISOLanguageName gives the language part only, so a culture of fr-CA yields
            // "fr" and the path "fr/Local/ObtenirNomFamilleProduit".
            var langue = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            var adresse = UriBuilderExtension.GetAbsoluteUri(_webServerProvider.GetLocalBaseAddress, $"{langue}/Local/ObtenirNomFamilleProduit");

            var reponse = await _synchronizationProviderHelper.GetHttpClient(tokenHash)
                .PostAsJsonAsync(adresse, new ObtenirNomFamilleProduitRequest { Plateforme = plateforme, ProductCode = productCode });
            // Throws HttpRequestException on a non-success status, so an error page is never
            // deserialized as a family name.
            reponse.EnsureSuccessStatusCode();

            return (await reponse.Content.ReadAsAsync<ObtenirNomFamilleProduitResponse>()).NomFamille;
        }
    }
}
