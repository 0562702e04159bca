using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Engines.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.Helpers;
using FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Core.Models.Models.Extensions;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using ConfigurationEpargne = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions.IPAEpargne;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests
{
    /// <summary>
    /// The Quanedor request builder: the core's, with the IPA services that give the plan codes
    /// of the coverages, their products and the discounted protections.
    /// </summary>
    public partial class BaseRequest
    {
        private readonly IXmlHelper _xmlHelper;
        private readonly ITxLifeHelper _txLifeHelper;
        private readonly IDeterminationCodePlan _serviceDeterminationCodePlan;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IProtection _serviceProtection;
        private readonly IConfigurationProduit _serviceConfigurationProduit;

        public BaseRequest(
            ITxLifeHelper txLifeHelper,
            IIllustrationXmlHelper illustrationXmlHelper,
            IDateTool dateTool,
            IDefaultValuesFactory defaultValuesFactory,
            IIllustrationRequestMapperHelper requestHelper,
            IGuidHelper guidHelper,
            IAgeFromInsuredHelper ageFromInsuredHelper,
            IIllustrationTransactionRequest illustrationTransactionRequest,
            IIllustrationResourceTool illustrationResourceTool,
            IDateTimeHelper dateTimeHelper,
            IDeterminationCodePlan serviceDeterminationCodePlan,
            IProduitProtection serviceProduitProtection,
            IProduitGarantie serviceProduitGarantie,
            IProtection serviceProtection,
            IConfigurationProduit serviceConfigurationProduit)
            : base(txLifeHelper, illustrationXmlHelper, dateTool, defaultValuesFactory, requestHelper, guidHelper, ageFromInsuredHelper, illustrationTransactionRequest, illustrationResourceTool, dateTimeHelper)
        {
            _xmlHelper = illustrationXmlHelper;
            _txLifeHelper = txLifeHelper;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceProtection = serviceProtection;
            _serviceConfigurationProduit = serviceConfigurationProduit;
        }

        /// <summary>
        /// The Quanedor policy as the calculation reads it: the platform, its dates, payment mode and
        /// province, the participation option and, in its extension, the rating date (the day the
        /// request is built), the CPP indicator, the family situation, the secondary policy fee, the
        /// platform's capitalisation rate and the participation's insurance supplement, shortened
        /// payment and tax rate, and the universal life savings (RemplirEpargne). The platform's
        /// values are those of its configuration (the CAT product). The commission scale and bonus are the
        /// report's on a commission report. What the policy does not hold (the rate of return flags,
        /// number of children) is sent as none, so each element the calculation reads
        /// stands.
        /// </summary>
        public override void FillPolicy(XDocument request, Portfolio portfolioEntity, Policy policyEntity, DateTime policyIssueDate, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod)
        {
            var police = (IPAPolicyEx)policyEntity;
            var participation = police.IPAParticipation;
            var policyElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy");

            _xmlHelper.FillOrCreateChild(policyElement, "ProductCode", police.PolicyProductCode);
            _xmlHelper.FillOrCreateChild(policyElement, "PlanName", policyProduct.PlanName);
            _xmlHelper.FillOrCreateChild(policyElement, "ShortName", policyProduct.ShortName);
            _xmlHelper.FillOrCreateChild(policyElement, "EffDate", _txLifeHelper.FormatDate(policyIssueDate));
            _xmlHelper.FillOrCreateChild(policyElement, "IssueDate", _txLifeHelper.FormatDate(policyIssueDate));
            _xmlHelper.FillOrCreateChild(policyElement, "PaymentMode", police.PaymentMode.ToString(CultureInfo.InvariantCulture)).SetAttributeValue("tc", police.PaymentMode);
            _xmlHelper.FillOrCreateChild(policyElement, "Jurisdiction", string.Empty).SetAttributeValue("tc", police.IPA_CodeProvince);
            _xmlHelper.FillOrCreateChild(_xmlHelper.GetOrCreateChild(policyElement, "Life"), "DivType", string.Empty)
                .SetAttributeValue("tc", participation != null ? (int)participation.CodeOptionParticipation : 0);
            // The life extension 048's proposal reads (its per-insured grid amounts): none here.
            _xmlHelper.GetOrCreateChild(_xmlHelper.GetOrCreateChild(policyElement, "Life"), "OLifEExtension");

            var olifeExtensionElement = _xmlHelper.GetOrCreateChild(policyElement, "OLifEExtension");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "FendeVanIllustrationID", police.PolicyId.ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "DateTarification", _txLifeHelper.FormatDate(DateTimeIPA.Today));
            // A protection carries a supplementary product code only on a CPP product.
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "IndProdCPP", police.Coverages.OfType<IPACoverageEx>().Any(c => c.CodeProduitSupplementaire != null) ? "1" : "0");
            if (police.SituationFamiliale.HasValue)
            {
                _xmlHelper.FillOrCreateChild(olifeExtensionElement, "SituationFamiliale", police.SituationFamiliale.Value.ToString(CultureInfo.InvariantCulture));
            }
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "CodeNbreEnfants", "0");
            // A commission report (RapportController.GenererRapportCommission sets AppelRapportcommission)
            // sends the scale and bonus of its report's options: career 1, accelerated 2, as the
            // calculation's commission rates read them; any other request sends none.
            var optionsCommission = System.Web.HttpContext.Current?.Items["AppelRapportcommission"] as bool? == true
                ? police.Reports.SelectMany(r => r.ReportOptions).ToList() : new List<ReportReportOption>();
            bool OptionCommission(string cle) => optionsCommission.Any(o => o.ReportOption.ReportOptionKey == cle && Convert.ToBoolean(o.Value));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "EchelleCommission", string.Empty)
                .SetAttributeValue("tc", OptionCommission("CommissionCarriere") ? 1 : OptionCommission("CommissionAcceleree") ? 2 : 0);
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "PourcentageBoni", optionsCommission.FirstOrDefault(o => o.ReportOption.ReportOptionKey == "CommissionBoni")?.Value ?? "0");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "CalculTriRachat", "false");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "CalculTriDeces", "false");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "IndicateurFraisBaseSurCouverture", string.Empty).SetAttributeValue("tc", 0);
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "IndicateurFraisSupplementaire", string.Empty).SetAttributeValue("tc", police.AppliquerFraisPoliceSecondaire ? 1 : 0);
            var configuration = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(police.PolicyProductCode).Donnees;
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "TauxCapitalisation", _txLifeHelper.FormatAmount(configuration?.IPAConfiguration?.IPAParticipation?.IPATauxCapitalisation ?? 0m));

            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "MontantSupplementAssurance", _txLifeHelper.FormatAmount(participation?.MontantSupplement ?? 0m));
            if (participation?.CodeDureeSupplement != null)
            {
                _xmlHelper.FillOrCreateChild(olifeExtensionElement, "TypeGarantieSupplement", participation.CodeDureeSupplement);
            }
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "CodePaiementAbrege", participation != null ? ((int)participation.CodePaiementAbrege).ToString(CultureInfo.InvariantCulture) : "0");
            if (participation?.TypeDureePaiementAbrege != null)
            {
                _xmlHelper.FillOrCreateChild(olifeExtensionElement, "TypePaiementAbrege", ((int)participation.TypeDureePaiementAbrege.Value).ToString(CultureInfo.InvariantCulture));
            }
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "DureePaiementAbrege", (participation?.DureePaiementAbrege ?? 0).ToString(CultureInfo.InvariantCulture));

            if (participation != null)
            {
                // The tax rate goes as the illustration transaction of a specified tax bracket.
                request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest")?.Add(new XElement("IllustrationTxn",
                    new XElement("IllusTxnPrimaryType", new XAttribute("tc", 2)),
                    new XElement("IllusTxnSecondaryType", new XAttribute("tc", 20)),
                    new XElement("IllusTxnAmt", participation.TauxImpot.ToString(CultureInfo.InvariantCulture))));
            }

            if (police.IPAEpargne != null)
            {
                RemplirEpargne(request, olifeExtensionElement, police.IPAEpargne, configuration?.IPAConfiguration?.IPAEpargne ?? new ConfigurationEpargne());
            }
        }

        /// <summary>
        /// The universal life savings as 027 reads them: the deposit as a payment schedule
        /// transaction (3; 34, the minimum annual deposit, else 30, the specified deposit with its
        /// amount, then each personalised deposit with its year), the end of the deposits
        /// (DureeFinDepot), the initial rate of return up to its duration then the final one, the
        /// platform's scenario and maximum premium rates, the tax rate, the lump sums and
        /// withdrawals when included (3501 when the withdrawal is net of the tax rate, else 3502),
        /// the transit account's rate (sub-account type 3) and the deposit commission rate.
        /// </summary>
        private void RemplirEpargne(XDocument request, XElement policyExtensionElement, IPAEpargne epargne, ConfigurationEpargne configuration)
        {
            var illustrationRequestElement = request.XPathSelectElement("/TXLife/TXLifeRequest/IllustrationRequest");
            var versementsRetraits = epargne.IPAVersementRetraits ?? new List<IPAVersementRetrait>();
            var minimumAnnuel = epargne.ModeDepot == ModeDepot.MinimumAnnuel;

            illustrationRequestElement.Add(Transaction(3, minimumAnnuel ? 34 : 30, minimumAnnuel ? (decimal?)null : epargne.MontantSpecifie ?? 0m));
            foreach (var depot in versementsRetraits.Where(v => v.TypeInfoDepot == TypeInfoDepot.DepotSpecifie).OrderBy(v => v.Duree))
            {
                illustrationRequestElement.Add(Transaction(3, 30, depot.Montant, new XElement("OLifEExtension", new XElement("Duration", depot.Duree))));
            }
            _xmlHelper.FillOrCreateChild(_xmlHelper.GetOrCreateChild(illustrationRequestElement, "OLifEExtension"), "DureeFinDepot", (epargne.DureeDepot ?? 0).ToString(CultureInfo.InvariantCulture));

            illustrationRequestElement.Add(Transaction(8, 82, epargne.TauxRendementInitial, Durees(1, epargne.TauxRendementDuree)));
            if (epargne.TauxRendementFinal.HasValue)
            {
                illustrationRequestElement.Add(Transaction(8, 82, epargne.TauxRendementFinal.Value, Durees(epargne.TauxRendementDuree + 1, 100)));
            }
            illustrationRequestElement.Add(Transaction(8, 1037400001, configuration.IPATauxScenario1));
            illustrationRequestElement.Add(Transaction(8, 1037400002, configuration.IPATauxScenario2));
            illustrationRequestElement.Add(Transaction(8, 1037400003, configuration.IPATauxPrimeMaxPTE));
            illustrationRequestElement.Add(Transaction(2, 20, epargne.TauxImpot));

            foreach (var versement in versementsRetraits.Where(v => (epargne.InclureVersements && v.TypeInfoDepot == TypeInfoDepot.VersementForfaitaire)
                || (epargne.InclureRetraits && v.TypeInfoDepot == TypeInfoDepot.Retrait)))
            {
                var transaction = versement.TypeInfoDepot == TypeInfoDepot.Retrait
                    ? Transaction(5, 52, versement.Montant, new XElement("IllusTxnTertiaryType", new XAttribute("tc", epargne.CalculerRetraitNet ? 3501 : 3502)))
                    : Transaction(4, 41, versement.Montant);
                transaction.Add(new XElement("OLifEExtension", new XElement("Duration", versement.Duree)));
                illustrationRequestElement.Add(transaction);
            }

            request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding")?.Add(new XElement("Investment",
                new XElement("SubAccount", new XElement("SubAccountType", new XAttribute("tc", 3)), new XElement("CurrRate", Montant(epargne.TauxCompteTransitoire)))));
            _xmlHelper.FillOrCreateChild(policyExtensionElement, "TauxCommissionDepot", Montant(configuration.IPATauxCommissionDepot));
        }

        /// <summary>
        /// An illustration transaction of the given primary and secondary types and amount (none
        /// when null), with the other elements given.
        /// </summary>
        private static XElement Transaction(int typePrimaire, int typeSecondaire, decimal? montant, params XElement[] elements)
        {
            var transaction = new XElement("IllustrationTxn",
                new XElement("IllusTxnPrimaryType", new XAttribute("tc", typePrimaire)),
                new XElement("IllusTxnSecondaryType", new XAttribute("tc", typeSecondaire)));
            if (montant.HasValue)
            {
                transaction.Add(new XElement("IllusTxnAmt", Montant(montant.Value)));
            }
            transaction.Add(elements);
            return transaction;
        }

        private static XElement Durees(int debut, int fin) => new XElement("OLifEExtension", new XElement("StartDuration", debut), new XElement("EndDuration", fin));

        private static string Montant(decimal montant) => montant.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Every coverage of the policy, in the order of their ids (protections, their options and
        /// guarantees alike: the calculation prices each Coverage of the request it does not exclude).
        /// </summary>
        public override void FillCoverages(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
            var lifeElement = request.XPathSelectElement("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life");
            if (lifeElement == null)
            {
                return;
            }

            var police = (IPAPolicyEx)policyEntity;
            // The service is asynchronous; it runs on the thread pool so that the wait does not
            // depend on the caller's synchronization context.
            var protectionsRabais = Task.Run(() => ObtenirProtectionsRabais(police.PolicyId, police.PolicyProductCode, police.EstCotationSpeciale)).Result.ToList();

            foreach (var couverture in police.Coverages.OfType<IPACoverageEx>().OrderBy(c => c.CoverageId))
            {
                var coverageElement = new XElement("Coverage");
                FillCouverture(coverageElement, couverture, police, policyIssueDate, ageCalculationMethod, protectionsRabais.Contains(couverture.CoverageId));
                lifeElement.Add(coverageElement);
            }
        }

        /// <summary>
        /// Nothing: FillCoverages writes every coverage of the policy, the guarantees and options too.
        /// </summary>
        public override void FillCovOptions(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod)
        {
        }

        /// <summary>
        /// One coverage: its id, product code, plan code (as ShortName, "PLAN_BAREME"), lives type,
        /// dates, amount (its first case transaction) and insureds, and in its extension what the
        /// calculation reads of it: calculation sequence, exclusions, rating date, product family
        /// (ProductTypeCode), parent coverage, discount eligibility, premium and commission
        /// adjustments, its duration and its supplementary plan codes, and a disability coverage's
        /// periods and class (RemplirInvalidite); for the reports and 048's proposal, its level
        /// (CoverageType) and sort order (a guarantee's, 0 for a protection). A protection (level
        /// Coverage) reads them from its product; the other levels from their guarantee, and take
        /// the family of their protection (the top of their parents, else the policy's first
        /// protection).
        /// </summary>
        private void FillCouverture(XElement coverageElement, IPACoverageEx couverture, IPAPolicyEx police, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod, bool estRabais)
        {
            var dateTarification = couverture.IPA_DateTarification ?? DateTimeIPA.Today;
            var codePlan = _serviceDeterminationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete { Protection = couverture, Date = dateTarification }).Donnees?.CodePlan;
            var produit = couverture.CoverageType == CoverageType.Coverage ? _serviceProduitProtection.ObtenirProduit(couverture.ProductCode, dateTarification, police.EstCotationSpeciale).Donnees : null;
            var extensionProduit = produit?.OLifEExtension as IPACoverageProductOLifEExtension;
            var garantie = couverture.CoverageType != CoverageType.Coverage
                ? (_serviceProduitGarantie.ObtenirGarantie(police.PolicyProductCode, couverture.ProductCode, dateTarification, police.EstCotationSpeciale).Donnees?.OLifEExtension as IPACovOptionOLifEExtension)?.IPAGarantieComp
                : null;
            Coverage protection = couverture;
            while (protection.ParentCoverage != null)
            {
                protection = protection.ParentCoverage;
            }
            if (protection.CoverageType != CoverageType.Coverage)
            {
                protection = police.Coverages.FirstOrDefault(c => c.CoverageType == CoverageType.Coverage);
            }
            var extensionFamille = protection == couverture ? extensionProduit
                : protection != null ? _serviceProduitProtection.ObtenirProduit(protection.ProductCode, dateTarification, police.EstCotationSpeciale).Donnees?.OLifEExtension as IPACoverageProductOLifEExtension
                : null;
            var definitionCodePlan = (extensionProduit?.IPAGestionCodePlan ?? garantie?.IPAGestionCodePlan)?.IPAListeCodePlan
                .FirstOrDefault(d => d.IPACodePlan + "_" + d.IPABareme == codePlan);

            coverageElement.SetAttributeValue("id", _xmlHelper.FormatIdentifier(typeof(Coverage), couverture.CoverageId.ToString(CultureInfo.InvariantCulture)));
            _xmlHelper.FillOrCreateChild(coverageElement, "ProductCode", ((int)couverture.ProductCode).ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(coverageElement, "ShortName", codePlan ?? string.Empty);
            _xmlHelper.FillOrCreateChild(coverageElement, "LivesType", couverture.CoverageLivesType.ToString()).SetAttributeValue("tc", (int)couverture.CoverageLivesType);
            _xmlHelper.FillOrCreateChild(coverageElement, "EffDate", _txLifeHelper.FormatDate(policyIssueDate));
            _xmlHelper.FillOrCreateChild(coverageElement, "InitCovAmt", _txLifeHelper.FormatAmount(couverture.CaseTransactions.FirstOrDefault()?.Amount ?? 0m));
            if (couverture.AgeEquivalent.HasValue)
            {
                // A coverage priced at an equivalent age carries it, with its gender and smoker status.
                _xmlHelper.FillOrCreateChild(coverageElement, "EquivalentAge", couverture.AgeEquivalent.Value.ToString(CultureInfo.InvariantCulture));
                _xmlHelper.FillOrCreateChild(coverageElement, "IssueGender", couverture.SexeEquivalent ?? string.Empty).SetAttributeValue("tc", couverture.SexeEquivalent == "F" ? 2 : 1);
                _xmlHelper.FillOrCreateChild(coverageElement, "TobaccoPremiumBasis", couverture.StatutEquivalent == true ? "Smoker" : "NonSmoker").SetAttributeValue("tc", couverture.StatutEquivalent == true ? 2 : 1);
            }
            FillLifeParticipantsEx(coverageElement, couverture, ageCalculationMethod, policyIssueDate, produit, null);
            RemplirInvalidite(coverageElement, couverture, police, extensionFamille?.IPAFamilleProduit?.IPAInvalidite);

            var olifeExtensionElement = _xmlHelper.GetOrCreateChild(coverageElement, "OLifEExtension");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "FendeVanCoverageID", couverture.CoverageId.ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "DateTarification", _txLifeHelper.FormatDate(dateTarification));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, Constantes.SequenceCalcul, (extensionProduit?.IPAPrioriteCalcul ?? garantie?.IPAPrioriteCalcul ?? 0).ToString(CultureInfo.InvariantCulture));
            // A coverage that covers no insured (a guarantee's root, whose lines cover them) is not
            // calculated: the calculation prices each insured.
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "ExclusionCalcul", string.Empty).SetAttributeValue("tc", !couverture.InsuredCoverages.Any() ? "1" : (string)definitionCodePlan?.IPAExclusionCalcul?.Attributes.tc ?? "0");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "ExclusionExoInv", string.Empty).SetAttributeValue("tc", (string)definitionCodePlan?.IPAExclusionExoInv?.Attributes.tc ?? (string)garantie?.IPAExclusionExoInv?.Attributes.tc ?? "0");
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "CoverageType", string.Empty).SetAttributeValue("tc", (int)couverture.CoverageType);
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, Constantes.OrdreTriProtection, (garantie?.IPAOrdreTriProtection ?? 0).ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "ProductTypeCode", (string)extensionFamille?.IPAFamilleProduit?.PolicyProductTypeCode?.Attributes.tc ?? "0");
            // The calculation links a coverage to a calculated parent only (a guarantee's line to
            // none: its root is not calculated).
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, Constantes.ParentCoverageId, couverture.ParentCoverage?.InsuredCoverages.Any() == true
                ? _xmlHelper.FormatIdentifier(typeof(Coverage), couverture.ParentCoverageId.Value.ToString(CultureInfo.InvariantCulture))
                : string.Empty);
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "IndicateurRMCPotentiel", string.Empty).SetAttributeValue("tc", estRabais ? 1 : 0);
            if (couverture.PourcentageAjustementPrime.HasValue)
            {
                _xmlHelper.FillOrCreateChild(olifeExtensionElement, "PourcentageAjustementPrime", couverture.PourcentageAjustementPrime.Value.ToString(CultureInfo.InvariantCulture));
            }
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "PourcentageAjustementCommission", (couverture.PoucentageAjustementCommission ?? 0m).ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "DureeAjustementPrime", (couverture.DureeAjustementPrime ?? 0).ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(olifeExtensionElement, "CoverageDuration", (couverture.CoverageDuration ?? 0).ToString(CultureInfo.InvariantCulture));

            // The coverage is not yet in the request: the main protection's plan code reads its
            // rating date from the coverage's own extension.
            if (couverture.CodeProduitSupplementaire != null)
            {
                AjouterCodePlanSuppProtectionPrincipale(coverageElement, couverture);
            }
            CompleterCodesPlanSupp(olifeExtensionElement, couverture);
        }

        /// <summary>
        /// A disability coverage (one with periods) as 024 reads it: its benefit period, waiting
        /// period and accident waiting period (the IPA keeps one waiting period) and its insureds'
        /// occupational class (the professional information's raised class, else its profession's
        /// class, else its class: 034's ClasseFinale), each as the ACORD code its family gives the
        /// IPA code (definitions I, A and C).
        /// </summary>
        private void RemplirInvalidite(XElement coverageElement, IPACoverageEx couverture, IPAPolicyEx police, IPAInvalidite invalidite)
        {
            if (couverture.PeriodeIndemnisation == null && couverture.PeriodeAttente == null)
            {
                return;
            }
            _xmlHelper.FillOrCreateChild(coverageElement, "BenefitPeriod", couverture.PeriodeIndemnisation ?? string.Empty).SetAttributeValue("tc", CodeAcord(invalidite, "I", couverture.PeriodeIndemnisation));
            _xmlHelper.FillOrCreateChild(coverageElement, "EliminationPeriod", couverture.PeriodeAttente ?? string.Empty).SetAttributeValue("tc", CodeAcord(invalidite, "A", couverture.PeriodeAttente));
            _xmlHelper.FillOrCreateChild(coverageElement, "ElimPeriodAcc", couverture.PeriodeAttente ?? string.Empty).SetAttributeValue("tc", CodeAcord(invalidite, "A", couverture.PeriodeAttente));

            var classeFinale = police.RenseignementProfessionnel?.ClasseFinale();
            var classe = CodeAcord(invalidite, "C", classeFinale);
            if (classe == null)
            {
                return;
            }
            foreach (var participant in coverageElement.Elements("LifeParticipant"))
            {
                _xmlHelper.FillOrCreateChild(participant, "EmploymentClass", classeFinale).SetAttributeValue("tc", classe);
            }
        }

        private static string CodeAcord(IPAInvalidite invalidite, string typeCia, string codeCapsil) =>
            invalidite?.IPAListeIPADefinitionCIA.FirstOrDefault(d => d.Attributes.IPATypeCIA == typeCia)?.IPAListeIPACodeCIA
                .FirstOrDefault(c => c.Attributes.IPACodeCapsil == codeCapsil)?.Attributes.IPACodeACORD;

        /// <summary>
        /// Appends a CodePlanSupp to the coverage's extension, as the calculation reads it: the
        /// mode as its Type (0, annual, is the plan of the main protection), the plan code and
        /// its scale ("PLAN_BAREME"), and the premium renewal years when there are any.
        /// </summary>
        private void RemplirCodePlanSupp(string codePlan, ModeFractionnement modeFractionnement, int? dureeRenouvellementPrimes, XElement olifeExtensionElement)
        {
            var codePlanSuppElement = new XElement(Constantes.CodePlanSupp,
                new XElement("Type", new XAttribute("tc", (int)modeFractionnement)),
                new XElement("CodePlan", codePlan.Split('_').First()),
                new XElement("Bareme", codePlan.Split('_').Last()));

            if (dureeRenouvellementPrimes.HasValue)
            {
                codePlanSuppElement.Add(new XElement("DureeRenouvellementPrimes", dureeRenouvellementPrimes.Value));
            }

            _xmlHelper.AppendChild(olifeExtensionElement, codePlanSuppElement);
        }

        /// <summary>
        /// Completes the coverage's extension to the two supplementary plans the calculation reads
        /// (CodePlanSupp[1] and [2]): the missing ones have no type (read as none) and no plan, and
        /// carry the coverage's own premium renewal years.
        /// </summary>
        private void CompleterCodesPlanSupp(XElement olifeExtensionElement, IPACoverageEx couverture)
        {
            while (olifeExtensionElement.Elements(Constantes.CodePlanSupp).Count() < 2)
            {
                _xmlHelper.AppendChild(olifeExtensionElement, new XElement(Constantes.CodePlanSupp,
                    new XElement(Constantes.CodePlan),
                    new XElement(Constantes.Bareme),
                    new XElement(Constantes.DureeRenouvellementPrimes, couverture.LevelTermPeriod ?? 0)));
            }
        }

        /// <summary>
        /// Fills the participant of an insured coverage as the core fills the insured of a
        /// coverage (party, names, issue age, gender), then with the rating the IPA services keep
        /// on the insured coverage: smoker status, underwriting class, permanent surcharge and
        /// temporary flat extra (none is sent as 0).
        /// </summary>
        private void FillLifeParticipantEx(XElement lifeParticipantElement, InsuredCoverage insuredCoverage, AgeCalculationMethod ageCalculationMethod, DateTime policyIssueDate, CoverageProduct coverageProduct, CovOptionProduct covOptionProduct)
        {
            FillLifeParticipant(lifeParticipantElement, insuredCoverage.Insured, ageCalculationMethod);

            var insuredCoverageEx = insuredCoverage as IPAInsuredCoverageEx;
            if (insuredCoverageEx == null)
            {
                return;
            }

            _xmlHelper.FillOrCreateChild(lifeParticipantElement, "TobaccoPremiumBasis", insuredCoverageEx.IPA_TobaccoUse ? "Smoker" : "NonSmoker").SetAttributeValue("tc", insuredCoverageEx.IPA_TobaccoUse ? 2 : 1);
            _xmlHelper.FillOrCreateChild(lifeParticipantElement, "UnderwritingClass", string.Empty).SetAttributeValue("tc", insuredCoverageEx.IPA_UWClass ?? 0);
            _xmlHelper.FillOrCreateChild(lifeParticipantElement, "PermTableRating", (insuredCoverageEx.IPA_PermTableRating ?? 0).ToString(CultureInfo.InvariantCulture));
            _xmlHelper.FillOrCreateChild(lifeParticipantElement, "TempFlatExtraAmt", _txLifeHelper.FormatAmount(insuredCoverageEx.IPA_TempFlatExtra ?? 0m));
            _xmlHelper.FillOrCreateChild(lifeParticipantElement, "TempFlatExtraDuration", (insuredCoverageEx.IPA_TempFlatExtraDuration ?? 0).ToString(CultureInfo.InvariantCulture));
        }
    }
}
