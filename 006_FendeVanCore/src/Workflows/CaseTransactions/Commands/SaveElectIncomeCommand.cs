/*
 * Request for the ElectIncome save handler; it carries the general save command's fields plus a
 * policy id.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Notifications;
using FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class SaveElectIncomeCommand : SaveCaseTransactionCommand
    {
        /// <summary>
        /// Used by the handler to look up existing transactions, the illustration state and the
        /// policy row.
        /// </summary>
        public int PolicyId { get; set; }
    }
}
