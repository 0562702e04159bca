/*
 * Pushes coverage-related screen updates to a single SignalR connection after a coverage changes.
 * Each public method reads the coverage, asks the injected protection and product services for
 * derived values, and calls a client-side hub method with the result. The derived values are
 * insured ages, available underwriting classes, coverage types, the equivalent insured, and
 * eligibility for the preferential offer. No state is kept between calls; only the injected
 * services are shared. RefreshInsuredsForCoverage walks the insureds and, for universal life
 * products, hands each one to the private underwriting dropdown refresh.
 * OffrePreferentielleEnabled may write the coverage back through the protection service before it
 * notifies the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using System.Web.Helpers;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IMethodeCalculAge = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Web.Notifications.Common.Helpers
{

    /// <summary>
    /// Every method targets only the connection id it is given, so other clients viewing the same
    /// policy receive nothing from here.
    /// </summary>
    public class RefreshCoverageNotificationHandlerHelper : IRefreshCoverageNotificationHandlerHelper
    {
        #region Fields

        private readonly ICurrentInformationService _currentInformationService;
        private readonly IProtection _serviceProtection;
        private readonly IOffrePreferentielle _serviceOffrePreferentielle;
        private readonly DateTool _dateTool;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IMethodeCalculAge _methodeCalculAge;

        #endregion

        #region Constructeurs

        public RefreshCoverageNotificationHandlerHelper(ICurrentInformationService currentInformationService,
            IOffrePreferentielle serviceOffrePreferentielle,
            IProtection serviceProtection,
            DateTool dateTool,
            IProduitProtection serviceProduitProtection, IMethodeCalculAge methodeCalculAge)
        {
            _currentInformationService = currentInformationService;
            _serviceOffrePreferentielle = serviceOffrePreferentielle;
            _serviceProtection = serviceProtection;

            _dateTool = dateTool;

            _serviceProduitProtection = serviceProduitProtection;
            _methodeCalculAge = methodeCalculAge;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends Age and Statut for each insured on the coverage, skipping insuredIdToSkip when
        /// given; null refreshes all insureds. DateOfBirth and Policy.EffectiveDate must have
        /// values, or .Value throws InvalidOperationException.
        /// </summary>
        public async Task RefreshInsuredsForCoverage(IPACoverageEx couverture, NotificationParam notification, IHub hub, int? insuredIdToSkip)
        {
            var assureAFaireUnRefresh = couverture.InsuredCoverages;

            if (insuredIdToSkip != null)
            {
                // ToList materializes the filtered set, so later changes to InsuredCoverages do
                // not affect this loop.
                assureAFaireUnRefresh = assureAFaireUnRefresh.Where(w => w.InsuredId != insuredIdToSkip.Value).ToList();
            }

            // The age method depends only on the coverage, so it is resolved once and reused for
            // every insured.
            var methodeCalculAge = _methodeCalculAge.ObtenirMethode(couverture);

            foreach (IPAInsuredCoverageEx insuredCoverage in assureAFaireUnRefresh)
            {
                // Age is measured at the policy effective date, not today, using the method chosen
                // above.
                var age = _dateTool.GetAge(methodeCalculAge, insuredCoverage.Insured.Participant.DateOfBirth.Value, couverture.Policy.EffectiveDate.Value);

                // The family depends only on the coverage product code, so every insured gets the
                // same answer.
                var reponse = _serviceProduitProtection.ObtenirFamille(couverture.ProductCode, true);

                if (reponse.Donnees == PolicyProductType.UniversalLife)
                {
                    // The class dropdown is awaited before the Age and Statut fields are sent, so
                    // the client receives the list first.
                    await RefreshUnderwritingDropdownsForInsured(couverture, notification, hub, insuredCoverage, age);
                }

                hub.Clients.Client(notification.ConnectionId).SetFieldValueForInsuredCoverage(couverture.CoverageId, "Age", insuredCoverage.InsuredId, age);
                // Sends "F" when the insured uses tobacco and "N" otherwise, taken from the core
                // enum names.
                hub.Clients.Client(notification.ConnectionId).SetFieldValueForInsuredCoverage(couverture.CoverageId, "Statut", insuredCoverage.InsuredId, insuredCoverage.IPA_TobaccoUse ? FendeVan.Clients.Quanedor.Core.Types.Enums.StatutFumeurAbrg.F.ToString() : FendeVan.Clients.Quanedor.Core.Types.Enums.StatutFumeurAbrg.N.ToString());

            }
        }

        /// <summary>
        /// Builds the underwriting classes the insured may choose, keyed by identifier with a
        /// localized label, and sends them with the insured's current class as the selected value.
        /// </summary>
        private async Task RefreshUnderwritingDropdownsForInsured(IPACoverageEx couverture, NotificationParam notification, IHub hub, IPAInsuredCoverageEx insuredCoverage, int age)
        {
            var underWritingClassProductManager = _currentInformationService.GetPolicyProductManager<IUnderWritingClassProductManager>();

            List<UnderwritingClassProduct> underwritingClassProducts = new List<UnderwritingClassProduct>();

            // The cast throws InvalidCastException if the policy is not an IPAPolicyEx.
            var policy = (IPAPolicyEx)couverture.Policy;

            if (policy.EstCotationSpeciale == false)
            {
                // Outside special quotes, availability is filtered by age and by the amount of the
                // first case transaction; First throws when there are no transactions, and a null
                // Amount throws on .Value.
                underwritingClassProducts = underWritingClassProductManager.RetrieveAvailableUnderWritingClassProductForCoverageProduct(couverture, age, couverture.CaseTransactions.First().Amount.Value, insuredCoverage.IPA_TobaccoUse, policy.EstCotationSpeciale).ToList();
            }
            else
            {
                // Special quotes pass null age and amount, so availability depends only on tobacco
                // use and the coverage.
                underwritingClassProducts = underWritingClassProductManager.RetrieveAvailableUnderWritingClassProductForCoverageProduct(couverture, null, null, insuredCoverage.IPA_TobaccoUse, policy.EstCotationSpeciale).ToList();

                //Bug qui a fait qu'on se retrouvait avec des underwriting en double, on les retire ici
                for (var i = underwritingClassProducts.Count() - 1; i >= 0; i--)
                {
                    // Walking from the end keeps RemoveAt from shifting entries not yet visited.
                    // An entry is dropped while its tc still occurs more than once, so the first
                    // occurrence survives: [A1, B, A2] becomes [A1, B].
                    if (underwritingClassProducts.Count(c => c.UnderwritingClass.Attributes.tc == underwritingClassProducts.ElementAt(i).UnderwritingClass.Attributes.tc) > 1)
                        underwritingClassProducts.RemoveAt(i);
                }
            }

            // Key and label come from the same identifier built from tobacco use and class code.
            // ToDictionary throws ArgumentException on a repeated key, which is why repeated codes
            // are removed first on the special-quote path. A missing resource yields a null label.
            var list = underwritingClassProducts.ToDictionary(key => (string)UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(insuredCoverage.IPA_TobaccoUse, key.UnderwritingClass.Attributes.tc), value => (string)Labels.ResourceManager.GetString(UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(insuredCoverage.IPA_TobaccoUse, value.UnderwritingClass.Attributes.tc)));

            // The selected value uses the same identifier scheme as the keys, so the client can
            // match it against the list.
            hub.Clients.Client(notification.ConnectionId).RefreshDropDownClass(couverture.CoverageId, insuredCoverage.InsuredId, "ClasseSelectionnee", Json.Encode(list), UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(insuredCoverage.IPA_TobaccoUse, insuredCoverage.IPA_UWClass.ToString()));
        }

        /// <summary>
        /// Eligible coverages get the offer enabled. Ineligible ones first have a stored true value
        /// persisted back to false, then are disabled on the client.
        /// </summary>
        public async Task OffrePreferentielleEnabled(IPACoverageEx protection, IHub hub, string connectionId)
        {
            if (_serviceOffrePreferentielle.EstAdmissible(protection) == true)
            {
                hub.Clients.Client(connectionId).UpdateOffrePref(true, protection.CoverageId);
            }
            else
            {
                if (protection.IPA_OffrePreferentielle == true)
                {
                    // DoitEffectuerNotifications and the command pass the UI field name and model
                    // field name along, so downstream handlers can update the matching screen
                    // field.
                    var requete = new ModifierProtectionRequete
                    {
                        PoliceId = protection.PolicyId,
                        ProtectionId = protection.CoverageId,
                        Protection = new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection
                        {
                            OffrePreferentielle = false
                        },
                        DoitEffectuerNotifications = true,
                        Command = new UpdateCoverageCommand
                        {
                            FieldName = "OffrePreferentiel",
                            ModelFieldName = "IPA_OffrePreferentielle"
                        }
                    };
                    await _serviceProtection.ModifierProtection(requete);
                }

                // Runs whether or not an update was made, and only after ModifierProtection has
                // completed.
                hub.Clients.Client(connectionId).UpdateOffrePref(false, protection.CoverageId);
            }
        }

        /// <summary>
        /// Rebuilds the coverage-type dropdown from the products available for this product's
        /// family and protection code, given how many insureds the policy has.
        /// </summary>
        public async Task RefreshTypeProtectionDropdowns(IPACoverageEx couverture, NotificationParam notification, IHub hub)
        {
            var coverageProductManager = _currentInformationService.GetPolicyProductManager<ICoverageProductManager>();

            // Donnees and OLifEExtension are dereferenced unchecked, so an empty product response
            // throws NullReferenceException.
            string codeProtection = _serviceProduitProtection.ObtenirProduit(couverture.ProductCode, true).Donnees.OLifEExtension.IPACodeProtection;
            var retourObtenirFamilleProduit = _serviceProduitProtection.ObtenirFamille(couverture.ProductCode, true);
            var coverageProducts = coverageProductManager.AllAvailableCoverageProductsPourProtection(retourObtenirFamilleProduit.Donnees, null, couverture.Policy.Insureds.Count(), codeProtection, true).ToList();

            // tc is parsed as a CoverageLivesType name and its integer value becomes the key. An
            // unknown name makes Enum.Parse throw ArgumentException. A value of 2 gives key "2"
            // and label resource "type.protection.2".
            var list = coverageProducts.ToDictionary(key => ((int)Enum.Parse(typeof(CoverageLivesType), key.LivesType.Attributes.tc)).ToString(), value => Labels.ResourceManager.GetString("type.protection." + ((int)Enum.Parse(typeof(CoverageLivesType), value.LivesType.Attributes.tc)).ToString()));

            // The final flag is true only for Create actions, so the client can tell a new
            // coverage from an update.
            hub.Clients.Client(notification.ConnectionId).RefreshDropDownClassForCoverageType(couverture.CoverageId, "ProtectionSelectionnee", Json.Encode(list), couverture.CoverageLivesType.ToString(), notification.ActionType == CommandActionType.Create);
        }

        /// <summary>
        /// Fetches the equivalent age, sex and smoker status for the coverage and sends them only
        /// when the call succeeds and the coverage qualifies. Otherwise nothing is sent, and the
        /// client keeps its previous values.
        /// </summary>
        public async Task RefreshAssureEquivalent(Coverage couverture, string connectionId, IHub hub)
        {
            var reponse = _serviceProtection.ObtenirAgeEquivalent(
                new ObtenirAgeEquivalentRequete
                {
                    ProtectionId = couverture.CoverageId,
                    ProducCode = couverture.ProductCode,
                    CoverageLivesType = couverture.CoverageLivesType,
                    ProtectionEstCotationSpeciale = ((IPACoverageEx)couverture).EstCotationSpeciale
                });

            if (reponse.EstSucces && reponse.Donnees.EstAdmissibleCalcEqui)
            {
                var equivalence = reponse.Donnees;

                // Missing age or sex is sent as an empty string rather than omitted.
                var ageEquivalent = equivalence.AgeEquivalent.HasValue ? equivalence.AgeEquivalent.Value.ToString() : string.Empty;
                var sexeEquivalent = equivalence.SexeEquivalent.HasValue ? ((Enum)GlobalMapping.ConvertirGenreNullable(equivalence.SexeEquivalent.Value)).GetDisplayValue() : string.Empty;
                // Uses the UI enum, unlike the insured Statut above: "R" only when
                // StatutEquivalent is true, and "P" when it is false or null.
                var statutFumeurEquivalent = (equivalence.StatutEquivalent.HasValue && equivalence.StatutEquivalent.Value) ? FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.R.ToString() : FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg.P.ToString();

                hub.Clients.Client(connectionId).RefreshAssureEquivalent(couverture.CoverageId, sexeEquivalent, ageEquivalent, statutFumeurEquivalent);
            }
        }
        #endregion
    }
}
