/*
 * Three independent pricing flags for a policy. ObtenirCotationSpecialeReponse repeats the same
 * three flags and adds Plateforme.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class CotationSpecialePolice : Interface.BusinessEntity.ICotationSpecialePolice
    {
        public bool AppliquerFraisPoliceSecondaire { get; set; }
        public bool DesactiverCalculRabais { get; set; }
        public bool EstCotationSpeciale { get; set; }
    }
}
