using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input to each of the five ObtenirPortfolio methods: an AgentId and a list of PortfolioIds.
    /// </summary>
    public interface IObtenirPortfolioRequete
    {
        int AgentId { get; set; }
        List<int> PortfolioIds { get; set; }
    }
}
