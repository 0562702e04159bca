/*
 * Input for creating a benefit for an insured on a policy, with optional product code, waiting
 * period and maximum annuity.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class CreerPrestationRequete
    {
        public CreerPrestationRequete()
        {
            // Notifications run by default; a caller must set this to false to skip them.
            this.EffectuerNotifications = true;
        }
        public int PoliceId { get; set; }

        public int AssureId { get; set; }

        public int? ProductCode { get; set; }

        public bool EffectuerNotifications { get; set; }

        public string PeriodeAttente { get; set; }

        public int? MontantMaximumRente { get; set; }
    }
}
