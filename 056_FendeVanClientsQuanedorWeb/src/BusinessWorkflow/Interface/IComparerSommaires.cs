/*
 * Contract with two asynchronous request/response pairs: one yields a PDF comparison of summaries,
 * the other creates the XML for a comparison report.
 */
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IComparerSommaires
    {
        Task<ObtenirPDFComparaisonSommairesReponse> ObtenirPDFComparaisonSommaires(ObtenirPDFComparaisonSommairesRequete requete);
        Task<CreerXMLRapportComparaisonReponse> CreerXMLRapportComparaison(CreerXMLRapportComparaisonRequete requete);
    }
}
