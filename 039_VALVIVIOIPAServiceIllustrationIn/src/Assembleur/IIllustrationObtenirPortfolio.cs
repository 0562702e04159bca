/*
 * Declares how a sequence of stored portfolio records becomes a sequence of portfolio response
 * objects.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IIllustrationObtenirPortfolio
    {
        IEnumerable<IObtenirPortfolioReponse> AssemblerObtenirPortfolioReponse(IEnumerable<IPAPortfolioEx> portfolioBD);
    }
}
