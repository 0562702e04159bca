/*
 * Sends an added-or-removed entity notification to the SignalR hub notification registered under a
 * key derived from the entity. Enterprises use the key Entreprise, and most other types use their
 * enum name. Coverages of type Option are split by the category of their parent coverage's
 * product: "CI" picks Option_MaladieGrave and any other value picks Option. On an addition the
 * parent product comes from the entity's own object graph. On a removal the policy and its
 * coverages are read again from the DATA schema.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Entities.Common
{
    public class EntityAddedOrRemovedNotificationHandler : IAsyncNotificationHandler<EntityAddedOrRemovedNotification>
    {
        private readonly IHubNotificationFactory _hubNotificationFactory;
        private readonly IHub _planDesignHub;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitGarantie _serviceProduitGarantie;

        public EntityAddedOrRemovedNotificationHandler(IHub planDesignHub, 
                                                       IHubNotificationFactory hubNotificationFactory, 
                                                       IProduitProtection serviceProduitProtection,
                                                       IFendeVanDbContextFactory dbContextFactory,
                                                       IProduitGarantie serviceProduitGarantie)
        {
            _planDesignHub = planDesignHub;
            _hubNotificationFactory = hubNotificationFactory;
            _serviceProduitProtection = serviceProduitProtection;
            _dbContextFactory = dbContextFactory;
            _serviceProduitGarantie = serviceProduitGarantie;
        }

        public async Task HandleAsync(EntityAddedOrRemovedNotification notification)
        {
            // Every branch below assigns this variable, and it is null only when the factory has
            // nothing registered for the chosen key.
            IHubNotification<object> entityAddedOrRemovedNotificationHandler;

            if (notification.EntityType == EntityType.Entreprise)
            {
                entityAddedOrRemovedNotificationHandler = _hubNotificationFactory.GetHubNotification<object>("Entreprise");
            }
            else if (notification.EntityType == EntityType.OptionalBenefit2)
            {
                // A non-coverage entity tagged OptionalBenefit2 throws an invalid cast here.
                if (((IPACoverageEx)notification.Entity).CoverageType == CoverageType.Option)
                {
                    // Starting empty means that any EntityAddRemoveType value other than Added or
                    // Removed skips both cases and ends on the generic Option key.
                    string categorieCouvertureParente = string.Empty;
                    IPACoverageEx couverture = ((IPACoverageEx)notification.Entity);

                    switch (notification.EntityAddRemoveType)
                    {
                        case EntityAddRemoveType.Added:
                            // On addition, the product code comes from the coverage's
                            // ParentCoverage navigation and the EstCotationSpeciale flag comes
                            // from its Policy, both passed to the product lookup.
                            categorieCouvertureParente = ((IPACoverageProductOLifEExtension)_serviceProduitProtection.ObtenirProduit(couverture.ParentCoverage.ProductCode, ((IPAPolicyEx)couverture.Policy).EstCotationSpeciale).Donnees.OLifEExtension).IPAFamilleProduit.IPACategorie;
                            break;

                        case EntityAddRemoveType.Removed:
                            // On removal, the parent is matched by ParentCoverageId against a
                            // policy loaded fresh from the DATA schema, and the context is
                            // disposed when this block ends.
                            using (var contexteBD = _dbContextFactory.Get(SchemaName.DATA) as IPAFendeVanDbContext)
                            {
                                // With proxies and lazy loading off, the coverages are available
                                // only because of the Include below, and removing it would leave
                                // the collection unloaded.
                                contexteBD.Configuration.ProxyCreationEnabled = false;
                                contexteBD.Configuration.LazyLoadingEnabled = false;
                                // FirstAsync throws if no policy row has the notification's
                                // PolicyId.
                                var police = await contexteBD.IPAPolicyEx
                                    .AsNoTracking()
                                    .Include(i => i.Coverages)
                                    .Where(x => x.PolicyId == notification.PolicyId)
                                    .FirstAsync();

                                // First throws if ParentCoverageId matches none of the loaded
                                // coverages.
                                CoverageProductCode parentProductCode = police.Coverages.First(f => f.CoverageId == couverture.ParentCoverageId).ProductCode;
                                categorieCouvertureParente = ((IPACoverageProductOLifEExtension)_serviceProduitProtection.ObtenirProduit(parentProductCode, police.EstCotationSpeciale).Donnees.OLifEExtension).IPAFamilleProduit.IPACategorie;
                            }
                            break;
                    }

                    // The comparison is exact and case-sensitive, so any other category, including
                    // the empty default, selects Option.
                    if (categorieCouvertureParente == "CI")
                    {
                        entityAddedOrRemovedNotificationHandler = _hubNotificationFactory.GetHubNotification<object>("Option_MaladieGrave");
                    }
                    else
                    {
                        entityAddedOrRemovedNotificationHandler = _hubNotificationFactory.GetHubNotification<object>("Option");
                    }
                }
                else
                    entityAddedOrRemovedNotificationHandler = _hubNotificationFactory.GetHubNotification<object>(notification.EntityType.ToString());
            }
            else 
                entityAddedOrRemovedNotificationHandler = _hubNotificationFactory.GetHubNotification<object>(notification.EntityType.ToString());

            if (entityAddedOrRemovedNotificationHandler != null)
            {
                // The same AutoMapper map is used whichever key was chosen, so the selected hub
                // notification must read what it needs from the generic NotificationParam.
                await entityAddedOrRemovedNotificationHandler.ExecuteNotification(AutoMapper.Mapper.Map<EntityAddedOrRemovedNotification, NotificationParam>(notification), _planDesignHub);
            }
        }
    }
}
