/*
 * Pairs a policy id with a matching reference number, paid and source transit strings, and an
 * origin code.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ApparierReferenceRequete : IApparierReferenceRequete
    {
        public int PoliceId { get; set; }

        public string NumeroReferenceAppariement { get; set; }

        public string TransitRemunere { get; set; }

        public string TransitSource { get; set; }

        public string CodeOrigineCapsil { get; set; }
    }
}
