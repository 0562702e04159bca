/*
 * Result of ObtenirParticipation in both interfaces, returning the IPAParticipation model together
 * with integer base and total insurance amounts.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation
{
    public class ObtenirParticipationReponse
    {
        public IPAParticipation Participation { get; set; }

        public int MontantAssuranceBase { get; set; }

        public int MontantAssuranceTotal { get; set; }
    }
}
