/*
 * Carries a legal-person policyholder's id and business name as plain settable properties, without
 * validation.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Client.BusinessEntity
{
    public class InfoPreneurMorale : IInfoPreneurMorale
    {
        public int PersonneMoraleId { get; set; }
        public string RaisonSociale { get; set; }
    }
}
