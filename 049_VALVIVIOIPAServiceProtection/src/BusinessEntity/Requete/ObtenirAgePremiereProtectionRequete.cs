/*
 * Asks for the first-protection age of one policy by id.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ObtenirAgePremiereProtectionRequete : IObtenirAgePremiereProtectionRequete
    {
        public int PolicyId { get; set; }
    }
}
