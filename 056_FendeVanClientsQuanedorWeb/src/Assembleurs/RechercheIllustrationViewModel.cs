/*
 * Turns illustration and portfolio search results into search-row view models, adding a
 * policyholder display name, a formatted representative name and a product-category label. The
 * label comes from asking the injected product-protection service for the family of the first
 * protection's product code, then looking up a resource key built from the policy product code and
 * that family number. Both assembler methods return an empty sequence for null input. They build
 * the rows at once, so every service lookup runs during the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;

using FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class RechercheIllustrationViewModel : IRechercheIllustrationViewModel
    {
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly ILog _log = LogManager.GetLogger(typeof(RechercheIllustrationViewModel));

        public RechercheIllustrationViewModel(IProduitProtection serviceProduitProtection)
        {
            _serviceProduitProtection = serviceProduitProtection;
        }

        public IEnumerable<Models.RechercheIllustrationViewModel> AssemblerRechercheIllustration(IEnumerable<RechercherIllustrationsInfo> rechercheInfos, int idAgentCourant)
        {
            // AppartientAgentCourant compares each row's AgentId with the caller's agent id, so
            // rows for other agents are still returned, just marked false.
            return rechercheInfos?.Select(u => new Models.RechercheIllustrationViewModel
            {
                IdIllustration = u.PolicyId,
                IdPortfolio = u.PortfolioId,
                NomIllustration = u.Description,
                NomPreneur = ObtenirNomPreneur(u.RaisonSocialeNom, u.PremierPreneurInitiale, u.PremierPreneurFirstName, u.PremierPreneurLastName),
                Date = u.ModifiedDate,
                EstCotationSpeciale = u.EstCotationSpeciale,
                CategorieProduit = DeterminerCategorieProduit(u),
                NomRepresentant = FormatterNom(u.RepresentantFirstName, u.RepresentantLastName),
                StatutIllustration = u.StatutIllustration,
                AppartientAgentCourant = u.AgentId == idAgentCourant,
                NomFichierZip = u.NomFichierZip
            })
            .ToArray() ?? Enumerable.Empty<Models.RechercheIllustrationViewModel>();
        }

        /// <summary>
        /// Returns an empty string when the first protection code is missing or equals
        /// CoverageProductCode.Solde, or when the service call or lookup throws; in that case the
        /// exception is logged as two warnings and not rethrown.
        /// </summary>
        private string DeterminerCategorieProduit(RechercherIllustrationsInfo info)
        {
            if (info.ProductCodePremiereProtection != null && info.ProductCodePremiereProtection != CoverageProductCode.Solde)
            {
                try
                {
                    var famille = _serviceProduitProtection.ObtenirFamille(info.ProductCodePremiereProtection.Value, true).Donnees;
                    // For example, PolicyProductCode P and family value 2 give the key
                    // famille.P.2.rech; ResourceManager returns null when that key is absent.
                    return Labels.ResourceManager.GetString($"famille.{info.PolicyProductCode}.{(int)famille}.rech");
                }
                catch (Exception e)
                {
                    _log.Warn($"Erreur DeterminerCategorieProduit PolicyId={info.PolicyId}  PolicyProductCode={info.PolicyProductCode}  ProductCodePremiereProtection={info.ProductCodePremiereProtection.Value}");
                    _log.Warn(e.ToString());
                }
            }

            return string.Empty;
        }


        private static string ObtenirNomPreneur(string raisonSociale, string premierPreneurInitiale, string premierPreneurFirstName, string premierPreneurLastName)
        {
            if (!string.IsNullOrWhiteSpace(raisonSociale))
                return raisonSociale;

            if (string.IsNullOrEmpty(premierPreneurInitiale))
                return $"{premierPreneurLastName ?? string.Empty}, {premierPreneurFirstName ?? string.Empty}".Trim();
            return $"{premierPreneurLastName ?? string.Empty}, {premierPreneurInitiale ?? string.Empty}. {premierPreneurFirstName ?? string.Empty}".Trim();
        }

        public IEnumerable<Models.RechercheIllustrationViewModel> AssemblerRechercheIllustrationSA(IEnumerable<IObtenirPortfolioReponse> rechercheInfos)
        {
            return rechercheInfos?.Select(u => new Models.RechercheIllustrationViewModel
            {
                IdIllustration = u.PortfolioId,
                NomIllustration = u.Description,
                NomPreneur = ObtenirNomPreneur(u.RaisonSocialeNom, u.PremierPreneurInitiale, u.PremierPreneurFirstName, u.PremierPreneurLastName),
                Date = u.ModifiedDate,
                EstCotationSpeciale = u.EstCotationSpeciale,
                CategorieProduit = u.ProductCodePremiereProtection == null ? string.Empty : Labels.ResourceManager.GetString($"famille.{u.PolicyProductCode}.{(int)_serviceProduitProtection.ObtenirFamille(u.ProductCodePremiereProtection.Value, u.EstCotationSpeciale).Donnees}.rech"),
                NomRepresentant = FormatterNom(u.RepresentantFirstName, u.RepresentantLastName),
                StatutIllustration = u.StatutIllustration
            })
            .ToArray() ?? Enumerable.Empty<Models.RechercheIllustrationViewModel>();
        }

        private static string FormatterNom(string prenom, string nom)
        {
            var nomRepresentant = string.Empty;
            bool prenomEstVide = string.IsNullOrEmpty(prenom);
            bool nomEstVide = string.IsNullOrEmpty(nom);

            // Both parts present give "nom, prenom" with trailing spaces removed; a last name
            // alone gives just the last name; a first name alone, or neither name, gives an empty
            // string.
            if (!prenomEstVide && !nomEstVide)
            {
                nomRepresentant = nom.TrimEnd() + ", " + prenom.TrimEnd();
            }
            else if (!nomEstVide)
            {
                nomRepresentant = nom.TrimEnd();
            }

            return nomRepresentant;
        }
    }
}
