/*
 * Request with an agent id and a list of portfolio ids, null until assigned.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirPortfolioRequete : IObtenirPortfolioRequete
    {
        public List<int> PortfolioIds { get; set; }
        public int AgentId { get; set; }
    }
}
