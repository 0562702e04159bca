/*
 * Returns one representative portfolio per case-template code, as a list of details with row-break
 * markers. HandleAsync first queries, for each of the codes 10 to 80 in steps of 10, the lowest
 * portfolio id among matching policies, then loads those portfolios in a second query. The rows
 * are mapped in memory and stamped with the requested product code. Every Nth row is marked last
 * in its row, with N read from application settings.
 */
#region Imports

using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.CaseTemplates.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

#endregion

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    [Bind]
    public class RetrieveCaseTemplatesQueryHandler : IAsyncRequestHandler<RetrieveCaseTemplatesQuery, RetrieveCaseTemplatesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public RetrieveCaseTemplatesQueryHandler( IFendeVanDbContextFactory dbContextFactory )
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<RetrieveCaseTemplatesQueryResponse> HandleAsync( RetrieveCaseTemplatesQuery command )
        {
            ICaseTemplateDbContext dbContext = _dbContextFactory.Get<ICaseTemplateDbContext>();

            // Grouping by template code and taking the minimum PortfolioId gives at most one id
            // per code, so eight at most; a code with no policies contributes nothing.
            List<int> portfolioWithCaseTemplate = await dbContext.Policies
            .Where( policy => policy.Portfolio.TemplateCode == 10 ||
                policy.Portfolio.TemplateCode == 20 || policy.Portfolio.TemplateCode == 30 ||
                policy.Portfolio.TemplateCode == 40 || policy.Portfolio.TemplateCode == 50 ||
                policy.Portfolio.TemplateCode == 60 || policy.Portfolio.TemplateCode == 70 ||
                policy.Portfolio.TemplateCode == 80 )
            .GroupBy( policy => policy.Portfolio.TemplateCode )
            .Select( policies => new { policies.Key, MinPortfolioId = policies.Min( policy => policy.PortfolioId ) } )
            .Select( x => x.MinPortfolioId )
            .ToListAsync();

            // The projection runs in the database, ordered by template code, and is mapped to
            // CaseTemplateDetailsInformation only after ToListAsync, where command.ProductCode is
            // added. The ages come from the first insured and first annuity found, and
            // IsInvestmentDepleted is true when any annuity transaction is an income election on
            // the depleted investment class.
            var caseTemplates = ( await dbContext.Portfolios.Where( portfolio => portfolioWithCaseTemplate.Contains( portfolio.PortfolioId ) )
            .Select( portfolio => new
                {
                    CaseTemplateId = portfolio.PortfolioId, CurrentAge = portfolio.Policies.SelectMany( policy => policy.Insureds ).Select( insured => insured.Participant.Age ).FirstOrDefault(),
                    IncomeStartAge = portfolio.Policies.SelectMany( policy => policy.Annuities ).Select( annuity => annuity.ElectedAge ).FirstOrDefault(), portfolio.TemplateCode, portfolio.TemplateOrderCode,
                    IsInvestmentDepleted =
                        portfolio.Policies.SelectMany( policy => policy.Annuities ).SelectMany( annuity => annuity.Transactions )
                            .Any( transaction => (int) transaction.TransactionType == (int) TransactionType.ElectIncome && transaction.Unit == TransactionUnit.InvestmentClassIsDepleted )
                } )
            .OrderBy( ct => ct.TemplateCode ).ToListAsync() ).Select( ct => new CaseTemplateDetailsInformation
                {
                    CaseTemplateId = ct.CaseTemplateId, CurrentAge = ct.CurrentAge, IncomeStartAge = ct.IncomeStartAge, TemplateCode = ct.TemplateCode, IsInvestmentDepleted = ct.IsInvestmentDepleted,
                    ProductCode = command.ProductCode
                } ).ToList();

            // int.Parse throws if the setting is absent or not a number, and a value of zero makes
            // the modulo below throw.
            int templateByRow = int.Parse( ConfigurationManager.AppSettings[ "CaseTemplate:TemplatesByRow" ] );
            for ( int i = 0; i < caseTemplates.Count; i++ )
            {
                // With 3 per row and 8 templates, indices 2 and 5 are flagged because i + 1 is 3
                // and 6; index 7, the last item, is not.
                caseTemplates[ i ].IsLastInRow = ( i + 1 ) % templateByRow == 0;
            }

            return new RetrieveCaseTemplatesQueryResponse
                {
                    CaseTemplatesInformation = new CaseTemplatesInformation { ProductCode = command.ProductCode, CaseTemplatesDetailsInformation = caseTemplates } };
        }
    }
}
