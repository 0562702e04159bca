/*
 * Declares the service-layer configuration lookups; each method matches a
 * BusinessComponent.IConfigurationProduit method with the same name and arguments but returns its
 * value wrapped in ReponseService.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace VALVIVIO.IPA.Service.Produit.Interface.Service
{
    /// <summary>
    /// Cette interface représente le gestionnaire des configurations.
    /// </summary>
    public interface IConfigurationProduit
    {
        ReponseService<IPAPolicyProductConfiguration> ObtenirConfigurationPolice(string codePlateforme, PolicyProductType typeProduit);
        ReponseService<IPAPolicyProductConfiguration> ObtenirConfigurationPlateforme(string codePlateforme);

        /// <summary>
        /// Overload keyed by protection code alone; the next one selects by platform and
        /// PolicyProductType.
        /// </summary>
        ReponseService<CoverageConfiguration> ObtenirConfigurationProtection(string codeProtection);

        ReponseService<CoverageConfiguration> ObtenirConfigurationProtection(string codePlateforme, PolicyProductType typeProduit);

        ReponseService<InsuredConfiguration> ObtenirConfigurationClient(string codePlateforme);

        ReponseService<TransactionConfiguration> ObtenirConfigurationTransaction(string codePlateforme, PolicyProductType typeProduit);

        /// <summary>
        /// Takes no platform argument, as does ObtenirPlateformeParDefaut below.
        /// </summary>
        ReponseService<IEnumerable<string>> ObtenirListePlateformes();

        ReponseService<string> ObtenirPlateformeParDefaut();

        ReponseService<IPALimitConfiguration> ObtenirLimites(string codePlateforme);

        /// <summary>
        /// The wrapped value is a PolicyProductType enum, while ObtenirFamilles returns family
        /// names as strings.
        /// </summary>
        ReponseService<PolicyProductType> ObtenirFamilleParDefaut(string codePlateforme);

        ReponseService<IEnumerable<string>> ObtenirFamilles(string codePlateforme);


    } // Interface: fin
} // Namespace: end
