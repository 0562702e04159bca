namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ActualiserPreferenceUtilisateur; it names the option by reportId plus
    /// reportOptionKey rather than by an option id.
    /// </summary>
    public interface IActualiserPreferenceUtilisateurRequete
    {
        int reportId { get; set; }

        string reportOptionKey { get; set; }

        int agentId { get; set; }

        string valeur { get; set; }
    }
}
