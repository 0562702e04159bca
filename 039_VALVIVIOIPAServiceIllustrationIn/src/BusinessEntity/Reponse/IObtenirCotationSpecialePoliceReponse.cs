namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Mirrors the three flags of the entity ICotationSpecialePolice and adds a Plateforme string;
    /// ObtenirCotationsSpecialesPolice returns it.
    /// </summary>
    public interface IObtenirCotationSpecialePoliceReponse
    {
        bool EstCotationSpeciale { get; set; }
        bool AppliquerFraisPoliceSecondaire { get; set; }
        bool DesactiverCalculRabais { get; set; }
        string Plateforme { get; set; }
    }
}
