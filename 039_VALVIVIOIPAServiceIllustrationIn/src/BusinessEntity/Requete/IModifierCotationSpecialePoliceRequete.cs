namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ModifierCotationSpecialePolice: a PoliceId plus the three-flag
    /// ICotationSpecialePolice object.
    /// </summary>
    public interface IModifierCotationSpecialePoliceRequete
    {
        int PoliceId { get; set; }

        ICotationSpecialePolice CotationSpecialePolice { get; set; }
    }
}
