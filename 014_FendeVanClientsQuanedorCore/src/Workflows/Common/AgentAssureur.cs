/*
 * Links an agent, by AgentId, to an insurer record and its name.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Common
{
    public class AgentAssureur
    {
        public int IPA_AgentAssureurId { get; set; }

        public string IPA_Nom { get; set; }
        public int AgentId { get; set; }
    }
}
