/*
 * Contract for fund and portfolio edits on a policy. idPlacement and codePortefeuille are
 * nullable, and ObtenirViewPortefeuille is the only synchronous member.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface IDepotEtPlacement
    {
        Task SupprimerFonds(int idPolice, int? idPlacement);
        Task<FondViewModel> AjouterFondViewModel(int idPolice);
        Task<PortefeuilleViewModel> ChangementPortefeuilleViewModel(int idPolice, int? codePortefeuille);
        Task ModifierFond(FieldChangeInputModel fieldChangeModel);
        PortefeuilleViewModel ObtenirViewPortefeuille(int idPolice);
    }
}
