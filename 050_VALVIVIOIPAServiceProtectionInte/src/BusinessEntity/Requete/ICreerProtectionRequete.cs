using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Only PoliceId and AssureId are required ints; the family, annuity amount and insured type
    /// may be left null.
    /// </summary>
    public interface ICreerProtectionRequete
    {
        int PoliceId { get; set; }
        string ConnectionId { get; set; }
        string ProductCode { get; set; }
        PolicyProductType? Famille { get; set; }
        bool DoitEffectuerNotification { get; set; }
        int AssureId { get; set; }
        string PeriodeAttente { get; set; }
        decimal? MontantMaximumRente { get; set; }
        InsuredType? TypeAssure { get; set; }
        /// <summary>
        /// Surprime permanente de l'assuré sur la nouvelle protection (celle de la prestation existante).
        /// </summary>
        int? SurprimePerm { get; set; }
    }
}
