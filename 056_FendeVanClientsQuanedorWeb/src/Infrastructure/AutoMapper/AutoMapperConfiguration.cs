/*
 * Gathers the web application's object maps into the configuration expression taken from the core
 * library, then has the core library build from it. Store is set first. Each mapper then adds its
 * maps to that same expression in turn. The core Initialize runs only after every mapper has run,
 * so it receives the full set of maps.
 */
using System.Web;
using AutoMapper;
using AutoMapper.Configuration;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Notifications;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public static class AutoMapperConfiguration
    {
        public static void Configure()
        {
            // AutoMapper 8 takes the maps through Initialize: each mapper adds its maps to Store.
            Store = FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Store;
            // Store must already be set before these calls, since mappers such as EntrepriseMapper
            // add their maps through AutoMapperConfiguration.Store and would otherwise find it
            // unset.
            GlobalConfig.Configure();
            RepresentantMapper.Configure();
            IllustrationMapper.Configure();
            ClientMapper.Configure();
            PreneurMapper.Configure();
            EntrepriseMapper.Configure();
            UpdateInsuredMapper.Configure();
            UpdateParticipantMapper.Configure();            
            SommaireMapper.Configure();
            RapportMapper.Configure();    
            ValidationConfig.Configure();
            MicroTransactionsConfiguration.Configure();
            NotificationConfiguration.Configure();
            RechercheIllustrationMapper.Configure();
            SauvegarderModifierIllustrationMapper.Configure();
            FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Initialize();
        }

        /// <summary>
        /// The maps being registered by Configure.
        /// </summary>
        public static MapperConfigurationExpression Store { get; private set; }
    }
}
