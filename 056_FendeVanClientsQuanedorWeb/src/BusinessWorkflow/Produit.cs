/*
 * Builds the product page view model for the current policy and applies surcharge edits made on
 * that page. ObtenirViewModel reads the policy, then takes one of three branches based on the
 * policy's product code string. Each branch loads protections through the services and, depending
 * on the branch, riders, benefits, optional benefits or professional information, and the
 * assemblers turn them into view models. A mediator query adds the policy limits and all the parts
 * go into one ProduitViewModel. MettreAJourSurprime routes an edited field either to a
 * benefit-level update or to insured-level updates, where ModifierAssure writes the parsed value
 * onto the insured before it is sent.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using IProtectionBW = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using BaseProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection;
using ProduitViewModel = FendeVan.Clients.Quanedor.Web.Models.ProduitViewModel;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Models.ProtectionViewModel;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// The only state is the injected services and assemblers, so the public methods can be called
    /// in any order after construction.
    /// </summary>
    public class Produit : IProduit
    {
        private readonly IProtectionBW _businessWorkflowProtection;
        private readonly IPrestation _servicePrestation;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie _serviceGarantie;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection _serviceProtectionBC;
        private readonly IIllustration _businessWorkflowIllustration;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAssure _businessWorkflowAssure;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation _bwParticipation;
        private readonly IProtectionViewModel _assembleurProtection;
        private readonly IAssembleurOptionParticipationViewModel _assembleurOptionParticipation;
        private readonly IProduitViewModel _assembleurProduit;
        private readonly IAssembleurRequete _assembleurRequete;
        private readonly IAssembleurRenseignementsProfessionnels _assembleurRenseignementsProfessionnels;
        private readonly IAvenant _serviceAvenant;
        private readonly IObtenirRenseignementsProfessionnels _serviceObtenirRenseignementsProfessionnels;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IMediator _mediateur;

        /// <summary>
        /// Stores each dependency as given, with no null checks, so a missing one only fails when a
        /// method first uses it.
        /// </summary>
        public Produit(
            ICurrentInformationService currentInformationService,
            IMediator mediateur,
            IProtectionBW businessWorkflowProtection,
            VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAssure businessWorkflowAssure,
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation bwParticipation,
            IProtectionViewModel assembleurProtection,
            IProduitViewModel assembleurProduit,
            IAssembleurRequete assembleurRequete,
            IIllustration businessWorkflowIllustration,
            IAssembleurOptionParticipationViewModel assembleurOptionParticipation,
            VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie serviceGarantie,
            VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection serviceProtectionBC,
            IPrestation servicePrestation,
            IProduitProtection serviceProduitProtection,
            IAvenant serviceAvenant,
            IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels,
            IAssembleurRenseignementsProfessionnels assembleurRenseignementsProfessionnels)
        {
            _businessWorkflowProtection = businessWorkflowProtection;
            _businessWorkflowAssure = businessWorkflowAssure;
            _assembleurProtection = assembleurProtection;
            _assembleurProduit = assembleurProduit;
            _currentInformationService = currentInformationService;
            _mediateur = mediateur;
            _businessWorkflowIllustration = businessWorkflowIllustration;
            _assembleurRequete = assembleurRequete;
            _bwParticipation = bwParticipation;
            _assembleurOptionParticipation = assembleurOptionParticipation;
            _serviceGarantie = serviceGarantie;
            _serviceProtectionBC = serviceProtectionBC;
            _servicePrestation = servicePrestation;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceAvenant = serviceAvenant;
            _serviceObtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;
            _assembleurRenseignementsProfessionnels = assembleurRenseignementsProfessionnels;
        }

        /// <summary>
        /// The dynamic viewBag is only written to in the first product branch, and only to set
        /// CacherBoutonSurprime; otherwise it is left untouched.
        /// </summary>
        public async Task<ProduitViewModel> ObtenirViewModel(dynamic viewBag)
        {
            // If GetPolicyId returns a nullable with no value, .Value throws here before any
            // service is called.
            var policyId = _currentInformationService.GetPolicyId().Value;
            var requeteObtenirPolice = _businessWorkflowIllustration.ObtenirPolice(policyId);
            // The policy's product code, dates, family situation, province and discount flag drive
            // every branch below.
            var police = requeteObtenirPolice.Donnees;
            // Stays 0 unless the first branch finds a product, and is passed as is to
            // AssemblerProduit.
            var surprimeCat = 0;

            // These defaults are what AssemblerProduit receives for any part that the chosen
            // branch does not fill.
            var protectionsViewModel = new List<ProtectionViewModel>();
            var avenants = new List<AvenantViewModel>();
            var prestationsViewModel = new List<PrestationViewModel>();
            var optionalBenefits = new OptionalBenefitsViewModel();
            var renseignementsProfessionnelsViewModel = new RenseignementsProfessionnelsViewModel();
            // This one request is shared by the protection workflow calls in all three branches.
            var requeteObtenirProtections = new ObtenirProtectionsRequete
            {
                PoliceId = policyId
            };
            // First branch: the protection range comes from the benefits service, not the
            // protection workflow.
            if (police.PolicyProductCode == "1037400004")
            {
                var gammesDeProtectionsReponse = await _servicePrestation.ObtenirPrestations(
                    new ObtenirPrestationsRequete { PoliceId = policyId });

                // With null data nothing below runs, so the page is built from the empty defaults
                // and surprimeCat stays 0.
                if (gammesDeProtectionsReponse.Donnees != null)
                {
                    // Only the first range returned is used, both for riders and as the single
                    // protection to assemble.
                    var gammeDeProtection = gammesDeProtectionsReponse.Donnees.First();
                    var protectionsDeLaGamme = await ObtenirAvenants(policyId, gammeDeProtection.Id, police.PolicyProductCode);
                    avenants = protectionsDeLaGamme;
                    // The single range is wrapped in a list because AssemblerProtections takes a
                    // collection.
                    var protections = new List<BaseProtection>
                    {
                        gammeDeProtection
                    };

                    protectionsViewModel = await _assembleurProtection.AssemblerProtections(
                       protections,
                       police.DateEffective,
                       police.EstCotationSpeciale,
                       police.PolicyProductCode,
                       police.SituationFamiliale ?? 0,
                       police.CodeProvince,
                       police.AppliquerRabais);

                    // The product lookup below needs the first protection view model, so it is
                    // skipped when assembly produced none.
                    if (protectionsViewModel.Any())
                    {
                        // ProduitSelectionne must hold an integer string; it is parsed with
                        // int.Parse and cast to CoverageProductCode to look up the product
                        // definition.
                        var produit = _serviceProduitProtection.ObtenirProduit((CoverageProductCode)int.Parse(protectionsViewModel.First().ProduitSelectionne), police.EstCotationSpeciale).Donnees;

                        // The maximum benefit count comes from the product's extension data and
                        // becomes the surprimeCat value sent to the product view model.
                        surprimeCat = produit.OLifEExtension.IPAFamilleProduit.IPAInvalidite.IPANbMaxPrestations;

                        // The protections are read again through the protection workflow, because
                        // AssemblerPrestations takes that list along with the policy and the
                        // product extension.
                        var gammesDeProtections = (await _businessWorkflowProtection.ObtenirProtections(requeteObtenirProtections)).Donnees;
                        prestationsViewModel = await _assembleurProtection.AssemblerPrestations(
                            gammesDeProtections,
                            police,
                            produit.OLifEExtension);

                        // The flag is set only for a special quote whose range category equals
                        // this literal and whose protections do not include the second product
                        // code literal; in every other case it stays unset.
                        if (police.EstCotationSpeciale && (int)gammeDeProtection.CategorieId == 1037442000)
                        {
                            if (!gammesDeProtections.Any(x => (int)x.ProductCode == 1037442070))
                            {
                                viewBag.CacherBoutonSurprime = true;
                            }
                        }
                    }

                    // Called only when protectionsViewModel is not empty; FamilleSelectionnee must
                    // parse as an integer in ObtenirRenseignementsProfessionnels.
                    if (protectionsViewModel.Any())
                    {
                        // The language argument comes from the current culture.
                        renseignementsProfessionnelsViewModel = ObtenirRenseignementsProfessionnels(policyId, protectionsViewModel.First().FamilleSelectionnee, LocalizationHelper.GetTwoLetterLanguageFromCulture());
                    }
                }
            }
            else if (police.PolicyProductCode == "1037400005")
            {
                // Second branch: all protections from the workflow are assembled, but riders are
                // fetched for the first one only.
                var gammeProtectionsReponseModulaire = await _businessWorkflowProtection.ObtenirProtections(requeteObtenirProtections);
                var gammesDeProtectionsModulaire = gammeProtectionsReponseModulaire.Donnees;
                // A null or empty result leaves the protection and rider lists empty.
                if (gammesDeProtectionsModulaire != null && gammesDeProtectionsModulaire.Any())
                {
                    var gammeDeProtection = gammesDeProtectionsModulaire.First();
                    var protectionsDeLaGamme = await ObtenirAvenants(policyId, gammeDeProtection.Id, police.PolicyProductCode);
                    avenants = protectionsDeLaGamme;
                    protectionsViewModel = await _assembleurProtection.AssemblerProtections(
                   gammesDeProtectionsModulaire,
                   police.DateEffective,
                   police.EstCotationSpeciale,
                   police.PolicyProductCode,
                   police.SituationFamiliale ?? 0,
                   police.CodeProvince,
                   police.AppliquerRabais);
                }
            }
            else
            {
                // Default branch: all protections are assembled, and optional benefits are loaded
                // instead of riders or benefits.
                var gammesDeProtectionsReponse = await _businessWorkflowProtection.ObtenirProtections(requeteObtenirProtections);
                var gammesDeProtections = gammesDeProtectionsReponse.Donnees;

                protectionsViewModel = await _assembleurProtection.AssemblerProtections(
                    gammesDeProtections,
                    police.DateEffective,
                    police.EstCotationSpeciale,
                    police.PolicyProductCode,
                    police.SituationFamiliale ?? 0,
                    police.CodeProvince,
                    police.AppliquerRabais);

                optionalBenefits = await ObtenirGaranties(policyId);
            }

            // Participation is computed from whatever protectionsViewModel ended up holding, which
            // may be the empty default list.
            var produitViewModel = _assembleurProduit.AssemblerProduit(
                police,
                (await _mediateur.RequestThrowAsync(new Core.Workflows.Validation.Queries.IPAPolicyLimitQuery { PolicyId = policyId })).Data,
                protectionsViewModel,
                avenants,
                optionalBenefits,
                ObtenirParticipation(policyId, protectionsViewModel),
                prestationsViewModel,
                surprimeCat,
                renseignementsProfessionnelsViewModel);

            return produitViewModel;
        }

        /// <summary>
        /// The platform string must parse as an integer, since int.Parse throws FormatException
        /// otherwise; the value is cast to PolicyProductType to choose which professional
        /// information to load.
        /// </summary>
        public RenseignementsProfessionnelsViewModel ObtenirRenseignementsProfessionnels(int policyId, string plateforme, string langue)
        {
            var retourRenseignementsProfessionnels = _serviceObtenirRenseignementsProfessionnels.Obtenir(policyId, (PolicyProductType)int.Parse(plateforme));

            return _assembleurRenseignementsProfessionnels.AssemblerRenseignementsProfessionnels(retourRenseignementsProfessionnels.Donnees);
        }

        /// <summary>
        /// Riders are requested for one coverage of the policy, and the product code is passed to
        /// the assembler along with them.
        /// </summary>
        public async Task<List<AvenantViewModel>> ObtenirAvenants(int policyId, int coverageId, string policyProductCode)
        {
            var requeteAvenant = new ObtenirAvenantsRequete
            {
                PoliceId = policyId,
                CoverageId = coverageId
            };

            var retourObtenirAvenants = await _serviceAvenant.ObtenirAvenants(requeteAvenant);

            return _assembleurProtection.AssemblerAvenants(retourObtenirAvenants.Donnees, policyProductCode);
        }

        /// <summary>
        /// Loads the policy's optional benefits through the guarantee component and converts them
        /// with the protection assembler.
        /// </summary>
        public async Task<OptionalBenefitsViewModel> ObtenirGaranties(int policyId)
        {
            var requeteGarantie = new ObtenirGarantiesRequete
            {
                PoliceId = policyId,
            };

            var garanties = await _serviceGarantie.ObtenirGaranties(requeteGarantie);

            var optionalBenefits = _assembleurProtection.AssemblerGaranties(garanties.Donnees);

            return optionalBenefits;
        }

        /// <summary>
        /// Returns an empty VieParticipanteViewModel when the call reports failure or carries no
        /// participation. Donnees is only read after EstSucces is true, thanks to short-circuit
        /// evaluation.
        /// </summary>
        private VieParticipanteViewModel ObtenirParticipation(int policyId, List<ProtectionViewModel> protections)
        {
            var requeteObtenirParticipation = _bwParticipation.ObtenirParticipation(
                new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation.ObtenirParticipationRequete { IdPolice = policyId });
            var optionParticipation = new VieParticipanteViewModel();
            if (requeteObtenirParticipation.EstSucces && requeteObtenirParticipation.Donnees.Participation != null)
            {
                optionParticipation = _assembleurOptionParticipation.AssemblerOptionParticipation(
                    requeteObtenirParticipation.Donnees.Participation,
                    protections);
            }

            return optionParticipation;
        }

        /// <summary>
        /// The platform check comes first, so that product code always uses the benefit-level
        /// update whatever TypeSurprime holds. Otherwise only the exact, case-sensitive string
        /// "permanante" selects the permanent path, and any other value, including null, falls to
        /// the temporary path.
        /// </summary>
        public async Task MettreAJourSurprime(FieldChangeInputModel fieldChangeModel)
        {
            if (fieldChangeModel.Plateforme == "1037400004")
            {
                await MettreAJourSurprimePermananteInvalidite(fieldChangeModel);
                return;
            }

            if (fieldChangeModel.TypeSurprime == "permanante")
            {
                await MettreAJourSurprimePermanante(fieldChangeModel);
            }
            else
            {
                await MettreAJourSurprimeTemporaire(fieldChangeModel);
            }
        }

        /// <summary>
        /// The policy id comes from the current context rather than from the input model.
        /// </summary>
        private async Task MettreAJourSurprimePermananteInvalidite(FieldChangeInputModel fieldChangeModel)
        {
            var requete = new ModifierSurprimePrestationRequete
            {
                IdPolice = _currentInformationService.GetPolicyId().Value,
                IPA_PermTableRating = int.Parse(fieldChangeModel.FieldValue)
            };

            await _servicePrestation.ModifierSurprime(requete);
        }

        /// <summary>
        /// Applies a permanent rating to every insured on the protection. For insureds [A, B, C], B
        /// and C are each sent as a separate request first, and A is sent last with the request
        /// exactly as the assembler built it.
        /// </summary>
        private async Task MettreAJourSurprimePermanante(FieldChangeInputModel fieldChangeModel)
        {
            // Each insured returned for the protection is passed through Observateur.Observer
            // before being modified and sent.
            var assures = (await _serviceProtectionBC.ObtenirAssuresProtection(fieldChangeModel.ProtectionId))
                .Donnees.Select(Core.Infrastructure.Observateur.Observateur.Observer).ToList();
            // Each sub-request is built fresh from the same input model and then pointed at the
            // current insured.
            foreach (var assure in assures.Skip(1))
            {
                ModifierAssure(fieldChangeModel, assure);
                var sousRequete = _assembleurRequete.AssemblerModifierAssureRequete(fieldChangeModel);
                sousRequete.Assure = assure;
                sousRequete.AssureId = assure.Id;
                // Clearing ModelFieldName on the sub-requests leaves the final request for the
                // first insured as the only one that carries it.
                sousRequete.Command.ModelFieldName = string.Empty;
                await _businessWorkflowAssure.ModifierAssure(sousRequete);
            }

            // The first insured's request is built and sent after the loop, so it is always the
            // last update made.
            var requete = _assembleurRequete.AssemblerModifierAssureRequete(fieldChangeModel);
            requete.Assure = assures.First();
            requete.AssureId = requete.Assure.Id;
            ModifierAssure(fieldChangeModel, requete.Assure);
            await _businessWorkflowAssure.ModifierAssure(requete);
        }

        /// <summary>
        /// Only the insured that the assembler already placed on the request is updated.
        /// </summary>
        private async Task MettreAJourSurprimeTemporaire(FieldChangeInputModel fieldChangeModel)
        {
            var requete = _assembleurRequete.AssemblerModifierAssureRequete(fieldChangeModel);
            ModifierAssure(fieldChangeModel, requete.Assure);
            await _businessWorkflowAssure.ModifierAssure(requete);
        }

        /// <summary>
        /// Sets one property of the insured according to FieldName. An unrecognised name leaves the
        /// insured unchanged, but the callers still send the request.
        /// </summary>
        private void ModifierAssure(FieldChangeInputModel fieldChangeModel, VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure assure)
        {
            string value = fieldChangeModel.FieldValue;
            switch (fieldChangeModel.FieldName)
            {
                case "SurprimeTemporaireMontant":
                    assure.IPA_TempFlatExtra = ObtenirDecimale(value);
                    break;

                case "SurprimePermanante":
                    assure.IPA_PermTableRating = ObtenirEntier(value);
                    break;

                case "SurprimeTemporaireDuree":
                    assure.IPA_TempFlatExtraDuration = ObtenirEntier(value);
                    break;
            }
        }

        /// <summary>
        /// First tries the current culture with thousands separators disallowed, so a group
        /// separator makes that attempt fail rather than being skipped silently. Then each other
        /// supported culture is tried with NumberStyles.Number, which does allow them. For example,
        /// "1,5" under a culture whose group separator is a comma fails the first attempt and is
        /// then read as 1.5 by any supported culture that uses a comma as its decimal separator.
        /// </summary>
        private decimal ObtenirDecimale(string valeur)
        {
            if (!decimal.TryParse(valeur, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out decimal valeurRetournee))
            {
                foreach (var code in LocalizationHelper.SUPPORTED_CULTURES
                    .Where(x => x != CultureInfo.CurrentCulture.Name)
                    .Select(x => new CultureInfo(x)))
                {
                    if (decimal.TryParse(valeur, NumberStyles.Number, code, out valeurRetournee))
                    {
                        return valeurRetournee;
                    }
                }
            }
            else
            {
                return valeurRetournee;
            }

            // Reached only when every attempt fails; a failed decimal.TryParse sets its output to
            // 0, so unparseable text gives 0.
            return valeurRetournee;
        }

        /// <summary>
        /// Uses the current culture with integer style, and failure leaves 0, so "abc" or "2.5"
        /// both become 0 instead of raising an error.
        /// </summary>
        private int ObtenirEntier(string valeur)
        {
            int.TryParse(valeur, out int valeurRetournee);

            return valeurRetournee;
        }
    }
}
