/*
 * Builds the one summary block shown for a health-care premium. Assembler first calls
 * AssemblerProtection, which merges every base coverage into one protection line. It then calls
 * AssemblerAvenants, which appends one line per distinct rider product to the same list. The
 * block's own premiums come from the case summary response, not from its lines. The payment mode
 * decides whether each line shows the modal or the annual premium. The regime text for the main
 * line is found by looking up the product through the injected product service.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.Service;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class SommaireDetailPrimeSoinsSante : ISommaireDetailPrimeSoinsSante
    {
        /// <summary>
        /// Used only by ObtenirRegime to fetch the product definition that holds the regime code.
        /// </summary>
        private readonly IProduitProtection _produitProtection;

        public SommaireDetailPrimeSoinsSante(IProduitProtection produitProtection)
        {
            _produitProtection = produitProtection;
        }
        
        public List<SommaireBlocViewModel> Assembler(IEnumerable<CoverageSummaryInformation> dataCoverages, IEnumerable<CoverageOptionSummaryInformation> coveragesOptions, 
                                                                    PaymentMode paymentMode, Dictionary<int, MontantPrime> primesParIdAvenants,
                                                                    CaseSummaryQueryResponse caseSummaryQueryResponse)
        {
            // The main protection is created first so that it is index 0; AssemblerAvenants only
            // appends after it.
            List<Models.SommaireProtectionViewModel> protections = new List<Models.SommaireProtectionViewModel> { AssemblerProtection(dataCoverages, paymentMode) };
            AssemblerAvenants(coveragesOptions, paymentMode, primesParIdAvenants, protections);

            List<SommaireBlocViewModel> ret = new List<SommaireBlocViewModel>
            {
                new SommaireBlocViewModel
                {
                    // TypeProtection is read from the first coverage, so an empty dataCoverages
                    // throws from First() both here and in AssemblerProtection.
                    PrimeModale = caseSummaryQueryResponse.MonthlyPremium,
                    PrimeAnnuelle = caseSummaryQueryResponse.YearlyPremium,
                    TypeProtection = dataCoverages.First().CoverageInfo.CoverageLivesType,
                    Protections = protections
                }
            };
            return ret;
        }

        private static void AssemblerAvenants(IEnumerable<CoverageOptionSummaryInformation> coveragesOptions, PaymentMode paymentMode,
                                                                                     Dictionary<int, MontantPrime> primesParIdAvenants,
                                                                                     List<Models.SommaireProtectionViewModel> protections)
        {
            // GroupBy followed by First keeps one option per product code, the first one met in
            // input order, and the survivors are then sorted by Sequence. For example, inputs
            // (code 12, seq 3), (code 12, seq 1), (code 5, seq 2) keep seq 3 and seq 2 and emit
            // code 5 first. The premium lookup throws KeyNotFoundException if primesParIdAvenants
            // lacks the coverage id, and .Value throws if the id is null.
            protections.AddRange(coveragesOptions.GroupBy(x => x.CoverageInfo.ProductCode).Select(x => x.First()).OrderBy(x => x.Sequence).Select(x =>
                new Models.SommaireProtectionViewModel
                {
                    Nom = Labels.ResourceManager.GetString(string.Format("avenant.{0}.abrg", (int)x.CoverageInfo.ProductCode)),
                    CoverageId = x.CoverageInfo.CoverageId.Value,
                    Prime = paymentMode==PaymentMode.Monthly ? primesParIdAvenants[x.CoverageInfo.CoverageId.Value].PrimeModale : primesParIdAvenants[x.CoverageInfo.CoverageId.Value].PrimeAnnuelle,
                    Detail = Labels.ResourceManager.GetString(string.Format("regimeavenant.{0}.abg", x.CoverageInfo.CodeProduitSupplementaire.ToString()))
                }));
        }

        private Models.SommaireProtectionViewModel AssemblerProtection(IEnumerable<CoverageSummaryInformation> dataCoverages, PaymentMode paymentMode)
        {
            // The first coverage supplies the name, id and regime. The premium is summed over all
            // coverages: monthly premiums of 10 and 15 give 25. The insureds of every coverage are
            // flattened into one list.
            var premiereProtection = dataCoverages.First();

            var protection =
                new Models.SommaireProtectionViewModel
                {
                    Nom = ResourceHelper.GetLabel(string.Format("produit.{0}.abrg", premiereProtection.CoverageInfo.CodeProtection)),
                    CoverageId = premiereProtection.CoverageInfo.CoverageId,
                    TypeCouverture = CoverageType.Coverage,
                    Prime = paymentMode == PaymentMode.Monthly ? dataCoverages.Sum(x => x.PrimeModale) : dataCoverages.Sum(x => x.PrimeAnnuelle),
                    Detail = ObtenirRegime(premiereProtection),
                    Assures = dataCoverages.SelectMany(x => x.CoverageInfo.Clients).Select(x =>
                         new SommaireAssureViewModel
                         {
                             Nom = x.LastName,
                             Prenom = x.FirstName,
                             Initiale = x.Initiale,
                             ClientId = x.InsuredId
                         }).ToList()
                };

            return protection;
        }

        private string ObtenirRegime(CoverageSummaryInformation premiereProtection)
        {
            // The returned Donnees must be a CoverageProduct, or the cast throws
            // InvalidCastException.
            var produit = (CoverageProduct)_produitProtection.ObtenirProduit(premiereProtection.CoverageInfo.ProductCode, true).Donnees;
            dynamic ipaRegime = produit.OLifEExtension.IPARegime;
            // The switch on a dynamic value compares at runtime. "B" maps to the base label and
            // "E" to the extended label. Any other value, null included, throws, so the summary
            // fails instead of showing a blank regime.
            switch (ipaRegime)
            {
                case "B":
                    return Labels.sommaire_santeplus_base;
                case "E":
                    return Labels.sommaire_santeplus_etendu;
                default:
                    throw new System.InvalidOperationException();
            }
        }
    }
}
