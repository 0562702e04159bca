/*
 * Request holding one agent id.
 */
namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirBusinessCardParAgentIdRequete : Interface.BusinessEntity.Requete.IObtenirBusinessCardParAgentIdRequete
    {
        public int AgentId { get; set; }
    }
}
