/*
 * Result of an equivalent-age calculation: optional age, sex as an integer code and smoker status.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse
{
    public class CalculAgeEquivResponse : ICalculAgeEquivResponse
    {
        public int? Age { get; set; }
        public int? Sexe { get; set; }
        public bool? StatutFumeur { get; set; }
    }
}
