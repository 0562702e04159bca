/*
 * Input carrying only the IPAPolicyEx policy used to determine the rate.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public class DeterminerTauxENHRequete
    {
        public IPAPolicyEx Police { get; set; }
    }
}
