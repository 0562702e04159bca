/*
 * Builds the data needed before a portfolio is saved as a case template. That data is the policy
 * product codes, the portfolio id, a suggested case name and a visibility chosen from the current
 * agent's permissions. The product codes are read first, then the portfolio; if the portfolio is
 * missing, only an error message is returned. GetCaseTemplateVisibility runs last and reads the
 * current agent from the information service.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    [Bind]
    public class SaveCaseTemplateQueryHandler : IAsyncRequestHandler<SaveCaseTemplateQuery, SaveCaseTemplateQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly ICurrentInformationService _currentInformationService;

        public SaveCaseTemplateQueryHandler(IFendeVanDbContextFactory dbContextFactory, IIllustrationResourceTool illustrationResourceTool, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _illustrationResourceTool = illustrationResourceTool;
            _currentInformationService = currentInformationService;
        }

        [Logging]
        public virtual async Task<SaveCaseTemplateQueryResponse> HandleAsync(SaveCaseTemplateQuery request)
        {
            var dbContext = _dbContextFactory.Get();
            var response = new SaveCaseTemplateQueryResponse();

            List<string> productCodes;

            // With a policy id, the list holds that policy's product code, which gives zero or one
            // entries. With policy id zero, it holds the product code of the portfolio's first
            // policy, which is null when the portfolio has no policies.
            if (request.PolicyId != 0)
            {
                productCodes = dbContext.Policies.Where(po => po.PolicyId == request.PolicyId).Select(c => c.PolicyProductCode).ToList();
            }
            else
            {
                productCodes = dbContext.Portfolios
                              .Where(p => p.PortfolioId == request.PortfolioId)
                              .Select(p => p.Policies.Select(po => po.PolicyProductCode).FirstOrDefault()).ToList();
            }

            var portfolio = await dbContext.Portfolios.Where(p => p.PortfolioId == request.PortfolioId)
                .Select(p => new
                {
                    p.PortfolioId,
                    p.Name
                })
                .FirstOrDefaultAsync();

            // When the portfolio is missing, the response carries only the error message, and
            // PortfolioId, CaseName, codes and visibility stay at their defaults.
            if (portfolio == null)
            {
                response.Messages.Add(new Message("ErrorSavingPortfolioQuery", MessageSeverity.Error, "dbPortfolioNotFound"));
                return response;
            }

            var name = portfolio.Name;

            var productCode = _currentInformationService.GetProductCode();

            // A portfolio still named with one of the current product's default case names gets an
            // empty CaseName. A name outside that list is kept as it is.
            if (_illustrationResourceTool.GetDefaultCaseNames(productCode).Contains(portfolio.Name))
            {
                name = string.Empty;
            }
            
            response.PortfolioId = portfolio.PortfolioId;
            response.CaseName = name;
            response.PolicyProductCodes = productCodes;
            response.Visibility = await this.GetCaseTemplateVisibility();
            return response;
        }

        /// <summary>
        /// Returns Public only when the agent has the PublicTemplates permission but not
        /// PrivateTemplates. Every other combination, including neither permission, gives Private.
        /// </summary>
        private async Task<CaseTemplateVisibility> GetCaseTemplateVisibility()
        {
            var agentInformation = await this._currentInformationService.GetCurrentAgent();
            var isPublicTemplateAssigned = agentInformation.AgentHasPermission("PublicTemplates");
            var isPrivateTemplateAssigned = agentInformation.AgentHasPermission("PrivateTemplates");

            if (!isPrivateTemplateAssigned && isPublicTemplateAssigned)
            {
                return CaseTemplateVisibility.Public;
            }

            if (isPrivateTemplateAssigned)
            {
                return CaseTemplateVisibility.Private;
            }

            return CaseTemplateVisibility.Private;
        }
    }
}
