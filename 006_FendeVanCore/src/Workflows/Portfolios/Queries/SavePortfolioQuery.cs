/*
 * Loads one portfolio by id from the database context chosen for the request's source schema, and
 * returns its id, its dates, its policy product codes and a case name for the caller. The case
 * name is blanked when the stored name is empty or whitespace, or when it is one of the default
 * case names the illustration resource tool gives for the request's product code. A missing
 * portfolio yields a response that carries only an error message.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// ProductCode decides which default case names count as blank, and SourceSchema decides which
    /// database context is searched.
    /// </summary>
    public class SavePortfolioQuery : IAsyncRequest<SavePortfolioQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public string ProductCode { get; set; }
        public SchemaName SourceSchema { get; set; }
    }

    public class SavePortfolioQueryResponse : QueryResponse
    {
        public int PortfolioId { get; set; }
        public string CaseName { get; set; }
        public string ClientName { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public IList<string> PolicyProductCodes { get; set; } 
    }

    [Bind]
    public class SavePortfolioQueryHandler :
        IAsyncRequestHandler<SavePortfolioQuery, SavePortfolioQueryResponse>
    {
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly IPortfolioHelper _portfolioHelper;

        public SavePortfolioQueryHandler(IIllustrationResourceTool illustrationResourceTool,
            IPortfolioHelper portfolioHelper)
        {
            _illustrationResourceTool = illustrationResourceTool;
            _portfolioHelper = portfolioHelper;
        }

        [Logging]
        public virtual async Task<SavePortfolioQueryResponse> HandleAsync(SavePortfolioQuery request)
        {
            // The helper picks the context from SourceSchema, so the lookup below runs against
            // whichever schema the caller names.
            var dbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(request.SourceSchema);
            var queryResponse = new SavePortfolioQueryResponse();

            var portfolio = await dbContext.Portfolios.FirstOrDefaultAsync(c => c.PortfolioId == request.PortfolioId);

            // In this case the other response fields keep their default values.
            if (portfolio == null)
            {
                queryResponse.Messages.Add(new Message("ErrorSavingPortfolioQuery",
                    MessageSeverity.Error, "dbPortfolioNotFound"));
                return queryResponse;
            }

            // Whitespace-only names such as "   " become an empty CaseName here, before the
            // default-name check runs.
            var caseName = string.IsNullOrWhiteSpace(portfolio.Name) ? string.Empty : portfolio.Name;

            // The check uses portfolio.Name as stored, so a name equal to one of the defaults for
            // ProductCode comes back as an empty CaseName.
            if (_illustrationResourceTool.GetDefaultCaseNames(request.ProductCode).Contains(portfolio.Name))
            {
                caseName = string.Empty;
            }

            queryResponse.PortfolioId = portfolio.PortfolioId;
            queryResponse.CaseName = caseName;
            queryResponse.CreatedDate = portfolio.CreatedDate;
            queryResponse.ModifiedDate = portfolio.ModifiedDate;
            // There is one product code per policy, and repeated codes are kept rather than
            // merged.
            queryResponse.PolicyProductCodes = portfolio.Policies.Select(c => c.PolicyProductCode).ToList();

            return queryResponse;
        }
    }
}
