/*
 * Builds the coverage and insured summary rows for a case summary. GetCoverageMiniInformationList
 * walks the given coverages inside one Local-schema context. For each coverage it first loads any
 * missing Insured references, then calls GetInsuredMiniInformationList, which reads
 * insuredCoverage.Insured directly, so that load has to come first. It then adds the coverage
 * number from the illustration utility service, the face amount from case transactions or the
 * solved amount, and the protection code from the product service. The two methods share no state
 * beyond the injected services.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.Helpers
{
    /// <summary>
    ///     Case Summary Query Helper
    /// </summary>
    /// <seealso cref="IIPACaseSummaryQueryHelper" />
    public class CaseSummaryQueryHelper : IIPACaseSummaryQueryHelper
    {
        /// <summary>
        /// Injected services, set once in the constructor and never reassigned.
        /// </summary>
        private readonly ICaseTransactionHelper _caseTransactionHelper;
        private readonly IDateTool _dateTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitProtection _produitProtectionService;
        private readonly IMethodeCalculAge _methodeCalculAge;
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;

        public CaseSummaryQueryHelper(IFendeVanDbContextFactory dbContextFactory, IDateTool dateTool,
            ICaseTransactionHelper caseTransactionHelper,
            IUtilitaireIllustration serviceUtilitaireIllustration,
            IProduitProtection produitProtectionService,
            IMethodeCalculAge methodeCalculAge)
        {
            _dbContextFactory = dbContextFactory;
            _dateTool = dateTool;
            _caseTransactionHelper = caseTransactionHelper;
            _serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            _produitProtectionService = produitProtectionService;
            _methodeCalculAge = methodeCalculAge;
        }


        /// <summary>
        /// Returns one entry per input coverage, in input order. calcResultsAreAvailable and
        /// dataProvider are only passed on to GetInsuredMiniInformationList.
        /// </summary>
        public async Task<List<IPACoverageMiniInformation>> GetCoverageMiniInformationList(IEnumerable<Coverage> coverages,
            bool calcResultsAreAvailable,
            IDataProvider dataProvider,
            Policy policy)
        {
            // The context is disposed when the method returns, so every lazy load and query below
            // must finish inside this block.
            using (IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Local))
            {
                var summaryCoverages = new List<IPACoverageMiniInformation>();

                foreach (var coverage in coverages)
                {
                    // Loads the Insured navigation only where it is still null.
                    // GetInsuredMiniInformationList dereferences Insured with no null check, so
                    // skipping this load would throw there.
                    foreach (var insuredCoverage in coverage.InsuredCoverages.Where(x => x.Insured == null))
                    {
                        await
                            dbContext.Entry(insuredCoverage)
                                .Reference(r => r.Insured)
                                .LoadAsync();
                    }

                    var summaryCoverageInsured =
                        GetInsuredMiniInformationList(calcResultsAreAvailable, dataProvider, policy, coverage);

                    // A null Donnees falls back to 0, and Index is later set one higher. For
                    // example, Donnees 2 gives Index 3, and null gives Index 1.
                    var indexOfCoverage = _serviceUtilitaireIllustration.ObtenirNoCouverture(coverage).Donnees ?? 0;

                    // Stays 0 for coverage types other than CovOption. For a CovOption it becomes
                    // null when no FaceAmount transaction exists, because of the ?.Amount below.
                    decimal? optionalBenefitAmount = default(decimal);

                    if (coverage.CoverageType == CoverageType.CovOption)
                    {
                        // Takes the first FaceAmount transaction for this coverage. With several
                        // matches and no ordering, which one is returned depends on the database.
                        var optionalBenefitCaseTransaction =
                            await dbContext.CaseTransactions.FirstOrDefaultAsync(
                                c => c.CoverageId == coverage.CoverageId && c.TransactionType == CaseTransactionType.FaceAmount);

                        optionalBenefitAmount = optionalBenefitCaseTransaction?.Amount;
                    }

                    // The cast throws if the policy is not an IPAPolicyEx. The special-quotation
                    // flag changes which product is looked up. A null Donnees or OLifEExtension
                    // leaves CodeProtection null.
                    var product = _produitProtectionService.ObtenirProduit(coverage.ProductCode, ((IPAPolicyEx)policy).EstCotationSpeciale).Donnees;

                    var codeProtection = product?.OLifEExtension?.IPACodeProtection;

                    // SolvedAmount comes from the case transaction helper only when CoverageType
                    // is Coverage. Every other type uses optionalBenefitAmount.
                    var cmi = new IPACoverageMiniInformation
                    {
                        Coverage =
                            new CoverageProductInfo
                            {
                                CoverageProductIdentifier = coverage.CoverageProductIdentifier(),
                                PolicyProductCode = policy.PolicyProductCode
                            },
                        CoverageId = coverage.CoverageId,
                        Index = indexOfCoverage + 1,
                        CoverageLivesType = coverage.CoverageLivesType,
                        SolvedAmount = coverage.CoverageType == CoverageType.Coverage
                            ? _caseTransactionHelper.GetSolvedAmount(coverage.CoverageId)
                            : optionalBenefitAmount,
                        Clients = summaryCoverageInsured,
                        EarlyCoverageTermination = coverage.EarlyCoverageTermination,
                        ProductCode = coverage.ProductCode,
                        CodeProtection = codeProtection
                    };

                    summaryCoverages.Add(cmi);
                }
                return summaryCoverages;
            }
        }

        /// <summary>
        /// Builds one entry per InsuredCoverage of the coverage. Each entry's Insured and its
        /// Participant must already be loaded, because they are dereferenced without checks.
        /// </summary>
        public List<IPAInsuredMiniInformation> GetInsuredMiniInformationList(bool calcResultsAreAvailable, IDataProvider dataProvider, Policy policyEntity, Coverage coverage)
        {
            var summaryCoverageInsured = new List<IPAInsuredMiniInformation>();
             // The age calculation method is resolved once per coverage and reused for every
             // insured. The coverage must be an IPACoverageEx, or the cast throws.
             var methodeCalculAge = _methodeCalculAge.ObtenirMethode((IPACoverageEx)coverage);

            foreach (var insuredCoverage in coverage.InsuredCoverages)
            {
                // UnderwritingRiskClass and UnderwritingClassProductIdentifier get the same value,
                // from the tobacco use combined with UwClass. When UwClass has no value, both are
                // an empty string instead.
                summaryCoverageInsured.Add(new IPAInsuredMiniInformation
                {
                    InsuredId = insuredCoverage.Insured.InsuredId,
                    FirstName = insuredCoverage.Insured.Participant.FirstName,
                    LastName = insuredCoverage.Insured.Participant.LastName,
                    Initiale = insuredCoverage.Insured.Participant.MiddleName,
                    Gender = insuredCoverage.Insured.Participant.Gender,
                    Smoker = insuredCoverage.Insured.TobaccoUse,
                    Age = insuredCoverage.Insured.CalculatedAge(_dateTool, methodeCalculAge),
                    BirthDate = insuredCoverage.Insured.Participant.DateOfBirth,
                    UnderwritingRiskClass = insuredCoverage.Insured.UwClass.HasValue
                                                ? insuredCoverage.Insured.TobaccoUse
                                                                  .UnderwritingClassProductIdentifier(
                                                                      insuredCoverage.Insured.UwClass.Value)
                                                : string.Empty,
                    UnderwritingClassProductInfo = new UnderwritingClassProductInfo
                    {
                        UnderwritingClassProductIdentifier = insuredCoverage.Insured.UwClass.HasValue
                            ? insuredCoverage.Insured.TobaccoUse
                                .UnderwritingClassProductIdentifier(insuredCoverage.Insured.UwClass.Value)
                            : string.Empty,
                        PolicyProductCode = policyEntity.PolicyProductCode
                    }
                });
            }
            return summaryCoverageInsured;
        }
    }
}
