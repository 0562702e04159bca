/*
 * Sets up savings for a policy with an optional deposit mode, which may be left null.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class InitialiserEpargneRequete : IInitialiserEpargneRequete
    {
        public int PoliceId { get; set; }

        public ModeDepot? ModeDepot { get; set; }
    }
}
