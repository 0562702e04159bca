/*
 * Reads a stored policy's special-quotation flags into a response, copying the three flags
 * unchanged and reporting the policy product code as Plateforme.
 */
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Assembleur
{
    public class ObtenirCotationSpecialeRequete : IObtenirCotationSpecialeRequete
    {
        public Interface.BusinessEntity.Reponse.IObtenirCotationSpecialePoliceReponse AssemblerCotationsSpeciales(IPAPolicyEx policyBD)
        {
            // No other policy data is read, so the response carries only these four values.
            return new ObtenirCotationSpecialeReponse()
            {
                AppliquerFraisPoliceSecondaire = policyBD.AppliquerFraisPoliceSecondaire,
                DesactiverCalculRabais = policyBD.DesactiverCalculRabais,
                EstCotationSpeciale = policyBD.EstCotationSpeciale,
                Plateforme = policyBD.PolicyProductCode
            };
        }
    }
}
