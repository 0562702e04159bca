using QuanedorCoverageProductCode = FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode;

namespace VALVIVIO.IPA.Service.Protection
{
    /// <summary>
    /// Codes de produit des options (CovOptionProduct) que le service de protection compare.
    /// </summary>
    public static class CovOptionProductCode
    {
        /// <summary>
        /// L'option autonomie offerte en complément de la protection.
        /// </summary>
        public const FendeVan.Core.Models.Constants.CoverageProductCode AutonomieComplementaire = QuanedorCoverageProductCode.OptionAutonomie;
    }
}
