/*
 * Plain data holder for the result of saving a case template. Validation messages come from the
 * CommandResponseWithValidation base, and it adds the template and portfolio ids. Whichever
 * handler returns it fills those ids.
 */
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
    public class SaveCaseTemplateCommandResponse : CommandResponseWithValidation
    {
        public int PortfolioTemplateId { get; set; }
        public int PortfolioId { get; set; }
    }
}
