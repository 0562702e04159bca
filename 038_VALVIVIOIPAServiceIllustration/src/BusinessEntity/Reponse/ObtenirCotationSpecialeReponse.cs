/*
 * Implements IObtenirCotationSpecialePoliceReponse with the three flags of CotationSpecialePolice,
 * plus the platform as a string.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class ObtenirCotationSpecialeReponse : IObtenirCotationSpecialePoliceReponse
    {
        public bool AppliquerFraisPoliceSecondaire { get; set; }
        public bool DesactiverCalculRabais { get; set; }
        public string Plateforme { get; set; }
        public bool EstCotationSpeciale { get; set; }
    }
}
