/*
 * Pushes an enterprise's updated company name to one SignalR connection. The domain enterprise is
 * mapped to its view model, and the requested information kind then decides which client callbacks
 * are invoked.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using Microsoft.AspNet.SignalR.Hubs;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers
{
    public class RefreshEntrepriseNotificationHandlerHelper : IRefreshEntrepriseNotificationHandlerHelper
    {
        private readonly IMediator _mediator;

        public RefreshEntrepriseNotificationHandlerHelper(IMediator mediator)
        {
            _mediator = mediator;
        }

        public async Task RefreshEntrepriseInformation(IPAEntreprise entreprise, EntrepriseInformation entrepriseInfo, string connectionId, IHub hub)
        {
            // The static AutoMapper configuration must already have a map from IPAEntreprise to
            // EntrepriseViewModel, or Map throws. The mapping runs whatever the information kind.
            var itemEntreprise = Mapper.Map<IPAEntreprise, EntrepriseViewModel>(entreprise);
            switch (entrepriseInfo)
            {
                // Both callbacks go to the same connection with the same id and name. Values other
                // than RaisonSocialeNom send nothing.
                case EntrepriseInformation.RaisonSocialeNom:
                    hub.Clients.Client(connectionId).RefreshEntrepriseRaisonSociale(itemEntreprise.EntrepriseId, itemEntreprise.RaisonSocialeNom);
                    hub.Clients.Client(connectionId).RefreshPreneurEntrepriseRaisonSociale(itemEntreprise.EntrepriseId, itemEntreprise.RaisonSocialeNom);
                    break;
                case EntrepriseInformation.TypeRaisonSociale:
                    break;
            }
        }
    }
}
