/*
 * Request and response pair for the details shown alongside a policy's graph. The request names a
 * required policy and may narrow it by annuity and age. The response groups its amounts into three
 * blocks: deposits, withdrawals and market value. Each block has a total and the same investments,
 * income and estate split. Income figures, ages, flags for which transaction kinds exist and a
 * reference name come with them. Every amount and age is nullable, so a missing value stays null
 * rather than becoming zero.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Core.Workflows.Graphs.Queries.HighChart;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    public class GraphDetailsQuery : IAsyncRequest<GraphDetailsQueryResponse>
    {
#pragma warning disable 1591
        /// <summary>
        /// Required key; the annuity and age filters below are optional.
        /// </summary>
        public int PolicyId { get; set; }
        public int? AnnuityId { get; set; }

        public int? Age { get; set; }
#pragma warning restore 1591
    }

    public class GraphDetailsQueryResponse : QueryResponse
    {
#pragma warning disable 1591
        /// <summary>
        /// Controls whether a slider is shown; the year, ages and amounts here are all nullable.
        /// </summary>
        public bool ShowSlider { get; set; }
        public int? PrimaryIssueAge { get; set; }
        public int? Year { get; set; }
        /// <summary>
        /// Deposits block: the total followed by its investments, income and estate parts.
        /// </summary>
        public decimal? TotalDeposits { get; set; }
        public decimal? DepositInvestmentsSeries { get; set; }
        public decimal? DepositIncomeSeries { get; set; }
        public decimal? DepositEstateSeries { get; set; }

        /// <summary>
        /// Withdrawals block, using the same three-part split, plus a guaranteed income figure.
        /// </summary>
        public decimal? TotalIncome { get; set; }
        public decimal? GuaranteedIncome { get; set; }
        public decimal? WithdrawInvestmentsSeries { get; set; }
        public decimal? WithdrawIncomeSeries { get; set; }
        public decimal? WithdrawEstateSeries { get; set; }

        /// <summary>
        /// Market value block, split the same way as deposits and withdrawals.
        /// </summary>
        public decimal? TotalMarketValue { get; set; }
        public decimal? MarketInvestmentsSeries { get; set; }
        public decimal? MarketIncomeSeries { get; set; }
        public decimal? MarketEstateSeries { get; set; }

        public decimal? PotentialIncome { get; set; }
        public decimal? IncomeReset { get; set; }
        public decimal? IncomeAnnualReset { get; set; }
        public decimal? MinimumIncome { get; set; }
        /// <summary>
        /// These flags are non-nullable and default to false when nothing sets them.
        /// </summary>
        public bool CreateQuickElectIncomeTransactionEnabled { get; set; }
        public bool HasInvestmentTransaction { get; set; }
        public bool HasIncomeTransaction { get; set; }
        public bool HasEstateTransaction { get; set; }
        public int? EffectiveElectedAge { get; set; }
        public int? ElectedAge { get; set; }
        public string ReferenceFirstName { get; set; }
        public string ReferenceLastName { get; set; }
#pragma warning restore 1591
    }
}
