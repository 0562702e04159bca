/*
 * Builds the data needed to save a portfolio as a case template, read from the Common schema. The
 * handler loads the portfolio with its policies, their insureds and its participants. If the
 * portfolio is missing, it returns an error message. Otherwise it fills in the name, the primary
 * client's name, the creation date, the product codes and the requested visibility.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    public class SaveCaseTemplateQuery : ShortBus.IAsyncRequest<SaveCaseTemplateQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public string ProductCode { get; set; }
        public bool IsPublic { get; set; }
        public bool IsPrivate { get; set; }
    }

    public class SaveCaseTemplateQueryHandler : ShortBus.IAsyncRequestHandler<SaveCaseTemplateQuery, SaveCaseTemplateQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Supplies the default case names for each product code. A portfolio whose name matches
        /// one of them is treated as unnamed.
        /// </summary>
        private readonly IResourceTool resourceTool;

        public SaveCaseTemplateQueryHandler(IFendeVanDbContextFactory dbContextFactory, IResourceTool resourceTool)
        {
            _dbContextFactory = dbContextFactory;
            this.resourceTool = resourceTool;
        }

        [Logging]
        public virtual async Task<SaveCaseTemplateQueryResponse> HandleAsync(SaveCaseTemplateQuery request)
        {
            // Always reads from the Common schema, whatever the request contains.
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var queryResponse = new SaveCaseTemplateQueryResponse();

            // Get Portfolio
            var dbCase = await dbContext.Portfolios
                   .Include(p => p.Policies)
                   .Include(p => p.Policies.Select(c => c.Insureds))
                   .Include(p => p.Participants)
                   .FirstOrDefaultAsync(c => c.PortfolioId == request.PortfolioId);

            // Test Portfolio
            if (dbCase == null)
            {
                // The response fields stay at their defaults; the caller sees only this error
                // message.
                queryResponse.Messages.Add(new Message("ErrorSavingPortfolioQuery", MessageSeverity.Error, "dbPortfolioNotFound"));
                return queryResponse;
            }

            // Process Portfolio name
            var caseName = dbCase.Name;
            // For example, if a product's default names include the portfolio's current name,
            // CaseName comes back empty. That lets the caller ask for a real name instead of
            // reusing the default.
            if (resourceTool.GetDefaultCaseNames(request.ProductCode).Contains(dbCase.Name))
            {
                caseName = string.Empty;
            }

            queryResponse.PortfolioId = dbCase.PortfolioId;
            queryResponse.CaseName = caseName;
            // Process Primary insured fullname
            queryResponse.ClientName = dbCase.Policies.First().Insureds.Where(i => i.InsuredType == InsuredType.Primary).Select(i => string.Format("{0} {1}", i.Participant.FirstName, i.Participant.LastName)).FirstOrDefault();
            queryResponse.CreatedDate = dbCase.CreatedDate;

            queryResponse.PolicyProductCodes = dbCase.Policies.Select(c => c.PolicyProductCode).ToList();
            // Private is the default. Only IsPublic true with IsPrivate false gives Public; both
            // flags set or both clear stay Private.
            queryResponse.Visibility = CaseTemplateVisibility.Private;
            if (!request.IsPrivate && request.IsPublic)
            {
                queryResponse.Visibility = CaseTemplateVisibility.Public;
            }
            else if (request.IsPrivate && !request.IsPublic)
            {
                queryResponse.Visibility = CaseTemplateVisibility.Private;
            }

            return queryResponse;
        }
    }

    public class SaveCaseTemplateQueryResponse : QueryResponse
    {
        public int PortfolioId { get; set; }
        public string CaseName { get; set; }
        public string ClientName { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public System.Collections.Generic.IList<string> PolicyProductCodes { get; set; }
        public CaseTemplateVisibility Visibility { get; set; }
    }
}
