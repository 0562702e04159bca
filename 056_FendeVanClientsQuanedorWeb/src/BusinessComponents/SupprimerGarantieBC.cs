/*
 * Deletes a protection from a policy through the IGarantie service. After the deletion completes,
 * it sends two SignalR updates in turn: one to uncheck the protection, one to remove summary
 * messages keyed by it.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using AutoMapper;
using Microsoft.AspNet.SignalR.Hubs;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
  public class SupprimerGarantieBC : ISupprimerGarantieBC
  {
    private readonly IGarantie _serviceGarantie;
    private readonly IHub _hub;
    public SupprimerGarantieBC(IGarantie serviceGarantie, IHub hub)
    {
      _serviceGarantie = serviceGarantie;
      _hub = hub;
    }

    public async Task SupprimerGarantie(FieldChangeInputModel fieldChangeModel)
    {
      // EntityId.Value throws InvalidOperationException when the model has no entity id, before
      // the service is called.
      var retourSupprimerGarantie = await _serviceGarantie.SupprimerGarantieAsync(new SupprimerGarantieRequete
      {
        PoliceId = fieldChangeModel.PolicyId,
        ProtectionId = fieldChangeModel.EntityId.Value
      });

      // The flag is true when the result reports either RootAEteSupprime or GarantieEstRoot.
      _hub.Clients.Client(null).DecocherGarantie(fieldChangeModel.EntityId, retourSupprimerGarantie.Donnees.RootAEteSupprime || retourSupprimerGarantie.Donnees.GarantieEstRoot);

      RetirerMessagesGarantie(fieldChangeModel);
    }

    private void RetirerMessagesGarantie(FieldChangeInputModel fieldChangeModel)
    {
      var typeGarantie = Mapper.Map<FendeVan.Core.Infrastructure.Types.Enums.EntityType, IPAEntityType>(FendeVan.Core.Infrastructure.Types.Enums.EntityType.Garantie);
      // The prefix ends with an underscore, so id 12 does not also match messages for id 123.
      var prefixAll = $"{typeGarantie}_{fieldChangeModel.EntityId}_";
      _hub.Clients.Client(null).RetirerMessageSommaireDebutePar(prefixAll);
    }
  }
}
