namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    /// <summary>
    /// Pairs a report option id and an agent id with one string value.
    /// </summary>
    public interface IPreferenceUtilisateur
    {
        int optionRapportId { get; set; }
        int agentId { get; set; }
        string valeur { get; set; }
    }
}
