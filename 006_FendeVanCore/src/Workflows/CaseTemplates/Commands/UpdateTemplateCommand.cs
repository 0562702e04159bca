using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Core.Workflows.Validation.Common;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class UpdateTemplateCommand : IAsyncRequest<UpdateTemplateCommandResponse>
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public int TemplateId { get; set; }
        public string TemplateName { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public CaseTemplateVisibility Visibility { get; set; }
    }

    [Bind]
    public class UpdateTemplateCommandHandler : IAsyncRequestHandler<UpdateTemplateCommand, UpdateTemplateCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidationHelper _validationHelper;

        public UpdateTemplateCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IValidationHelper validationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _validationHelper = validationHelper;
        }

        /// <summary>
        /// Loads the requested template of the portfolio's policies and updates its name, descriptions
        /// and visibility, only if the new content passes validation.
        /// </summary>
        public virtual async Task<UpdateTemplateCommandResponse> HandleAsync(UpdateTemplateCommand command)
        {
            var commandResponse = new UpdateTemplateCommandResponse();
            var dbContext = _dbContextFactory.Get<ICaseTemplateDbContext>();
            // The template is looked for among the policies of PortfolioId (the template list
            // gives no PolicyId, so command.PolicyId is not used).
            var policyIds = dbContext.Policies.Where(p => p.PortfolioId == command.PortfolioId).Select(p => p.PolicyId);

            // Only the requested template (the first one when no TemplateId is given) is touched,
            // with its contents loaded so they can be edited in place. If none is found, nothing is
            // validated or saved and an empty response is returned.
            var dbTransaction = await dbContext.Templates.Include(t => t.TemplateContents).FirstOrDefaultAsync(ct => policyIds.Contains(ct.PolicyId) && (command.TemplateId == 0 || ct.TemplateId == command.TemplateId));
            if (dbTransaction != null)
            {
                // Validation runs on a detached TemplateContent built from the command, so a
                // rejected update leaves the tracked entity unchanged.
                var convertedContent = new TemplateContent
                {
                    TemplateName = command.TemplateName,
                    ShortDescription = command.ShortDescription,
                    LongDescription = command.LongDescription
                };
                var messages = await _validationHelper.ValidateEntityAsync(convertedContent, EntityType.CaseTemplateDetails, new[] { "TemplateSaveDetails" });
                commandResponse.ValidationMessages.AddRange(messages);

                // Any validation message, of whatever severity, stops the update before anything
                // is modified.
                if (commandResponse.ValidationMessages.Any())
                {
                    return commandResponse;
                }

                dbTransaction.Visibility = command.Visibility;

                // Only the first content row is updated. A template with no content rows makes
                // this null and the next line throws.
                var dbTransactionContent = dbTransaction.TemplateContents.FirstOrDefault();
                dbTransactionContent.LongDescription = command.LongDescription;
                dbTransactionContent.ShortDescription = command.ShortDescription;
                dbTransactionContent.TemplateName = command.TemplateName;

                // SaveChangesAsync(false) is a project overload of the context; the meaning of the
                // flag is defined there.
                await dbContext.SaveChangesAsync(false);
            }
            return commandResponse;
        }
    }
    public class UpdateTemplateCommandResponse : CommandResponseWithValidation
    {
        public int PortfolioTemplateId { get; set; }
        public int PortfolioId { get; set; }
    }
}
