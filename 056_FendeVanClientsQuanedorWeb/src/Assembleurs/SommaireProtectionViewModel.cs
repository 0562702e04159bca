/*
 * Builds the view models for a case summary: option lines, guarantee lines, the traditional
 * premium summary and the universal-life deposit summary. Each public method stands alone and
 * keeps no state between calls. Payment mode or premium periodicity picks either the monthly or
 * the annual figures. Guarantee insureds are converted through AutoMapper's static Mapper, so that
 * mapping must be configured before AssemblerGarantie runs.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class SommaireProtectionViewModel : ISommaireProtectionViewModel
    {
        public Models.SommaireProtectionViewModel AssemblerOption(CoverageOptionSummaryInformation coverageOptionSummaryInfo, bool estCpp, PlateFormeProduit plateforme, PaymentMode paymentMode, string periodeProlongation)
        {
            decimal? montant;
            // The buy-back-all-protections product shows the parent coverage's amount, which may
            // stay null. Every other product shows the first insured option's amount, with null
            // becoming 0. First() throws when there are no insured options.
            if (coverageOptionSummaryInfo.CoverageInfo.ProductCode == CoverageProductCode.AIUniv_RachatToutesProtections)
                montant = coverageOptionSummaryInfo.CoverageInfo.MontantCouvertureParent;
            else
                montant = coverageOptionSummaryInfo.CoverageInfo.InsuredCovOptions.First().Amount ?? 0.0M;

            Models.SommaireProtectionViewModel ret = new Models.SommaireProtectionViewModel
            {
                CoverageId = (int) coverageOptionSummaryInfo.CoverageInfo.CoverageId,
                ParentCoverageId = coverageOptionSummaryInfo.CoverageInfo.ParentCoverageId,
                Assures = AssemblerSommaireAssures(coverageOptionSummaryInfo.CoverageInfo.InsuredCovOptions),
                TypeCouverture = CoverageType.Option,
                Montant = montant,
                EstInclus = coverageOptionSummaryInfo.CoverageInfo.EstObligatoire,
                EstConjointe = false,
                Nom = plateforme==PlateFormeProduit.Invalidite ? coverageOptionSummaryInfo.CoverageInfo.ProductCode.ToLocalizedStringAvenant() :  coverageOptionSummaryInfo.CoverageInfo.ProductCode.ToLocalizedAbridgedStringOption(estCpp),
                ProductCode = ((int)coverageOptionSummaryInfo.CoverageInfo.ProductCode).ToString(),
                Sequence = coverageOptionSummaryInfo.CoverageInfo.Sequence,
                Prime = paymentMode==PaymentMode.Monthly ? coverageOptionSummaryInfo.PrimeModale : coverageOptionSummaryInfo.PrimeAnnuelle,
                PeriodeProlongation = periodeProlongation
            };
            return ret;
        }

        public Models.SommaireProtectionViewModel AssemblerGarantie(CoverageSummaryInformation covOption, PlateFormeProduit plateforme, PaymentMode paymentMode)
        {
            // Chooses the resource key prefix. For example, product code 7 on the disability
            // platform gives the key "avenant.7.abrg".
            string nomRessource = plateforme == PlateFormeProduit.Invalidite ? "avenant" : "garantie";

            var protection =
                new Models.SommaireProtectionViewModel
                {
                    CoverageId = covOption.CoverageInfo.CoverageId,
                    Montant = covOption.TypeMontantGarantie != Core.Types.Enums.TypeDetail.MontantPoliceElement ? covOption.CoverageInfo.SolvedAmount ?? 0 : 0,
                    EstConjointe = covOption.CoverageInfo.CoverageLivesType != CoverageLivesType.Single,
                    Nom = Labels.ResourceManager.GetString(string.Format("{0}.{1}.abrg", nomRessource, (int)covOption.CoverageInfo.ProductCode)) ?? covOption.CoverageInfo.ProductCode.ToString(),
                    ProductCode = ((int)covOption.CoverageInfo.ProductCode).ToString(),
                    Assures = Mapper.Map<List<IPAInsuredMiniInformation>, List<SommaireAssureViewModel>>(covOption.CoverageInfo.Clients),
                    TypeCouverture = CoverageType.CovOption,
                    Prime = paymentMode == PaymentMode.Monthly ? covOption.PrimeModale : covOption.PrimeAnnuelle
                };

            return protection;
        }

        /// <summary>
        /// Only the two case-level premiums are copied; no lines are built.
        /// </summary>
        public SommaireTradViewModel AssemblerSommaireTrad(CaseSummaryQueryResponse reponseService)
        {
            SommaireTradViewModel sommaireTrad = new SommaireTradViewModel
            { PrimeAnnuelle = reponseService.YearlyPremium,
              PrimeModale = reponseService.MonthlyPremium
            };
            return sommaireTrad;
        }

        public SommaireVieUniverselleViewModel AssemblerSommaireVieUniverselle(CaseSummaryQueryResponse reponseService, PeriodicitePrime periodicitePrime)
        {
            // Annuelle selects the annual deposit, cost, tax, savings and first-year bounds; every
            // other periodicity selects the monthly ones. VersementForfaitaire is the same in both
            // branches.
            return periodicitePrime == PeriodicitePrime.Annuelle ?
                      new SommaireVieUniverselleViewModel
                      {
                          VersementBase = reponseService.DonneesSommaireVU.DepotAnnuel,
                          VersementForfaitaire = reponseService.DonneesSommaireVU.VersementForfaitaire,
                          CoutAssuranceTotale = reponseService.DonneesSommaireVU.CoutAssuranceAnnuel,
                          Taxe = reponseService.DonneesSommaireVU.TaxesAnnuelles,
                          Epargne = reponseService.DonneesSommaireVU.EpargneAnnuel,
                          MinimumPremiereAnnee = reponseService.DonneesSommaireVU.DepotMinimumAnnuel,
                          MaximumPremiereAnnee = reponseService.DonneesSommaireVU.DepotMaximumAnnuel
                      } : new SommaireVieUniverselleViewModel
                      {
                          VersementBase = reponseService.DonneesSommaireVU.DepotMensuel,
                          VersementForfaitaire = reponseService.DonneesSommaireVU.VersementForfaitaire,
                          CoutAssuranceTotale = reponseService.DonneesSommaireVU.CoutAssuranceMensuel,
                          Taxe = reponseService.DonneesSommaireVU.TaxesMensuelles,
                          Epargne = reponseService.DonneesSommaireVU.EpargneMensuel,
                          MinimumPremiereAnnee = reponseService.DonneesSommaireVU.DepotMinimumMensuel,
                          MaximumPremiereAnnee = reponseService.DonneesSommaireVU.DepotMaximumMensuel
                      };
        }
        /// <summary>
        /// Produces one assured entry per insured option, carrying only ClientId; the name fields
        /// are left unset.
        /// </summary>
        private static List<SommaireAssureViewModel> AssemblerSommaireAssures(IEnumerable<InsuredCovOption> assureInfos)
        {
            return assureInfos.Select(AssemblerSommaireAssure).ToList();
        }

        private static SommaireAssureViewModel AssemblerSommaireAssure(InsuredCovOption assureInfo)
        {
            return new SommaireAssureViewModel
            {
                ClientId = assureInfo.InsuredId
            };
        }
    }
}
