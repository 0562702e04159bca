/*
 * Reads a policy's special quotations as a sequence of concrete ObtenirCotationSpecialeReponse
 * results, and modifies one through an IModifierCotationRequete. The modify call returns the
 * IModifierCotationSpecialeReponse interface, which holds the new adjustments and equivalent
 * values.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface ICotationSpeciale
    {
        Task<ReponseService<IEnumerable<ObtenirCotationSpecialeReponse>>> ObtenirCotationsSpeciale(IObtenirCotationSpecialeRequete requete);
        Task<ReponseService<IModifierCotationSpecialeReponse>> ModifierCotationSpeciale(IModifierCotationRequete requete);
    }
}
