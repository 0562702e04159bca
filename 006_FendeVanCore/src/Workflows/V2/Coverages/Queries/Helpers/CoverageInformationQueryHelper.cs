/*
 * Builds a tree of CoverageInformation objects for one policy's top-level coverages of a given
 * product code. GetAsync loads the root coverages with their children and insured links, and reads
 * the policy's product codes and payment mode once. It then calls PopulateCoverageInformation for
 * each root in turn. That method maps one entity and adds insured ids, the amount range, dividend
 * options, cost-of-insurance types, applicable transaction and lives types, and the coverage's
 * transactions, then recurses into its children concurrently. The helpers for amount range,
 * dividend options and solved amounts are resolved from the kernel at call time rather than
 * injected, and amount fields are filled only when the request asks for them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Contextualization;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Workflows.DividendOptions.Helpers;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance;
using FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.V2.Coverages.Queries.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.V2.Coverages.Queries.Helpers
{
    [Bind]
    public class CoverageInformationQueryHelper : ICoverageInformationQueryHelper
    {
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;
        private readonly IContextualizationEngine _contextualizationEngine;
        private readonly ITransactionProductManager _transactionProductManager;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly INewCoverageProductHelper _newCoverageProductHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly ICostOfInsuranceManager _costOfInsuranceManager;
        private readonly ICoveragesMapper _coveragesMapper;



        public CoverageInformationQueryHelper(IContextualizationEngine contextualizationEngine,
                                              ITransactionProductManager transactionProductManager,
                                              ICoverageTransactionHelper coverageTransactionHelper,
                                              IFendeVanDbContextFactory dbContextFactory,
                                              INewCoverageProductHelper newCoverageProductHelper,
                                              IFendeVanKernel fendeVanKernel,
                                              ICoverageProductManager coverageProductManager,
                                              ICostOfInsuranceManager costOfInsuranceManager,
                                              ICoveragesMapper coveragesMapper)
        {
            _coveragesMapper = coveragesMapper;
            _dbContextFactory = dbContextFactory;
            _coverageProductManager = coverageProductManager;
            _costOfInsuranceManager = costOfInsuranceManager;
            _fendeVanKernel = fendeVanKernel;
            _newCoverageProductHelper = newCoverageProductHelper;
            _contextualizationEngine = contextualizationEngine;
            _transactionProductManager = transactionProductManager;
            _coverageTransactionHelper = coverageTransactionHelper;
        }



        /// <summary>
        /// Returns one CoverageInformation for each root coverage (ParentCoverageId null) on the
        /// policy with the requested product code, each carrying its descendants; if there are no
        /// such roots, the list is empty.
        /// </summary>
        public async Task<IList<CoverageInformation>> GetAsync(CoverageInformationQueryRequest request)
        {
            var dbContext = _dbContextFactory.Get();

            // ChildCoverages and InsuredCoverages are eager-loaded because
            // PopulateCoverageInformation reads both from the entity; product codes are compared
            // as ints, so the entity enum and the request enum must share numeric values.
            List<Coverage> baseCoverages = await dbContext.Coverages
                                                          .Include(x => x.ChildCoverages)
                                                          .Include(x => x.InsuredCoverages)
                                                          .Where(x => x.PolicyId == request.PolicyId &&
                                                                      (int)x.ProductCode == (int)request.CoverageProductCode &&
                                                                      x.ParentCoverageId == null)
                                                          .ToListAsync();

            // Projects only the policy fields used below: the three identifiers for the policy
            // context and PaymentMode, which is copied onto every coverage in the tree.
            var baseCoverageEntityInformation = await dbContext.Policies
                                                               .Where(x => x.PolicyId == request.PolicyId)
                                                               .Select(x => new { x.PolicyId,
                                                                                  x.PolicyProductCode,
                                                                                  x.PolicyProductGroupCode,
                                                                                  x.PaymentMode }
                                                               ).FirstOrDefaultAsync();
            // Built once and handed unchanged down through every recursive call.
            var policyContext = new PolicyContextInformation
            {
                PolicyId = baseCoverageEntityInformation.PolicyId,
                PolicyProductCode = baseCoverageEntityInformation.PolicyProductCode,
                PolicyProductGroupCode = baseCoverageEntityInformation.PolicyProductGroupCode
            };

            // A policy with no matching roots gets an empty list, never null.
            if (!baseCoverages.Any())
            {
                return new List<CoverageInformation>();
            }
            var baseCoverageInformations = new List<CoverageInformation>();
            // Roots are awaited one after another, so their order in the result follows the
            // query's order; only sibling children are processed concurrently.
            foreach (var baseCoverage in baseCoverages)
            {
                baseCoverageInformations.Add(await PopulateCoverageInformation(baseCoverage, policyContext, request.PopulateCoverageAmount, request.CoverageProductCode, baseCoverageEntityInformation.PaymentMode));
            }

            return baseCoverageInformations;
        }

        #region private methods
        /// <summary>
        /// Maps one coverage entity and, recursively, all its descendants; the same product code,
        /// payment mode and amount flag are passed to every level of the tree.
        /// </summary>
        private async Task<CoverageInformation> PopulateCoverageInformation(Coverage coverageEntity,
                                                                              PolicyContextInformation ctx,
                                                                              bool populateCoverageAmount,
                                                                              CoverageProductCode coverageProductCode,
                                                                              int paymentMode)
        {
            var dbContext = _dbContextFactory.Get();

            var coverageInformation = _coveragesMapper.MapToCoverageInformation(coverageEntity);

            coverageInformation.PaymentMode = paymentMode;
            // FirstOrDefault over int ids yields 0 when no insured of that type exists; for
            // example, a Primary insured 42 and no Joint insured give SingleLifeInsuredId 42 and
            // JointFirstToDieInsuredId null, because only positive ids are kept.
            int single = coverageEntity.InsuredCoverages.Where(x => x.InsuredType == InsuredType.Primary).Select(x => x.InsuredId).FirstOrDefault();
            int joint = coverageEntity.InsuredCoverages.Where(x => x.InsuredType == InsuredType.Joint).Select(x => x.InsuredId).FirstOrDefault();
            coverageInformation.SingleLifeInsuredId = single > 0 ? single : default(int?);
            coverageInformation.JointFirstToDieInsuredId = joint > 0 ? joint : default(int?);
            // Resolved from the kernel on each call; the min and max amounts are computed from the
            // entity itself.
            var coverageAmountHelper = _fendeVanKernel.Get<ICoverageAmountRangeHelper>();
            var range = coverageAmountHelper.GetCoverageRange(coverageEntity);
            coverageInformation.MinCoverageAmount = range.MinAmount;
            coverageInformation.MaxCoverageAmount = range.MaxAmount;
            coverageInformation.RenewalProtectionBenefit = coverageEntity.RenewalProtectionBenefit;
            coverageInformation.Coverage = coverageEntity.CoverageProductIdentifier();
            // TryGet allows no dividend mapper to be bound; in that case this step is skipped and
            // DividendOptions keeps whatever value the mapper gave it.
            var dividendOptionHelper = _fendeVanKernel.TryGet<IMapDividendOptionInformationHelper>();
            if (dividendOptionHelper != null)
            {
                coverageInformation.DividendOptions = await dividendOptionHelper.Map(coverageEntity.DividendOptions, null);
            }
            // These three lookups are keyed by coverage id; the cost-of-insurance and lives-type
            // lookups also use the request's product code.
            coverageInformation.CostOfInsuranceTypes = await _costOfInsuranceManager.RetrieveAvailableCostOfInsuranceTypesAsync(coverageEntity.CoverageId, coverageProductCode);
            coverageInformation.ApplicableTransactionSubTypes = await _transactionProductManager.RetrieveApplicableCaseTransactionSubTypesAsync(coverageEntity.CoverageId);
            coverageInformation.ApplicableCoverageLivesTypes = await _coverageProductManager.RetrieveApplicableCoverageLivesTypesAsync(coverageEntity.CoverageId, coverageProductCode);
            // Transactions are queried directly by coverage id and projected to
            // TransactionInformation, which is why they are not eager-loaded in GetAsync.
            coverageInformation.CaseTransactions = await dbContext.Transactions.Where(x => x.CoverageId == coverageEntity.CoverageId).Select(ct =>
                new TransactionInformation
                {
                    CaseTransactionId = ct.CaseTransactionId,
                    TransactionType = ct.TransactionType,
                    SubType = ct.SubType,
                    TertiaryType = ct.TertiaryType,
                    Amount = ct.Amount,
                    StartAge = ct.StartAge,
                    StartYear = ct.StartYear
                }).ToListAsync();

            // A childless coverage gets an empty list rather than null, so consumers can walk
            // ChildCoverages at any depth without checks.
            if (coverageEntity.ChildCoverages.Any())
            {
                // A ConcurrentBag collects results because child tasks can finish in any order, so
                // ChildCoverages does not keep the order of the entity's children.
                ConcurrentBag<CoverageInformation> childCoverageInformationBag = new ConcurrentBag<CoverageInformation>();

                // Each child runs the full population, including its own children, and all
                // siblings are started together and awaited as a group.
                await Task.WhenAll(coverageEntity.ChildCoverages.Select(async childCoverageEntity =>
                          childCoverageInformationBag.Add(await PopulateCoverageInformation(childCoverageEntity,
                                                                                            ctx,
                                                                                            populateCoverageAmount,
                                                                                            coverageProductCode, paymentMode))));

                coverageInformation.ChildCoverages = childCoverageInformationBag.ToList();
            }
            else
            {
                coverageInformation.ChildCoverages =  new List<CoverageInformation>();
            }

            // The solve-by-payment flag, solved amount and specified payment are looked up only
            // when requested, which skips three calls per coverage at every level of the tree.
            if (populateCoverageAmount)
            {
                // Resolved only inside this branch, so the helper is not created when amounts are
                // not wanted.
                var coverageTransactionAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();
                coverageInformation.SolveByPayment = await _coverageTransactionHelper.IsSolveByPaymentAsync(coverageEntity.CoverageId);
                coverageInformation.SolvedAmount = await coverageTransactionAmountHelper.RetrieveSolved(coverageEntity.CoverageId);
                coverageInformation.SpecifyPayment = await coverageTransactionAmountHelper.RetrieveSpecified(coverageEntity.CoverageId);
            }
            return coverageInformation;
        }
        #endregion
    }
}
