/*
 * Cotation workflow contract with two parameterless reads and two updates from a
 * FieldChangeInputModel. Only the regular update returns a CotationViewModel; the special police
 * update returns nothing.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface
{
    public interface ICotation
    {
        Task<CotationViewModel> ObtenirViewModel();
        Task<CotationSpecialePoliceModel> ObtenirCotationSpecialePolice();
        Task<CotationViewModel> MettreAJourCotation(FieldChangeInputModel fieldChangeModel);
        Task MettreAJourCotationSpecialePolice(FieldChangeInputModel fieldChangeModel);
    }
}
