/*
 * Policy entity, in the lowercase police property, plus the DureeGRPTropElevee int for CPP needs
 * checks.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ValiderBesoinsCPPRequete
    {
        public IPAPolicyEx police { get; set; }
        public int DureeGRPTropElevee { get; set; }
    }
}
