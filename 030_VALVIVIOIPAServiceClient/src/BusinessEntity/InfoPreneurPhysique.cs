/*
 * Carries a natural-person policyholder's participant id, first name and last name as plain
 * settable properties, without checks.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Client.BusinessEntity
{
    public class InfoPreneurPhysique : IInfoPreneurPhysique
    {
        public int participantId { get; set; }
        public string PrenomPreneur { get; set;}
        public string NomPreneur { get; set; }

    }
}
