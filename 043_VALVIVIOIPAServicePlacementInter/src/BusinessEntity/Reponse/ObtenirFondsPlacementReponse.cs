/*
 * Holds the IPAPlacement list that ObtenirFondsPlacement returns for the request's IdPolice and
 * Langue.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse
{
    public class ObtenirFondsPlacementReponse
    {
        public List<IPAPlacement> ListePlacement { get; set; }
    }
}
