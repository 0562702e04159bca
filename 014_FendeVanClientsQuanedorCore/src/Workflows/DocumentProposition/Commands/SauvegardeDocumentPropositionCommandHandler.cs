/*
 * Saves or clears a policy's proposition document depending on the request flag. For a new
 * proposition, existing proposition rows for the policy are bulk-deleted from both the default and
 * snapshot schemas and nothing is stored. Otherwise the supplied document is upserted by PolicyId
 * in the default schema. The owning portfolio is then loaded, and a SavePortfolioCommand is sent
 * through the mediator to copy it from the default schema to the snapshot schema. Either branch
 * reports IsValid true when it completes without throwing.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.AutoMapper;
using System;
using System.Linq;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Portfolios.Queries;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Data.Entity.Migrations;
using FendeVan.Core.Models;
using EntityFramework.Extensions;
using System.Data.Entity;
using AutoMapper;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands
{
    public class SauvegardeDocumentPropositionCommandHandler : IAsyncRequestHandler<SauvegardeDocumentPropositionCommand, SauvegardeDocumentPropositionCommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IValidationResultHelper _validationResultHelper;
        private readonly IAutoMapperConfiguration _autoMapperConfiguration;
        private readonly IFendeVanValidatorFactory _validatorFactory;
        #region Constructeur


        public SauvegardeDocumentPropositionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, ICurrentInformationService currentInformationService, IFendeVanValidatorFactory validatorFactory, IValidationResultHelper validationResultHelper, IKernel kernel)
        {
            _currentInformationService = currentInformationService;
            _validatorFactory = validatorFactory;
            _validationResultHelper = validationResultHelper;
            _autoMapperConfiguration = kernel.Get<IAutoMapperConfiguration>("PersistenceAutoMapper");
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }
        #endregion



        public async Task<SauvegardeDocumentPropositionCommandResponse> HandleAsync(SauvegardeDocumentPropositionCommand request)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Default) as IPAFendeVanDbContext;
            SauvegardeDocumentPropositionCommandResponse reponse;
            
                // When EstNouvellePropo is true, the supplied document bytes, name and date are
                // ignored; only the policy id is used.
                if (request.EstNouvellePropo)
                {
                    reponse = await Menage(request.PolicyId);
                }
                else
                {
                    reponse = await AnciennePropo(request, dbContext);
                }

            return reponse;
        }

        /// <summary>
        /// Each schema gets its own context in a using block, so both are disposed here. The
        /// default-schema deletion is applied before the snapshot one starts, so a failure in the
        /// second leaves the first already done.
        /// </summary>
        private async Task<SauvegardeDocumentPropositionCommandResponse> Menage(int policyId)
        {
            
                using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Default))
                {
                    // DeleteAsync from EntityFramework.Extended runs a set-based delete straight
                    // in the database without loading the rows, so the context never tracks them.
                    await contexteBD.IPADocumentProposition.Where(x => x.PolicyId == policyId).DeleteAsync();
                    contexteBD.SaveChanges();
                }
                using (var contexteBD = (IPASnapshotDbContext)_dbContextFactory.Get(SchemaName.Snapshot))
                {
                    await contexteBD.IEBT2010_DocumentProposition.Where(x => x.PolicyId == policyId).DeleteAsync();
                    contexteBD.SaveChanges();
                }

                // PortfolioId is left at zero on this path.
                return new SauvegardeDocumentPropositionCommandResponse {IsValid = true};
        }

        private async Task<SauvegardeDocumentPropositionCommandResponse> AnciennePropo(SauvegardeDocumentPropositionCommand request, IPAFendeVanDbContext dbContext)
        {
            var nouveauDocument = new IPADocumentProposition
            {
                ContenuDocumentProposition = request.ContenuDocumentProposition,
                DateReceptionDocumentProposition = request.DateReceptionDocumentProposition,
                PolicyId = request.PolicyId,
                NomDocumentProposition = request.NomDocumentProposition
            };

            // AddOrUpdate matches on PolicyId: an existing row with this policy id is overwritten
            // with the new name, date and content; otherwise a new row is inserted.
            dbContext.IPADocumentProposition.AddOrUpdate(doc => doc.PolicyId, nouveauDocument);
            dbContext.SaveChanges();

            // The portfolio comes from the request's PortfolioId independently of PolicyId; its
            // AgentId and Name feed the copy command below.
            var portfolioEntity = await dbContext.Portfolios
               .Where(p => p.PortfolioId == request.PortfolioId)
               .Include(p => p.Agent)
               .FirstOrDefaultAsync();

            // The document upsert has already been saved before this copy request is sent, so
            // anything thrown by the copy does not undo that save.
            await _mediator.RequestThrowAsync(new SavePortfolioCommand
            {
                AgentId = portfolioEntity.AgentId,
                PortfolioId = portfolioEntity.PortfolioId,
                CaseName = portfolioEntity.Name,
                SourceSchema = SchemaName.Default,
                DestinationSchema = SchemaName.Snapshot
            });
            var response = new SauvegardeDocumentPropositionCommandResponse
            {
                PortfolioId = request.PortfolioId,
                IsValid = true
            };

            return response;
        }
    }
}
