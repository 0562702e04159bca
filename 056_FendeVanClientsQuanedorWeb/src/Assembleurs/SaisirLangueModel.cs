/*
 * Builds the language entry view model, copying policyId and converting the core Langue enum to
 * the UI one. Anglais maps to Anglais, and every other core value, not just Francais, maps to
 * Francais.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using Langue = FendeVan.Clients.Quanedor.Core.Types.Enums.Langue;
using UILangue = FendeVan.Clients.Quanedor.Web.Types.UIEnums.Langue;

using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class SaisirLangueModel : ISaisirLangueModel
    {
        public Models.SaisirLangueModel Assembler(Langue langue, int policyId)
        {
            return new Models.SaisirLangueModel
            {
                Langue = langue == Langue.Anglais ? UILangue.Anglais : UILangue.Francais,
                PolicyId = policyId
            };
        }
    }
}
