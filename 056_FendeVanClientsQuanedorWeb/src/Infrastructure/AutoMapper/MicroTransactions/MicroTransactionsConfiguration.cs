/*
 * Registers the AutoMapper maps that turn a single field-change input into an update command for
 * each section, by calling each section's Configure in turn against the shared
 * AutoMapperConfiguration.Store; it must run before any of these maps is used.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions
{
    public static class MicroTransactionsConfiguration
    {
        public static void Configure()
        {
            UpdatePlanDetailsConfig.Configure();
            UpdateCoverageConfig.Configure();
            UpdateParticipantConfig.Configure();
            UpdateEntrepriseConfig.Configure();
            UpdateReportConfig.Configure();
        }
    }
}
