/*
 * Carries back the single IPAPlacement produced by AjouterFondPlacement.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse
{
    public class AjouterFondPlacementReponse
    {
        public IPAPlacement Placement { get; set; }

    }
}
