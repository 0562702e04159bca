/*
 * Changes to an illustration: name, portfolio, policy, optional status and product code, all
 * settable.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ModifierIllustrationRequete : IModifierIllustrationRequete
    {
        public string NomIllustration { get; set; }

        public int PortfolioId { get; set; }

        public int PoliceId { get; set; }

        /// <summary>
        /// Nullable, so a status can be left null.
        /// </summary>
        public int? Status { get; set; }

        public string PolicyProductCode { get; set; }
    }
}
