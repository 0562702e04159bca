namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// An insurer company choice linked to an agent id. It is used when choosing a company.
    /// </summary>
    public class AssureurModelView
    {
        public AssureurModelView()
        {

        }
        /// <summary>
        /// Identifiant du la compagnie
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Agent id du la compagnie
        /// </summary>
        public int AgentId { get; set; }

        /// <summary>
        /// Nom de la compagnie
        /// </summary>
        public string Nom { get; set; }
    }
}
