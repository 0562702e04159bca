using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using ShortBus;
using ReponseService = FendeVan.Clients.Quanedor.Core.Types.Services.ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation.ObtenirParticipationReponse>;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// Builds the case summary of a Quanedor policy: its main coverages, options and optional
    /// benefits with their premiums, and the policy totals read from the calculation results.
    /// </summary>
    public class CaseSummaryQueryHandler : IAsyncRequestHandler<CaseSummaryQuery, CaseSummaryQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDataProvider _dataProvider;
        private readonly IDataProviderHelper _dataProviderHelper;
        private readonly IIPACaseSummaryQueryHelper _caseSummaryQueryHelper;
        private readonly IProduitProtection _serviceProduitProtection;

        public CaseSummaryQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IDataProvider dataProvider,
            IDataProviderHelper dataProviderHelper,
            IIPACaseSummaryQueryHelper caseSummaryQueryHelper,
            IProduitProtection serviceProduitProtection)
        {
            _dbContextFactory = dbContextFactory;
            _dataProvider = dataProvider;
            _dataProviderHelper = dataProviderHelper;
            _caseSummaryQueryHelper = caseSummaryQueryHelper;
            _serviceProduitProtection = serviceProduitProtection;
        }

        /// <summary>
        /// The Logging attribute applies an interceptor, which needs the method to stay public virtual.
        /// </summary>
        [Logging]
        public virtual async Task<CaseSummaryQueryResponse> HandleAsync(CaseSummaryQuery query)
        {
            var response = new CaseSummaryQueryResponse();
            var dbContext = _dbContextFactory.Get();

            // Matches either the policy id or the portfolio id, as the core's case summary does.
            var policy = await dbContext.Policies
                .Where(p => p.PolicyId == query.PolicyId || p.PortfolioId == query.PortfolioId)
                .Include(p => p.Coverages.Select(c => c.InsuredCoverages.Select(ic => ic.Insured.Participant)))
                .Include(p => p.Coverages.Select(c => c.CaseTransactions))
                .FirstOrDefaultAsync() as IPAPolicyEx;

            // A missing policy is reported as an error message on an otherwise empty response.
            if (policy == null)
            {
                response.Messages.Add(new Message("ErrorOnCaseSummaryQueryAsync", MessageSeverity.Error, "PolicyEntityNotFound"));
                return response;
            }

            // Without a calculation response every amount below stays at zero.
            var calcResultsAreAvailable = await _dataProviderHelper.GetCalcResponse(policy.PolicyId) != null;
            var monthly = policy.PaymentMode == (int)PaymentMode.Monthly;

            response.PolicyId = policy.PolicyId;
            response.PolicyProductCode = policy.PolicyProductCode;
            response.PaymentMode = (PaymentMode)policy.PaymentMode;
            response.CalcResultsAreAvailable = calcResultsAreAvailable;
            response.CalcResultsAreUpToDate = policy.CalcResultsAreUpToDate;
            await dbContext.Entry(policy).Reference(p => p.ReferenceAppariement).LoadAsync();
            response.NoReferenceAppariement = policy.ReferenceAppariement?.NumeroReferenceAppariement;

            response.Coverages = await GetCoverageSummaries(policy, CoverageType.Coverage, calcResultsAreAvailable);
            response.OptionalBenefits = await GetCoverageSummaries(policy, CoverageType.CovOption, calcResultsAreAvailable);
            response.CoveragesOptions = GetCoverageOptionSummaries(policy, response.Coverages);

            // Only a participating policy has participation details; they are its saved participation.
            await dbContext.Entry(policy).Reference(p => p.IPAParticipation).LoadAsync();
            if (policy.IPAParticipation != null)
            {
                response.Participation = new ReponseService
                {
                    EstSucces = true,
                    Donnees = new ObtenirParticipationReponse { Participation = policy.IPAParticipation }
                };
            }

            if (!calcResultsAreAvailable)
            {
                return response;
            }

            response.YearlyPremium = await Scalar(policy.PolicyId, Constantes.PrimeAnnuelleTotalVS);
            response.MonthlyPremium = await Scalar(policy.PolicyId, Constantes.PrimeModaleTotaleVS);
            response.RabaisModalTotal = await Scalar(policy.PolicyId, Constantes.RabaisModalTotal);
            var indicateurRMC = (await _dataProvider.GetScalarValue(policy.PolicyId, Constantes.IndicateurRMC))?.Value;
            response.IndicateurRMC = indicateurRMC != null && (indicateurRMC.ToString() == "1" || indicateurRMC.ToString().Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase));

            // The company-paid amounts follow the policy's payment mode.
            response.DebourseCie = await Scalar(policy.PolicyId, monthly ? Constantes.DebourseCompagnieMensuel : Constantes.DebourseCompagnieAnnuel);
            response.DebourseActionnaire = await Scalar(policy.PolicyId, monthly ? Constantes.DebourseActionnaireMensuel : Constantes.DebourseActionnaireAnnuel);
            response.PourcentageDebourseCie = await Scalar(policy.PolicyId, Constantes.PourcentageDebourseCie);
            response.PourcentageDebourseActionnaire = await Scalar(policy.PolicyId, Constantes.PourcentageDebourseActionnaire);

            response.DonneesSommaireVU = new CaseSummaryVU
            {
                DepotAnnuel = await Scalar(policy.PolicyId, Constantes.DepotAnnuel),
                DepotMensuel = await Scalar(policy.PolicyId, Constantes.DepotMensuel),
                CoutAssuranceAnnuel = await Scalar(policy.PolicyId, Constantes.CoutAssuranceAnnuel),
                CoutAssuranceMensuel = await Scalar(policy.PolicyId, Constantes.CoutAssuranceMensuel),
                TaxesAnnuelles = await Scalar(policy.PolicyId, Constantes.TaxesAnnuelles),
                TaxesMensuelles = await Scalar(policy.PolicyId, Constantes.TaxesMensuelles),
                EpargneAnnuel = await Scalar(policy.PolicyId, Constantes.EpargneAnnuelle),
                EpargneMensuel = await Scalar(policy.PolicyId, Constantes.EpargneMensuelle),
                DepotMinimumAnnuel = await Scalar(policy.PolicyId, Constantes.DepotMinimumAnnuel),
                DepotMinimumMensuel = await Scalar(policy.PolicyId, Constantes.DepotMinimumMensuel),
                DepotMaximumAnnuel = await Scalar(policy.PolicyId, Constantes.DepotMaximumAnnuel),
                DepotMaximumMensuel = await Scalar(policy.PolicyId, Constantes.DepotMaximumMensuel),
                VersementForfaitaire = await Scalar(policy.PolicyId, Constantes.VersementForfaitaire)
            };

            return response;
        }

        /// <summary>
        /// One summary line per coverage of the given type, in the order the helper returns them,
        /// with the coverage's family and its calculated premiums (zero without results).
        /// </summary>
        private async Task<List<CoverageSummaryInformation>> GetCoverageSummaries(IPAPolicyEx policy, CoverageType coverageType, bool calcResultsAreAvailable)
        {
            // A guarantee's root holds no insured (its lines do), so only coverages with an insured are listed.
            var coverages = policy.Coverages.Where(c => c.CoverageType == coverageType && c.InsuredCoverages.Any()).ToList();
            var miniInformations = await _caseSummaryQueryHelper.GetCoverageMiniInformationList(coverages, calcResultsAreAvailable, _dataProvider, policy);

            return miniInformations.Select(info => new CoverageSummaryInformation
            {
                CoverageInfo = info,
                TypeProduit = coverageType,
                // Only a protection has a product family; a guarantee is no coverage product.
                Famille = coverageType == CoverageType.Coverage ? _serviceProduitProtection.ObtenirFamille(info.ProductCode, policy.EstCotationSpeciale).Donnees : null,
                PrimeAnnuelle = Premium(policy.PolicyId, Constantes.PrimeAnnuelle, info.CoverageId),
                PrimeModale = Premium(policy.PolicyId, Constantes.PrimeModale, info.CoverageId)
            }).ToList();
        }

        /// <summary>
        /// The options chosen on the main coverages, each with its insured and amount (its first
        /// case transaction), the amount of the main coverage it hangs on, and its calculated premiums.
        /// </summary>
        private List<CoverageOptionSummaryInformation> GetCoverageOptionSummaries(IPAPolicyEx policy, List<CoverageSummaryInformation> coverages)
        {
            return policy.Coverages.Where(c => c.CoverageType == CoverageType.Option).Select(option => new CoverageOptionSummaryInformation
            {
                CoverageInfo = new CovOptionsInfo
                {
                    CoverageId = option.CoverageId,
                    ParentCoverageId = option.ParentCoverageId,
                    ProductCode = option.ProductCode,
                    MontantCouvertureParent = coverages.FirstOrDefault(c => c.CoverageInfo.CoverageId == option.ParentCoverageId)?.CoverageInfo.SolvedAmount,
                    InsuredCovOptions = option.InsuredCoverages.Select(ic => new InsuredCovOption
                    {
                        CoverageId = option.CoverageId,
                        ProductCode = option.ProductCode,
                        InsuredId = ic.InsuredId,
                        Amount = option.CaseTransactions.FirstOrDefault()?.Amount
                    }).ToList()
                },
                TypeProduit = CoverageType.Option,
                PrimeAnnuelle = Premium(policy.PolicyId, Constantes.PrimeAnnuelle, option.CoverageId),
                PrimeModale = Premium(policy.PolicyId, Constantes.PrimeModale, option.CoverageId)
            }).ToList();
        }

        /// <summary>
        /// A coverage's premium as the calculation stored it; no value counts as zero.
        /// </summary>
        private decimal Premium(int policyId, string calcKey, int coverageId)
        {
            var value = _dataProvider.GetValue(policyId, calcKey, coverageId, EntityType.Coverage)?.Value;
            return value == null ? 0m : Convert.ToDecimal(value);
        }

        /// <summary>
        /// A policy-level value of the calculation; no value counts as zero. A value the
        /// calculation gives only by year (the lump sum, a column of the global projection) is
        /// its first year's.
        /// </summary>
        private async Task<decimal> Scalar(int policyId, string calcKey)
        {
            var value = (await _dataProvider.GetScalarValue(policyId, calcKey))?.Value;
            if (value is System.Collections.IList annees)
            {
                value = annees.Count > 0 ? annees[0] : null;
            }
            return value == null ? 0m : Convert.ToDecimal(value);
        }
    }
}
