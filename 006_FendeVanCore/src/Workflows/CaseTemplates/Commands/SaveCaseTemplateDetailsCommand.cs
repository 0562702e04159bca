/*
 * Creates a new case template from a save request. The handler first resolves the policy, falling
 * back to the portfolio's first policy. It then builds a Template holding one TemplateContent with
 * the requested name and descriptions. Finally it adds the template through the Common-schema
 * context and saves once, returning a response with PortfolioTemplateId set.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class SaveCaseTemplateDetailsCommand : IAsyncRequest<SaveCaseTemplateDetailsCommandResponse>
    {
        public string TemplateName { get; set; }
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public int AgentId { get; set; }
        
        public string TemplateShortDescription { get; set; }
        public string TemplateLongDescription { get; set; }

        public CaseTemplateVisibility Visibility { get; set; }
    }

    [Bind]
    public class SaveCaseTemplateDetailsCommandHandler :
        IAsyncRequestHandler<SaveCaseTemplateDetailsCommand, SaveCaseTemplateDetailsCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public SaveCaseTemplateDetailsCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<SaveCaseTemplateDetailsCommandResponse> HandleAsync(SaveCaseTemplateDetailsCommand command)
        {
            var response = new SaveCaseTemplateDetailsCommandResponse();

            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // This context only serves the policy lookup below. The new template is added to and
            // saved through the Common-schema context above.
            var caseTemplateDbContext = _dbContextFactory.Get<ICaseTemplateDbContext>();

            // A PolicyId of 0 means none was given, so the portfolio's first policy is used.
            // FirstAsync throws when the portfolio has no policies, so nothing is saved then.
            var policyId = command.PolicyId == 0 ? await caseTemplateDbContext.Policies.Where(p => p.PortfolioId == command.PortfolioId).Select(p => p.PolicyId).FirstAsync() : command.PolicyId;
            // Every content created here is tagged fr-FR, whatever the request's language.
            var templateContent = new TemplateContent
            {
                LongDescription = command.TemplateLongDescription,
                ShortDescription = command.TemplateShortDescription,
                TemplateName = command.TemplateName,
                Language = "fr-FR"
            };

            var template = new Template
            {
                AgentId = command.AgentId,
                PolicyId = policyId,
                Visibility = command.Visibility
            };

            // The content hangs off the template's collection, so adding the template brings both
            // into the context and the single save writes both.
            template.TemplateContents.Add(templateContent);

            dbContext.Templates.Add(template);

            await dbContext.SaveChangesAsync(false);

            response.PortfolioTemplateId = command.PortfolioId;

            return response;
        }
    }

    public class SaveCaseTemplateDetailsCommandResponse : CommandResponse
    {
        public int PortfolioTemplateId { get; set; }
    }
}
