/*
 * Returns the list of IPAPlacement entries that InitialiserFondPlacement yields for the request's
 * IdPolice.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse
{
    public class InitialiserFondPlacementReponse
    {
        public List<IPAPlacement> ListePlacement { get; set; }
    }
}
