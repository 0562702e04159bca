/*
 * Holds the age at the first protection; it is not nullable, so an unset value reads 0.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse
{
    public class ObtenirAgePremiereProtectionReponse : IObtenirAgePremiereProtectionReponse
    {
        public int AgePremiereProtection { get; set; }
    }
}
