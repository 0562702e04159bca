namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Insured roles stored as a byte, so every value must stay between 0 and 255; the numbering
    /// skips 10, 11 and 14 to 17.
    /// </summary>
    public enum InsuredType:byte
    {
        Unknown = 0,
        Primary = 1,
        Other = 2,
        Child = 3,
        Employer = 4,
        Spouse = 5,
        Joint = 6,
        Additional = 7,
        Accidental = 8,
        Amprunteur = 9,
        Courtier = 12,
        Customer = 13,
        Secondary = 18,
        Titulaire = 19,
        TitulaireOption = 20
    }
}
