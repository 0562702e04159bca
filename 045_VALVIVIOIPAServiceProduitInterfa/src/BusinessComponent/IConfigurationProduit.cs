/*
 * Declares product configuration lookups keyed by a platform code, sometimes narrowed by a
 * PolicyProductType family, and returns the configuration objects bare; the Service namespace
 * declares a wrapped counterpart with the same method names and arguments.
 */
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

using FendeVan.Clients.Quanedor.Core.Types.Enums;

using FendeVan.Core.Models.ACORD2.Extensions;

using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent
{
    /// <summary>
    /// Cette interface représente le gestionnaire des configurations.
    /// </summary>
    public interface IConfigurationProduit
    {

        IPAPolicyProductConfiguration ObtenirConfigurationPolice(string codePlateforme, PolicyProductType typeProduit);
        IPAPolicyProductConfiguration ObtenirConfigurationPlateforme(string codePlateforme);

        /// <summary>
        /// Two overloads share this name: this one is keyed by a protection code alone, the next by
        /// platform plus family.
        /// </summary>
        CoverageConfiguration ObtenirConfigurationProtection(string codeProtection);
        
        CoverageConfiguration ObtenirConfigurationProtection(string codePlateforme, PolicyProductType typeProduit);
        
        InsuredConfiguration ObtenirConfigurationClient(string codePlateforme);

        TransactionConfiguration ObtenirConfigurationTransaction(string codePlateforme, PolicyProductType typeProduit);
        
        IEnumerable<string> ObtenirListePlateformes();

        string ObtenirPlateformeParDefaut();

        IPALimitConfiguration ObtenirLimites(string codePlateforme);

        /// <summary>
        /// Returns the family as an enum, while ObtenirFamilles below returns families as strings.
        /// </summary>
        PolicyProductType ObtenirFamilleParDefaut(string codePlateforme);

        IEnumerable<string> ObtenirFamilles(string codePlateforme);


    } // Interface: fin
} // Namespace: end
