/*
 * Handles a request to create an insured by passing the whole command to an injected helper and
 * repackaging what the helper returns. The handler adds no logic of its own. It copies the
 * helper's insured, index and messages into a CreateInsuredCommandResponse.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands
{
    /// <summary>
    /// Declares no members of its own, so every input field comes from CreateInsuredInformation;
    /// that is why the command can be handed to the helper as is.
    /// </summary>
    public class CreateInsuredCommand : CreateInsuredInformation, IAsyncRequest<CreateInsuredCommandResponse>
    { }

    [Bind]
    public class CreateInsuredCommandHandler : IAsyncRequestHandler<CreateInsuredCommand, CreateInsuredCommandResponse>
    {
        private readonly ICreateInsuredCommandHelper _createInsuredCommandHelper;

        public CreateInsuredCommandHandler(ICreateInsuredCommandHelper createInsuredCommandHelper)
        {
            _createInsuredCommandHelper = createInsuredCommandHelper;

        }

        [Logging]
        public virtual async Task<CreateInsuredCommandResponse> HandleAsync(CreateInsuredCommand command)
        {
            
            // Any exception thrown by the helper is rethrown by the await and leaves HandleAsync
            // before a response is built.
            var createInsuredInformationResponse = await _createInsuredCommandHelper.CreateInsured(command);

            // Only Insured and InsuredIndex are copied by name, and InsuredIndex keeps whatever
            // nullable value the helper produced.
            var commandResponse = new CreateInsuredCommandResponse
            {
                Insured = createInsuredInformationResponse.Insured,
                InsuredIndex = createInsuredInformationResponse.InsuredIndex
            };
            // This carries the helper's messages over to the response.
            commandResponse.Messages.AddRange(createInsuredInformationResponse.Messages);

            return commandResponse;
        }

    }

    public class CreateInsuredCommandResponse : CommandResponse
    {
        public InsuredInformation Insured { get; set; }
        public int? InsuredIndex { get; set; }
    }
}
