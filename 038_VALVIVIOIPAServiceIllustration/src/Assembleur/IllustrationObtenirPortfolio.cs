/*
 * Turns stored portfolios into summary responses for listing, one per portfolio in input order.
 * Almost every field is read from the portfolio's first policy: its policyholder, first insured,
 * legal entity, first main coverage, product code and id, while the representative's name comes
 * from the portfolio's business card.
 */
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    public class IllustrationObtenirPortfolio : IIllustrationObtenirPortfolio
    {
        /// <summary>
        /// Each portfolio needs at least one policy, that first policy needs at least one insured
        /// and must be an IPAPolicyEx, and each participant tested must be an IPAParticipantEx;
        /// otherwise a null is dereferenced and the call throws.
        /// </summary>
        public IEnumerable<IObtenirPortfolioReponse> AssemblerObtenirPortfolioReponse(IEnumerable<IPAPortfolioEx> portfoliosBD)
        {
            var resultat = new List<IObtenirPortfolioReponse>();

            foreach (IPAPortfolioEx portfolio in portfoliosBD)
            {
                resultat.Add(new ObtenirPortfolioReponse()
                {
                    PortfolioId = portfolio.PortfolioId,
                    Description = portfolio.Name,
                    ModifiedDate = portfolio.ModifiedDate,
                    PremierPreneurFirstName = portfolio.Policies.FirstOrDefault().Insureds.Any(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur)
                    ? portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur).Participant.FirstName
                    : string.Empty,
                    PremierPreneurLastName = portfolio.Policies.FirstOrDefault().Insureds.Any(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur)
                    ? portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur).Participant.LastName
                    : string.Empty,
                    PremierPreneurInitiale = portfolio.Policies.FirstOrDefault().Insureds.Any(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur)
                    ? portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur).Participant.MiddleName
                    : string.Empty,
                    PremierAssureFirstName = portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.FirstName,
                    PremierAssureLastName = portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.LastName,
                    PremierAssureInitiale = portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.MiddleName,
                    RaisonSocialeNom = (portfolio.Policies.FirstOrDefault() as IPAPolicyEx).IPA_PersonnesMorales.Any(p => p.IPA_EstPreneur)
                        ? (portfolio.Policies.FirstOrDefault() as IPAPolicyEx).IPA_PersonnesMorales.FirstOrDefault(p => p.IPA_EstPreneur).IPA_RaisonSocialeNom 
                        : string.Empty,
                    PolicyProductCode = portfolio.Policies.Select(p => p.PolicyProductCode).FirstOrDefault(),
                    PolicyId = portfolio.Policies.Select(p => p.PolicyId).FirstOrDefault(),
                    RepresentantFirstName = portfolio.BusinessCard == null ? string.Empty : portfolio.BusinessCard.FirstName,
                    RepresentantLastName = portfolio.BusinessCard == null ? string.Empty : portfolio.BusinessCard.LastName,
                    EstCotationSpeciale = (portfolio.Policies.FirstOrDefault() as IPAPolicyEx).EstCotationSpeciale,
                    ProductCodePremiereProtection = (portfolio.Policies.FirstOrDefault() as IPAPolicyEx).Coverages.Any(x => x.CoverageType == CoverageType.Coverage) ? (portfolio.Policies.FirstOrDefault() as IPAPolicyEx).Coverages.FirstOrDefault(x => x.CoverageType == CoverageType.Coverage).ProductCode : (CoverageProductCode?)null,
                    StatutIllustration = portfolio.StatutIllustration
                });
            }

            return resultat;
        }
    }
}
