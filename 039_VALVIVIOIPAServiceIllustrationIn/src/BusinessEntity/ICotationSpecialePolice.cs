/*
 * Groups three independent settable booleans; IModifierCotationSpecialePoliceRequete carries them
 * as one object.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public interface ICotationSpecialePolice
    {
        bool EstCotationSpeciale { get; set; }
        bool AppliquerFraisPoliceSecondaire { get; set; }
        bool DesactiverCalculRabais { get; set; }
    }
}
