/*
 * Looks up the stored proposition document for a policy and returns its contents. The handler
 * opens the default-schema context, takes the first proposition row whose PolicyId matches the
 * request, and reports through IsValid whether one was found. When a row exists its raw bytes are
 * copied into the response. The request type that carries the policy id is declared alongside the
 * handler.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Responses;
using Ninject;
using ShortBus;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.AutoMapper;
using System;
using FendeVan.Core.Infrastructure.Types.Enums;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using EntityFramework.Extensions;
using FendeVan.Core.Workflows.Portfolios.Queries;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands
{
    public class ObtenirDocumentPropositionCommandHandler: IAsyncRequestHandler<ObtenirDocumentPropositionCommand, ObtenirDocumentPropositionCommandResponse>
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IValidationResultHelper _validationResultHelper;
        private readonly IAutoMapperConfiguration _autoMapperConfiguration;
        private readonly IFendeVanValidatorFactory _validatorFactory;

        public ObtenirDocumentPropositionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, ICurrentInformationService currentInformationService, IFendeVanValidatorFactory validatorFactory, IValidationResultHelper validationResultHelper, IKernel kernel)
        {
            _currentInformationService = currentInformationService;
            _validatorFactory = validatorFactory;
            _validationResultHelper = validationResultHelper;
            // The mapper is resolved by the binding name PersistenceAutoMapper, so that named
            // binding must be registered in the kernel.
            _autoMapperConfiguration = kernel.Get<IAutoMapperConfiguration>("PersistenceAutoMapper");
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        public async Task<ObtenirDocumentPropositionCommandResponse> HandleAsync(ObtenirDocumentPropositionCommand request)
        {
            var response = new ObtenirDocumentPropositionCommandResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Default) as IPAFendeVanDbContext;

            // FirstOrDefaultAsync returns null when no row has this PolicyId; if several rows
            // share it, the one returned is whichever the database yields first, since no ordering
            // is applied.
            var documentProposition = await dbContext?.IPADocumentProposition.FirstOrDefaultAsync(x => x.PolicyId == request.PolicyId);
            if (documentProposition != null)
            {
                response.IsValid = true;
                response.ContenuDocumentProposition = documentProposition?.ContenuDocumentProposition;
            }
            else
            {
                // ContenuDocumentProposition stays null on this path, so callers must check
                // IsValid before reading it.
                response.IsValid = false;
            }
            return response;
        }
    }

    public class ObtenirDocumentPropositionCommand : IAsyncRequest<ObtenirDocumentPropositionCommandResponse>
    {
        /// <summary>
        /// Policy whose proposition document is wanted; if the caller leaves it unset, its default
        /// of zero is used as the search value.
        /// </summary>
        public int PolicyId { get; set; }
    }
}
