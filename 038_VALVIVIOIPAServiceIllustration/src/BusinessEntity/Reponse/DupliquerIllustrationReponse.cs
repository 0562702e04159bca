/*
 * Response holding the PortfolioId returned after an illustration duplication.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class DupliquerIllustrationReponse : IDupliquerIllustrationReponse
    {
        public int PortfolioId { get; set; }
    }
}
