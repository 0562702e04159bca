/*
 * Parameters for creating a protection: policy and connection ids, product code, insured id and
 * type, waiting period, maximum annuity amount, permanent surcharge and a notification flag.
 * Fields that may be omitted are nullable.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class CreerProtetionRequete : ICreerProtectionRequete
    {
        public int PoliceId { get; set; }
        public string ConnectionId { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// Resolves to the enum selected by the alias above, not the one in the constants
        /// namespace.
        /// </summary>
        public PolicyProductType? Famille { get; set; }
        public int AssureId { get; set; }
        public string PeriodeAttente { get; set; }
        public decimal? MontantMaximumRente { get; set; }
        public bool DoitEffectuerNotification { get; set; }
        public InsuredType? TypeAssure { get; set; }
        public int? SurprimePerm { get; set; }
    }
}
