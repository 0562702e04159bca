namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    /// <summary>
    /// User summary returned in sequences by the workflow IUtilisateur search: id, names, email,
    /// and centre and network description strings.
    /// </summary>
    public interface IUtilisateur
    {
        int Id { get; set; }
        string Prenom { get; set; }
        string Nom { get; set; }
        string DescriptionCentreFinancier { get; set; }
        string DescriptionReseau { get; set; }
        string Courriel { get; set; }
    }
}
