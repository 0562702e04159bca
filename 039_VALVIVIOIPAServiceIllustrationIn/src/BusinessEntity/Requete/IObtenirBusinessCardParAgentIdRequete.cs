namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ObtenirCoordonneesRepresentant, selecting by one integer AgentId.
    /// </summary>
    public interface IObtenirBusinessCardParAgentIdRequete
    {
        int AgentId { get; set; }
    }
}
