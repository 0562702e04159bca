/*
 * Loads one portfolio, with its policies and their coverages, from the database context chosen by
 * the source schema, and maps it into a summary response. The request names the portfolio either
 * directly by id or through one of its policies; the portfolio id wins when both are set. A
 * portfolio that is not found becomes an error message in the response rather than an exception.
 * Client name, policy id and product codes are all read from the first policy of the portfolio,
 * and product codes are turned into family numbers through the product protection service.
 */
using Common.Logging; 
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using System;
using System.Linq;
using System.Data.Entity;
using FendeVan.Core.Workflows.Validation.Common;
using VALVIVIO.IPA.Service.Produit.Interface.Service;

namespace FendeVan.Core.Quanedor.Workflows.Portfolios.Queries
{
    public class SavePortfolioQuery : IAsyncRequest<SavePortfolioQueryResponse>
    {
        public int? PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public SchemaName SourceSchema { get; set; }
    }

    public class SavePortfolioQueryHandler : IAsyncRequestHandler<SavePortfolioQuery, SavePortfolioQueryResponse>
    {
        private readonly IResourceTool _resourceTool;
        private readonly IPortfolioHelper _portfolioHelper;
        private readonly IProduitProtection _serviceProduitProtection;

        public SavePortfolioQueryHandler(IResourceTool resourceTool, 
                                         IPortfolioHelper portfolioHelper,
                                         IProduitProtection serviceProduitProtection)
        {
            _resourceTool = resourceTool;
            _portfolioHelper = portfolioHelper;
            _serviceProduitProtection = serviceProduitProtection;
        }

        [Logging]
        public virtual async Task<SavePortfolioQueryResponse> HandleAsync(SavePortfolioQuery request)
        {
            IFendeVanPortfolioDbContext dbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(request.SourceSchema);

            SavePortfolioQueryResponse queryResponse = new SavePortfolioQueryResponse();
            Portfolio dbPortfolio = null;
            // PolicyId is used only when PortfolioId is null; with neither set, dbPortfolio stays
            // null and the not-found branch below answers.
            if (request.PortfolioId.HasValue)
            {
                // Policies and their Coverages are eager-loaded in the same query, because the
                // mapping below reads both.
                dbPortfolio = await dbContext.Portfolios.Include(x => x.Policies.Select(s => s.Coverages))
                                                        .FirstOrDefaultAsync(c => c.PortfolioId == request.PortfolioId.Value);
            }
            else if (request.PolicyId.HasValue)
            {
                dbPortfolio = await dbContext.Portfolios.Include(x => x.Policies.Select(s => s.Coverages))
                                                        .FirstOrDefaultAsync(c => c.Policies.Any(x => x.PolicyId == request.PolicyId.Value));
            }

            if (dbPortfolio == null)
            {
                // The response carries only this message; every other field keeps its default, for
                // example PortfolioId stays 0.
                queryResponse.Messages.Add(new Message("ErrorSavingPortfolioQuery", MessageSeverity.Error, "dbPortfolioNotFound"));
                return queryResponse;
            }

            queryResponse.PortfolioId = dbPortfolio.PortfolioId;
            // First() throws when the portfolio has no policies. ClientName is null when the first
            // policy has no primary insured, and the cast requires the participant to be an
            // IPAParticipantEx.
            queryResponse.ClientName = dbPortfolio.Policies.First().Insureds
                                        .Where(i => i.InsuredType == Models.Constants.InsuredType.Primary)
                                        .Select(i => ((IPAParticipantEx)i.Participant).NomComplet)
                                        .FirstOrDefault();
            queryResponse.Description = dbPortfolio.Name;
            queryResponse.CreatedDate = dbPortfolio.CreatedDate;
            queryResponse.ModifiedDate = dbPortfolio.ModifiedDate;
            queryResponse.PoliceId = dbPortfolio.Policies.First().PolicyId;

            // Only coverages of type Coverage count; each product code is mapped to a family by
            // ObtenirFamille, the family's integer value becomes a string, and Distinct merges
            // codes of the same family. For example, three coverages whose products fall into two
            // families give a list of two entries.
            queryResponse.PolicyProductCodes = dbPortfolio.Policies.First().Coverages.Where(x => x.CoverageType == Models.Constants.CoverageType.Coverage)
                        .Select(x => ((int)_serviceProduitProtection.ObtenirFamille(x.ProductCode, ((IPAPolicyEx)x.Policy).EstCotationSpeciale).Donnees).ToString()).Distinct().ToList();
            return queryResponse;
        }
    }
}
