using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using VALVIVIO.IPA.Service.Produit.Interface.Service;

namespace FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Queries
{
    /// <summary>
    /// Returns the policy products of the platform from the product service; a failed service
    /// call gives an empty list.
    /// </summary>
    [Bind]
    public class FamilleProduitsQueryHandler : IRequestHandler<FamilleProduitsQuery, IEnumerable<PolicyProduct>>
    {
        private readonly IProduitPolice _serviceProduitPolice;

        public FamilleProduitsQueryHandler(IProduitPolice serviceProduitPolice)
        {
            _serviceProduitPolice = serviceProduitPolice;
        }

        public IEnumerable<PolicyProduct> Handle(FamilleProduitsQuery request)
        {
            var reponse = _serviceProduitPolice.ObtenirProduitsPourCodePateforme(request.CodePlateforme);
            return reponse.EstSucces && reponse.Donnees != null ? reponse.Donnees : new List<PolicyProduct>();
        }
    }
}
