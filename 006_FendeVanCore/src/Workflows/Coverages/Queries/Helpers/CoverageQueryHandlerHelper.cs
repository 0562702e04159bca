/*
 * Builds a CoverageInformation view model for one coverage and, recursively, for each of its child
 * coverages. Get loads the coverage with its child and insured links, then hands it to
 * PopulateCoverageInformation. That method maps the entity, then fills in insured ids, amount
 * limits, cost-of-insurance and transaction options, and the coverage's case transactions. Every
 * level of the recursion shares one database context, either the caller's or one made by the
 * factory. Solved and specified amounts are fetched only when the caller asks for them.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    [Bind]
    public class CoverageQueryHandlerHelper : ICoverageQueryHandlerHelper
    {
        private readonly ICoverageTransactionHelper _coverageTransactionHelper;
        private readonly ITransactionProductManager _transactionProductManager;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used as a service locator: the range and amount helpers are resolved from it on each
        /// call rather than injected through the constructor.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly ICostOfInsuranceManager _costOfInsuranceManager;
        private readonly ICoveragesMapper _coveragesMapper;


        public CoverageQueryHandlerHelper(ITransactionProductManager transactionProductManager,
            ICoverageTransactionHelper coverageTransactionHelper,
            IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            ICoverageProductManager coverageProductManager,
            ICostOfInsuranceManager costOfInsuranceManager,
            ICoveragesMapper coveragesMapper)
        {
            _dbContextFactory = dbContextFactory;
            _coveragesMapper = coveragesMapper;
            _coverageProductManager = coverageProductManager;
            _costOfInsuranceManager = costOfInsuranceManager;
            _fendeVanKernel = fendeVanKernel;
            _transactionProductManager = transactionProductManager;
            _coverageTransactionHelper = coverageTransactionHelper;
        }

        /// <summary>
        /// Returns null when no coverage has the given id; otherwise returns the populated model,
        /// including the whole child tree.
        /// </summary>
        public async Task<CoverageInformation> Get(int coverageId, IFendeVanDbContext inputDbContext = null,
            bool populateCoverageAmount = false)
        {
            // A caller that passes its own context keeps every query here on that context; without
            // one, the factory supplies it.
            IFendeVanDbContext dbContext = inputDbContext ?? _dbContextFactory.Get();

            // Child and insured links are loaded eagerly because PopulateCoverageInformation walks
            // both collections on the loaded entity.
            Coverage c =
                await dbContext.Coverages.Where(x => x.CoverageId == coverageId)
                    .Include(x => x.ChildCoverages)
                    .Include(x => x.InsuredCoverages)
                    .FirstOrDefaultAsync();
            if (c == null)
            {
                return null;
            }
            return await PopulateCoverageInformation(c, dbContext, populateCoverageAmount);
        }

        /// <summary>
        /// Recursive: each child coverage is populated by this same method with the same context
        /// and flag, so the child tree gets the same fields as the root.
        /// </summary>
        private async Task<CoverageInformation> PopulateCoverageInformation(Coverage coverageEntity,
            IFendeVanDbContext dbContext,
            bool populateCoverageAmount)
        {
            CoverageInformation coverageInformation =
                _coveragesMapper.MapToCoverageInformation(coverageEntity);

            var coverageAmountRangeHelper =
                _fendeVanKernel.Get<ICoverageAmountRangeHelper>();

            var coverageAmountRange = coverageAmountRangeHelper.GetCoverageRange(coverageEntity);

            coverageInformation.Coverage = coverageEntity.CoverageProductIdentifier();

            coverageInformation.PaymentMode = coverageEntity.Policy.PaymentMode;

            // FirstOrDefault over an int projection yields 0 when no insured of that type exists,
            // so a missing insured comes back as 0, not as an error.
            int singleLifeInsuredId = coverageEntity.InsuredCoverages
                .Where(x => x.InsuredType == InsuredType.Primary)
                .Select(x => x.InsuredId).FirstOrDefault();
            int jointLifeInsuredId = coverageEntity.InsuredCoverages
                .Where(x => x.InsuredType == InsuredType.Joint)
                .Select(x => x.InsuredId).FirstOrDefault();
            // Ids of zero or less become null. For example, a coverage with a primary insured 42
            // and no joint insured gets SingleLifeInsuredId 42 and JointFirstToDieInsuredId null.
            coverageInformation.SingleLifeInsuredId = singleLifeInsuredId <= 0 ? null : (int?) singleLifeInsuredId;
            coverageInformation.JointFirstToDieInsuredId = jointLifeInsuredId <= 0 ? null : (int?) jointLifeInsuredId;

            coverageInformation.MinCoverageAmount = coverageAmountRange.MinAmount;
            coverageInformation.MaxCoverageAmount = coverageAmountRange.MaxAmount;

            // The cost-of-insurance types and the lives types are both looked up for the Base
            // product code, whatever product the coverage itself is.
            coverageInformation.CostOfInsuranceTypes = await
                _costOfInsuranceManager.RetrieveAvailableCostOfInsuranceTypesAsync(coverageEntity.CoverageId,
                    CoverageProductCode.Base);

            coverageInformation.ApplicableTransactionSubTypes = await
                _transactionProductManager.RetrieveApplicableCaseTransactionSubTypesAsync(coverageEntity.CoverageId);

            coverageInformation.ApplicableCoverageLivesTypes = await
                _coverageProductManager.RetrieveApplicableCoverageLivesTypesAsync(coverageEntity.CoverageId,
                    CoverageProductCode.Base);

            // The projection is built inside the query, so only these eight columns are read, and
            // the result is materialized as a list.
            coverageInformation.CaseTransactions = await dbContext.Transactions.Where(x => x.CoverageId == coverageEntity.CoverageId)
                .Select(ct => new TransactionInformation
                {
                    CaseTransactionId = ct.CaseTransactionId,
                    TransactionType = ct.TransactionType,
                    SubType = ct.SubType,
                    TertiaryType = ct.TertiaryType,
                    Amount = ct.Amount,
                    StartAge = ct.StartAge,
                    StartYear = ct.StartYear,
                    Unit = ct.Unit
                }).ToListAsync();

            var childCoverageInformationList = new List<CoverageInformation>();

            // When there are no children the empty list is still assigned below, so ChildCoverages
            // is never null on the result.
            if (coverageEntity.ChildCoverages.Any())
            {
                foreach (var childCoverage in coverageEntity.ChildCoverages)
                {
                    // Children are awaited one at a time, in collection order, and the list keeps
                    // that order.
                    var child = await PopulateCoverageInformation(childCoverage, dbContext, populateCoverageAmount);

                    childCoverageInformationList.Add(child);
                }
            }

            coverageInformation.ChildCoverages = childCoverageInformationList;

            // When the flag is false, this method leaves SolveByPayment, SolvedAmount and
            // SpecifyPayment unset.
            if (populateCoverageAmount)
            {
                // This helper is resolved only inside this branch, so it is requested only when
                // the amounts are needed.
                var coverageTransactionAmountHelper =
                _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();

                coverageInformation.SolveByPayment = await
                    _coverageTransactionHelper.IsSolveByPaymentAsync(coverageEntity.CoverageId, dbContext);

                coverageInformation.SolvedAmount = await coverageTransactionAmountHelper
                    .RetrieveSolved(coverageEntity.CoverageId, dbContext);

                coverageInformation.SpecifyPayment = await coverageTransactionAmountHelper
                    .RetrieveSpecified(coverageEntity.CoverageId, dbContext);
            }

            return coverageInformation;
        }
    }
}
