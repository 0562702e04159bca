/*
 * Thin facade over two services. Changing the product platform goes through an illustration
 * modification request. The health-care discount toggle is passed straight to the policy service.
 * No state is kept beyond the two injected services.
 */
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class Police : Interface.IPolice
    {
        private readonly IIllustration _illustration;
        private readonly IPolice _police;

        public Police(IIllustration illustration, IPolice police)
        {
            _illustration = illustration;
            _police = police;
        }

        public async Task ModifierPlateFormeProduit(int policeId, string policyProductCode)
        {
            // Only the policy id and product code are set; every other request field keeps its
            // default.
            IModifierIllustrationRequete requete = new ModifierIllustrationRequete
            {
                PoliceId = policeId, PolicyProductCode = policyProductCode,
            };

            await _illustration.ModifierIllustration(requete);
        }

        public async Task ModifierRabaisSoinsSante(int policeId, bool estRabaisApplique)
        {
            await _police.ModifierRabaisSoinsSante(policeId, estRabaisApplique);
        }
    }
}
