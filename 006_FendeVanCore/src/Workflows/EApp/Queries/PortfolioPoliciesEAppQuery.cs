/*
 * Builds a summary of a portfolio's policies for the eApp screens. The handler loads one portfolio
 * from the snapshot context. For each policy it keeps only the top-level coverages of type
 * Coverage. For each of those it records the insured names, the product's short name and the base
 * amount as a currency string. The nested response classes create their lists in their
 * constructors, so the handler can add entries directly.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Repositories.Services;
using ShortBus;

namespace FendeVan.Core.Workflows.EApp.Queries
{
    public class PortfolioPoliciesEAppQuery : IAsyncRequest<PortfolioPoliciesEAppQueryResponse>
    {
        public int PortfolioId { get; set; }
    }

    public class PortfolioPoliciesEAppQueryHandler : IAsyncRequestHandler<PortfolioPoliciesEAppQuery, PortfolioPoliciesEAppQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PortfolioPoliciesEAppQueryHandler(IMediator mediator,
            IFendeVanDbContextFactory dbContextFactory,
            IDataProviderFactory dataProviderFactory,
            ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PortfolioPoliciesEAppQueryResponse> HandleAsync(PortfolioPoliciesEAppQuery request)
        {
            var snapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();

            // FirstAsync throws if no portfolio has this id, so callers get an exception rather
            // than an empty list.
            var portfolio = await
                snapshotContext.Portfolios
                .Where(p => p.PortfolioId == request.PortfolioId)
                .FirstAsync();

            var policyForEAppQueryResponse = new PortfolioPoliciesEAppQueryResponse();
            foreach (var policy in portfolio.Policies)
            {
                // PolicyName comes from portfolio.Name, so every policy entry in one response
                // carries the same name.
                var policiesInformation = new PortfolioPoliciesEAppQueryResponse.PolicyInformation
                {
                    PolicyName = portfolio.Name,
                    PolicyId = policy.PolicyId,
                };

                //Load base coverages for each policy
                var baseCoverages = policy.Coverages.Where(co => co.ParentCoverage == null && co.CoverageType == CoverageType.Coverage);
                foreach (var coverage in baseCoverages)
                {
                    // Only the first case transaction is used for the amount, and a coverage with
                    // none shows 0.
                    var caseTransaction = coverage.CaseTransactions.FirstOrDefault();
                    var amountAtBase = caseTransaction != null ? caseTransaction.Amount : 0;

                    var coverageInformation = new PortfolioPoliciesEAppQueryResponse.CoverageInformation()
                    {
                        InsuredFullName = GetInsuredNameFromCoverage(coverage),
                        ProductName = snapshotContext.ProductPermissions.First(pp => pp.ProductGuid.Equals(coverage.Policy.PolicyProductCode)).ProductShortName,
                        AmountAtBase = string.Format("{0:C}", amountAtBase),
                    };

                    policiesInformation.CoveragesInfo.Add(coverageInformation);

                }

                policyForEAppQueryResponse.PoliciesInfo.Add(policiesInformation);
            }

            return policyForEAppQueryResponse;
        }

        /// <summary>
        /// Joins the insureds as "Last, First " with a trailing space after each one. For LastName
        /// "X" and FirstName "Y" plus LastName "Z" and FirstName "W", the result is "X, Y Z, W ". A
        /// coverage with no insureds gives an empty string.
        /// </summary>
        private string GetInsuredNameFromCoverage(Models.Coverage coverage)
        {
            var sb = new StringBuilder();
            foreach (var insured in coverage.InsuredCoverages)
            {
                sb.Append(string.Format("{0}, {1} ", insured.Insured.Participant.LastName, insured.Insured.Participant.FirstName));
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// The default constructor fills PoliciesInfo with an empty list, so a portfolio with no
    /// policies returns an empty list rather than null.
    /// </summary>
    public class PortfolioPoliciesEAppQueryResponse : QueryResponse
    {
        public PortfolioPoliciesEAppQueryResponse()
        {
            PoliciesInfo = new List<PolicyInformation>();
        }

        public List<PolicyInformation> PoliciesInfo { get; set; }

        public class PolicyInformation
        {
            public PolicyInformation()
            {
                CoveragesInfo = new List<CoverageInformation>();
            }

            public string PolicyName { set; get; }
            public int PolicyId { set; get; }

            public List<CoverageInformation> CoveragesInfo { get; set; }
        }

        public class CoverageInformation
        {
            public string InsuredFullName { set; get; }
            public string ProductName { set; get; }
            public string AmountAtBase { set; get; }
        }
    }
}
