/*
 * Answers a RetrieveCaseTempletesCommand by listing every portfolio as a case template, ordered by
 * TemplateCode. One projection query runs against a context taken from the injected factory. The
 * materialised rows are then copied into CaseTemplateDetailsInformation objects, each stamped with
 * the command's ProductCode. A configured per-row count decides which entries close a display row,
 * and the list is wrapped in the response with the same ProductCode.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.CaseTemplates.Common;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class RetrieveCaseTemplatesCommandHandler : IAsyncRequestHandler<RetrieveCaseTempletesCommand, RetrieveCaseTemplatesCommandResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public RetrieveCaseTemplatesCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }
        [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
        [Logging]
        virtual
        public async Task<RetrieveCaseTemplatesCommandResponse> HandleAsync(RetrieveCaseTempletesCommand command)
        {
            ICaseTemplateDbContext context = dbContextFactory.Get<ICaseTemplateDbContext>();
            var query = from portfolio in context.Portfolios
                        orderby portfolio.TemplateCode
                        select new
                        {
                            CaseTemplateId = portfolio.PortfolioId,
                            CurrentAge = portfolio.Policies.SelectMany(policy => policy.Insureds).Select(insured => insured.Participant.Age).FirstOrDefault(),
                            IncomeStartAge = portfolio.Policies.SelectMany(policy => policy.Annuities).Select(annuity => annuity.ElectedAge).FirstOrDefault(),
                            portfolio.TemplateCode,
                            portfolio.TemplateOrderCode,
                            IsInvestmentDepleted = portfolio.Policies.SelectMany(policy => policy.Annuities).SelectMany(annuity => annuity.CaseTransactions).Any(caseTransaction => (int)caseTransaction.TransactionType == (int)Models.Constants.TransactionType.ElectIncome && ((int?)caseTransaction.Unit == (int?)Models.Constants.CaseTransactionUnit.InvestmentClassIsDepleted))
                        };

            // Awaiting ToListAsync executes the query. This second projection runs in memory,
            // which is where command.ProductCode is copied onto each detail.
            List<CaseTemplateDetailsInformation> results = (from template in await query.ToListAsync()
                                                            select new CaseTemplateDetailsInformation
                                                            {
                                                                CaseTemplateId = template.CaseTemplateId,
                                                                CurrentAge = template.CurrentAge,
                                                                IncomeStartAge = template.IncomeStartAge,
                                                                TemplateCode = template.TemplateCode,
                                                                IsInvestmentDepleted = template.IsInvestmentDepleted,
                                                                ProductCode = command.ProductCode
                                                            }).ToList();

            // int.Parse throws when the setting is absent or is not an integer. A value of zero
            // makes the modulo below throw DivideByZeroException.
            var resultsByRow = int.Parse(ConfigurationManager.AppSettings["CaseTemplate:TemplatesByRow"]);
            for (int i = 0; i < results.Count; i++)
            {
                // With 3 per row, indices 2, 5 and 8 give i + 1 values of 3, 6 and 9 and are
                // flagged. A trailing partial row therefore has no entry marked as last.
                results[i].IsLastInRow = (i + 1) % resultsByRow == 0;
            }

            return new RetrieveCaseTemplatesCommandResponse
            {
                CaseTemplatesInformation = new CaseTemplatesInformation
                {
                    ProductCode = command.ProductCode,
                    CaseTemplatesDetailsInformation = results
                }
            };
        }
    }
}
