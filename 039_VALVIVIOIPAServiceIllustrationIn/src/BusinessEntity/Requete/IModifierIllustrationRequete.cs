using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ModifierIllustration: portfolio and police ids, NomIllustration, a nullable integer
    /// Status and a product code string.
    /// </summary>
    public interface IModifierIllustrationRequete
    {
        int PortfolioId { get; set; }
        int PoliceId { get; set; }
        string NomIllustration { get; set; }
        int? Status { get; set; }
        string PolicyProductCode { get; set; }
    }
}
