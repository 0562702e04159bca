/*
 * Gathers what is needed to show one coverage of a policy. It loads the policy with its coverages,
 * insured coverages, transactions and insureds in one query, then asks the product-protection
 * service for the coverage's product family. The current coverage-product manager lists the
 * products available for that family and the policy's insureds, and the insureds' mini information
 * comes through the mediator. The results are packed into a container holding a one-element
 * coverage list, the available products and the insureds. The database context lives only for this
 * call and is disposed before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Queries.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using ShortBus;
using CoverageProductInfo = FendeVan.Core.Workflows.PolicyProducts.Common.CoverageProductInfo;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Queries.Helpers
{
    public class CoverageProductsQueryHelper : IIPACoverageProductsQueryHelper
    {
        private readonly ICurrentInformationService currentInformationService;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;

        /// <summary>
        /// All four dependencies are injected and stored for later calls; none of them is used in
        /// the constructor.
        /// </summary>
        public CoverageProductsQueryHelper(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, ICurrentInformationService currentInformationService, IProduitProtection serviceProduitProtection)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.currentInformationService = currentInformationService;
            _serviceProduitProtection = serviceProduitProtection;
        }

        public async Task<CoveragesQueryContainer> CoverageProductsQuery(int policyId, int coverageId)
        {
            // The context for the current schema is cast with as, so the factory must return an
            // IPAFendeVanDbContext for the queries below to run.
            using (var dbContext = dbContextFactory.Get(SchemaName.Current) as IPAFendeVanDbContext)
            {
                // With proxies and lazy loading off, only the navigations named in the Include
                // calls below are loaded; anything else stays unloaded.
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                // FirstAsync throws when no policy has this id, so the caller must pass an
                // existing policy.
                var dbPolicy = await dbContext.Policies
                    .Include(p => p.Coverages.Select(s => s.InsuredCoverages))
                    .Include(p => p.Coverages.Select(s => s.Transactions))
                    .Include(p => p.Insureds.Select(s => s.Participant))
                    

                    .FirstAsync(p => p.PolicyId == policyId);

                // First throws if the coverage id is not on this policy, and the entity must be an
                // IPACoverageEx for its product code and options to be read.
                var protection = dbPolicy.Coverages.First(c => c.CoverageId == coverageId) as IPACoverageEx;

                List<CoverageProductInfo> allAvailableCoverageProductInfos = new List<CoverageProductInfo>();


                ICoverageProductManager coverageProductManager = currentInformationService.GetPolicyProductManager<ICoverageProductManager>();


                // The product family depends on both the coverage's product code and whether the
                // policy is a special quotation; its Donnees feed the manager call below.
                var retourObtenirFamilleProduit = _serviceProduitProtection.ObtenirFamille( protection.ProductCode, ((IPAPolicyEx)dbPolicy).EstCotationSpeciale);


                allAvailableCoverageProductInfos = coverageProductManager.AllAvailableCoverageProductInfosDistinct(retourObtenirFamilleProduit.Donnees, dbPolicy.Insureds);



                // Insureds come from a separate mediator query rather than from the loaded policy;
                // a query error is handled when the container is built.
                var insuredsMiniQueryResponse = await mediator.RequestAsync(new InsuredsMiniQuery {PolicyId = dbPolicy.PolicyId});



                // Only the requested coverage is described, so this list holds exactly one entry,
                // built from the loaded entity's fields and its in-memory insured coverages and
                // transactions.
                var coverageQueryList = new List<CoverageQueryHelper>
                {
                    new CoverageQueryHelper
                    {
                        CoverageId = protection.CoverageId,
                        CoverageLivesType = protection.CoverageLivesType,
                        ProductCode = protection.ProductCode,

                        LevelTermPeriod = protection.LevelTermPeriod,
                        InitialGuaranteedPremiumPeriod = protection.InitialGuaranteedPremiumPeriod,
                        RenewalProtectionBenefit = protection.RenewalProtectionBenefit,
                        PaymentMode = protection.Policy.PaymentMode,
                        EarlyCoverageTermination = protection.EarlyCoverageTermination,
                        CoverageDuration = protection.CoverageDuration,
                        PremiumOptionDuration = protection.PremiumOptionDuration,
                        PremiumOptionToAge = protection.PremiumOptionToAge,
                        PremiumIncrease = protection.PremiumIncrease,
                        MaturityBenefitOption = protection.MaturityBenefitOption,
                        InsuredCoverages = protection.InsuredCoverages.Select(ic => new CoverageInsuredInformation
                        {
                            InsuredId = ic.InsuredId,
                            InsuredType = ic.InsuredType
                        }),
                        CaseTransactions = protection.Transactions.Select(ct => new FendeVan.Core.Workflows.Transactions.Common.TransactionInformation
                        {
                            CaseTransactionId = ct.CaseTransactionId,
                            TransactionType = ct.TransactionType,
                            SubType = ct.SubType,
                            TertiaryType = ct.TertiaryType,
                            Amount = ct.Amount
                        })
                    }
                };

                // On a query error the insured list falls back to an empty list instead of reading
                // the response's Data; otherwise the query's own list is passed through.
                return new CoveragesQueryContainer
                {
                    CoverageQueryList = coverageQueryList,
                    CoverageProductInfoList = allAvailableCoverageProductInfos,
                    InsuredMiniInformationList = insuredsMiniQueryResponse.HasQueryError() ? new List<InsuredMiniInformation>() : insuredsMiniQueryResponse.Data.Insureds,
                };
            }
        }
    }
}
