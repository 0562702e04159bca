/*
 * Answers an IPAPolicyLimitQuery by loading the policy with its coverages, portfolio and
 * IPA_PersonnesMorales. It then compares the policy's counts against a limitator built from its
 * policy product. Handle and HandleAsync differ only in how they load the policy and in the
 * message code they add when no policy matches; both pass the entity to
 * InnerPolicyLimitQueryHandler. The policy product comes from the IProduitPolice service by
 * platform code, with a PolicyProductQuery sent through the mediator as the fallback. Special
 * quotations report every maximum as not reached, and product 1037400004 may take its maximum
 * number of preneurs from the product of its first coverage.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Workflows.Validation.Queries;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;


namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries
{
    public class IPAPolicyLimitQueryHandler : IAsyncRequestHandler<IPAPolicyLimitQuery, IPAPolicyLimitQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly FendeVan.Core.Engines.Limitation.ILimitatorFactory _limitatorFactory;
        private readonly IMediator _mediator;
        private readonly IProduitPolice _serviceProduitPolice;

        public IPAPolicyLimitQueryHandler(
            IFendeVanDbContextFactory dbContextFactory,
            FendeVan.Core.Engines.Limitation.ILimitatorFactory limitatorFactory,
            IMediator mediator,
            IProduitPolice serviceProduitPolice)
        {
            _serviceProduitPolice = serviceProduitPolice;
            _dbContextFactory = dbContextFactory;
            _limitatorFactory = limitatorFactory;
            _mediator = mediator;
        }

        [LoggingAttribute]
        public virtual IPAPolicyLimitQueryResponse Handle(IPAPolicyLimitQuery query)
        {
            // The factory result is cast to IPAFendeVanDbContext because the query needs its
            // IPAPolicyEx set; any other context type makes this cast throw InvalidCastException.
            var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get();
            var queryResponse = new IPAPolicyLimitQueryResponse();

            // Coverages, Portfolio and IPA_PersonnesMorales are eager-loaded because
            // InnerPolicyLimitQueryHandler counts them and GetPolicyProduct reads
            // Portfolio.IssueStateCode; FirstOrDefault yields null when no policy has this id.
            var policyEntity =
                dbContext.IPAPolicyEx.Where(p => p.PolicyId == query.PolicyId)
                         .Include(p => p.Coverages)
                         .Include(p => p.Portfolio)
                         .Include(i => i.IPA_PersonnesMorales)
                         .FirstOrDefault();

            // A missing policy ends the query with just the error message, so the response carries
            // no limitator and no limit values.
            if (policyEntity == null)
            {
                queryResponse.Messages.Add(new FendeVan.Core.Models.Messages.Message("ErrorPolicyLimitQuery", FendeVan.Core.Models.Messages.MessageSeverity.Error, "PolicyEntityNotFound"));
                return queryResponse;
            }

            return InnerPolicyLimitQueryHandler(policyEntity, queryResponse);
        }

        [LoggingAttribute]
        public virtual async Task<IPAPolicyLimitQueryResponse> HandleAsync(IPAPolicyLimitQuery query)
        {
            var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get();
            var queryResponse = new IPAPolicyLimitQueryResponse();

            var policyEntity =
                await dbContext.IPAPolicyEx.Where(p => p.PolicyId == query.PolicyId)
                         .Include(p => p.Coverages)
                         .Include(p => p.Portfolio)
                         .Include(p => p.IPA_PersonnesMorales)
                         .FirstOrDefaultAsync();

            if (policyEntity == null)
            {
                // Same handling as Handle, but the message code is ErrorPolicyLimitQueryAsync
                // instead of ErrorPolicyLimitQuery.
                queryResponse.Messages.Add(new FendeVan.Core.Models.Messages.Message("ErrorPolicyLimitQueryAsync", FendeVan.Core.Models.Messages.MessageSeverity.Error, "PolicyEntityNotFound"));
                return queryResponse;
            }
            return InnerPolicyLimitQueryHandler(policyEntity, queryResponse);
        }

        private IPAPolicyLimitQueryResponse InnerPolicyLimitQueryHandler(IPAPolicyEx policyEntity, IPAPolicyLimitQueryResponse queryResponse)
        {
            var policyProduct = GetPolicyProduct(policyEntity);
            // The cast requires the factory to return an IPAPolicyProductLimitator for this
            // product, otherwise it throws InvalidCastException; its Max and Min values drive
            // every flag below.
            var limitator = (IPAPolicyProductLimitator)_limitatorFactory.GetLimitator(policyProduct);

            queryResponse.PortfolioId = policyEntity.PortfolioId;
            queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
            queryResponse.Limitator = limitator;
            // Only coverages of CoverageType.Coverage are counted, here and in both coverage flags
            // below; other coverage types on the policy are ignored.
            queryResponse.NumberOfCoverages = policyEntity.Coverages.Count(c => c.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage);

            // Depuis 2022, avec l'ajout des entreprises, on souhaite indiquer true seulement si ces limites sont atteintes. 
            // car on doit s'assurer de pouvoir ajouter un client personnes physiques ou entreprises

            // Si Cotation speciale alors on doit mettre les limites à false pour permettre l'ajout 
            if (policyEntity.EstCotationSpeciale)
            {
                // For a special quotation all four max flags are forced false whatever the counts;
                // the min flags below are still computed.
                queryResponse.InsuredMaxReached = false;
                queryResponse.CoverageMaxReached = false;
                queryResponse.SumClientEntrepriseMaxReached = false;
                queryResponse.EntrepriseMaxReached = false;
            }
            else
            {
                // Each max flag uses >=, so reaching the limit exactly already counts: with
                // MaxNbOfInsureds 3, three insureds give true.
                queryResponse.InsuredMaxReached =
                policyEntity.Insureds.Count >= limitator.MaxNbOfInsureds;

                queryResponse.CoverageMaxReached =
                    policyEntity.Coverages.Count(c => c.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage) >= limitator.MaxNbOfCoverages;

                // Persons and companies are summed against one total: 2 insureds plus 1 company
                // against MaxNbTotal 3 gives true even when neither separate limit is reached.
                queryResponse.SumClientEntrepriseMaxReached =
                    (policyEntity.Insureds.Count + policyEntity.IPA_PersonnesMorales.Count) >= limitator.MaxNbTotal;

                queryResponse.EntrepriseMaxReached =
                    policyEntity.IPA_PersonnesMorales.Count >= limitator.MaxNbEntreprise;
            }

            // Taken from the limitator first; product 1037400004 may overwrite it below.
            queryResponse.MaxNbPreneurs = limitator.MaxNbPreneur;

            // Min flags use <=, so they are true at or below the minimum: 1 insured with
            // MinNbOfInsureds 1 gives true.
            queryResponse.InsuredMinReached =
                policyEntity.Insureds.Count <= limitator.MinNbOfInsureds;
            queryResponse.CoverageMinReached =
                policyEntity.Coverages.Count(c => c.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage) <= limitator.MinNbOfCoverages;

            queryResponse.MinNbPreneurs = limitator.MinNbPreneur;

            queryResponse.MinPrimeModale = limitator.MinPrimeModale;
            queryResponse.MinPrimeAnnuelle = limitator.MinPrimeAnnuelle;

            // On change la maxNbPreneur en fonction de la limite définie dans le produit d'assurance de la 
            // garantie CAPS, qui existe que dans produit d'individu "1037400004"
            if (policyEntity.PolicyProductCode == "1037400004") // IPA_VIE_INDIVIDU_V2012
            {
                // Only the first coverage of type Coverage is used; a policy without one keeps the
                // limitator's MaxNbPreneur.
                var coverageCaps = policyEntity.Coverages.FirstOrDefault(x => x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage);
                if (coverageCaps != null)
                {
                    // The product is looked up by the coverage's ProductCode, and its
                    // OLifEExtension is cast to IPAPolicyProductOLifEExtension to read
                    // MaxNbPreneur.
                    var policyProductCAPS = _serviceProduitPolice.ObtenirProduitPourProductCode(coverageCaps.ProductCode).Donnees;
                    var maxLimit = ((IPAPolicyProductOLifEExtension)policyProductCAPS.OLifEExtension).MaxNbPreneur;
                    // A null MaxNbPreneur on the coverage product leaves the limitator value in
                    // place.
                    if (maxLimit != null)
                    {
                        queryResponse.MaxNbPreneurs = (int)maxLimit;
                    }
                }
            }

            return queryResponse;
        }

        /// <summary>
        /// Returns the product from IProduitPolice by platform code when EstSucces is true;
        /// otherwise it asks the mediator, using the portfolio's IssueStateCode as jurisdiction,
        /// which is why Portfolio must be loaded.
        /// </summary>
        private FendeVan.Core.Models.ACORD2.PolicyProduct GetPolicyProduct(FendeVan.Core.Models.Policy policyEntity)
        {
            var response = _serviceProduitPolice.ObtenirProduitPourCodePateforme(policyEntity.PolicyProductCode);
            if (response.EstSucces)
            {
                return response.Donnees;
            }

            var getPolicyProductQuery = new PolicyProductQuery
            {
                JurisdictionCode = policyEntity.Portfolio.IssueStateCode,
                PolicyProductCode = policyEntity.PolicyProductCode
            };

            // Request is ShortBus's synchronous call, so even under HandleAsync this fallback and
            // the service calls block; only the database load is awaited.
            var getPolicyProductResponse = _mediator.Request(getPolicyProductQuery);

            return getPolicyProductResponse.Data;
        }
    }

}
