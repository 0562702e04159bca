/*
 * Declares building the special-rating response object from one stored policy record.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface IObtenirCotationSpecialeRequete
    {
        IObtenirCotationSpecialePoliceReponse AssemblerCotationsSpeciales(IPAPolicyEx policyBD);
    }
}
