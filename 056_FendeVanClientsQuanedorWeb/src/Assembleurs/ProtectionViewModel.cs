/*
 * Turns protection-service results (coverages, riders, optional benefits, options and disability
 * benefits) into the view models the web pages display. Each Assembler method takes service data,
 * gets localized text from the Labels resources, and fills the pick lists (families, products,
 * protection types, CIA codes, family situations) by asking the product and configuration
 * services. AssemblerProtection is the main path: it builds the coverage model, then its insureds,
 * then its options through AssemblerListeOptions, and then the equivalent age. Most labels fall
 * back to the resource key itself when the resource is missing, so a gap in translations shows the
 * key instead of blank text. The two platform codes 1037400004 and 1037400005 change how product
 * lists are keyed and whether family-situation and child-age data are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using VALVIVIO.IPA.Service.Client.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Core.Models;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using Microsoft.Ajax.Utilities;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;
using IAvenant = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAvenant;


namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class ProtectionViewModel : IProtectionViewModel
    {
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IOffrePreferentielle _serviceOffrePreferentielle;
        private readonly IAssureViewModel _assembleurAssureProtection;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly ITriGaranties _triGaranties;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly Client _serviceClient;
        private readonly IProtection _serviceProtection;
        private readonly IOption _serviceOption;
        private readonly IAvenant _serviceAvenant;

        /// <summary>
        /// Fixed set of supplementary product codes offered on every coverage model as
        /// ListeCodesProduitSupplementaire; each code becomes a key whose label comes from the
        /// "produit.{code}.besoinCPP" resource.
        /// </summary>
        private static readonly List<FendeVan.Core.Models.Constants.CoverageProductCode> _codesProduitSupplementaires =
            new List<FendeVan.Core.Models.Constants.CoverageProductCode>
            {
                CoverageProductCode.ASS_FAM_ADDITIONAL_INSURED_COVERAGE__CXTRA,
                CoverageProductCode.ASS_FAM_ADDITIONAL_INSURED_COVERAGE__CE,
                CoverageProductCode.ASS_FAM_ADDITIONAL_INSURED_COVERAGE__TOOLS,
                CoverageProductCode.ASS_FAM_ADDITIONAL_INSURED_COVERAGE__CSTUD,
            };

        public ProtectionViewModel(
            ICurrentInformationService currentInformationService,
            IOffrePreferentielle serviceOffrePreferentielle,
            IAssureViewModel assembleurAssureProtection,
            Client serviceClient,
            IProtection serviceProtection,
            IOption serviceOption, IProduitProtection serviceProduitProtection, IConfigurationProduit serviceConfigurationProduit, IAvenant serviceAvenant, IProduitPolice serviceProduitPolice, ITriGaranties triGaranties)
        {
            _currentInformationService = currentInformationService;
            _serviceOffrePreferentielle = serviceOffrePreferentielle;
            _assembleurAssureProtection = assembleurAssureProtection;
            _serviceClient = serviceClient;
            _serviceProtection = serviceProtection;
            _serviceOption = serviceOption;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceAvenant = serviceAvenant;
            _serviceProduitPolice = serviceProduitPolice;
            _triGaranties = triGaranties;
        }

        /// <summary>
        /// Maps one rider from the service into its view model. The description comes from the
        /// "avenant.{ProductCode}.info" resource, and the drop-down, selected value and
        /// supplementary-product list come from the helpers below. A rider with no applicable
        /// amounts and no choices gets a null selected value and a null drop-down.
        /// </summary>
        public AvenantViewModel AssemblerAvenant(Core.Workflows.CovOptions.Queries.CovOptionsInfo avenant, string policyProductCode)
        {
            var assemblerAvenant = new AvenantViewModel
            {
                AvenantId = avenant.CoverageId,
                Description = Labels.ResourceManager.GetString($"avenant.{avenant.ProductCode}.info"),
                DetailsApplicables = avenant.MontantsApplicables,
                ChoixListeDeroulante = AssemblerChoixListeDeroulante(avenant.ChoixApplicables),
                EstApplicable = avenant.IsApplicable,
                ProductCode = avenant.ProductCode,
                TypeDetailAvenant = avenant.TypeMontantGarantie,
                ValeurDetailSelectionnee = ObtenirValeurDetailSelectionnee(avenant),
                Sequence = avenant.Sequence,
                PlanName = avenant.PlanName,
                ListeProduitSupplementaires = AssemblerChoixLProduitsSupplementaires(avenant.ListeProduitsSupplementaire),
                ProduitSupplementaire = avenant.CodeProduitSupplementaire.ToString(),
                PolicyProductCode = policyProductCode
            };

            return assemblerAvenant;
        }

        /// <summary>
        /// Picks the value shown as selected for a rider. Amount-based riders use the first
        /// insured's amount, and choice-based riders use the extension period. For example, 2500.75
        /// becomes "2500" because the cast to int truncates, and an amount that is missing or null
        /// becomes "0". When both amounts and choices are present, the amount branch wins.
        /// </summary>
        private static string ObtenirValeurDetailSelectionnee(Core.Workflows.CovOptions.Queries.CovOptionsInfo avenant)
        {
            if (avenant.MontantsApplicables != null)
            {
                decimal? amount = avenant.InsuredCovOptions?.FirstOrDefault()?.Amount;
                return amount == null ? "0" : ((int)amount).ToString();
            }

            if (avenant.ChoixApplicables != null)
            {
                return avenant.PeriodeProlongation;
            }

            return null;
        }

        /// <summary>
        /// Builds a map from supplementary product code to its "regimeavenant.{code}" label. It
        /// returns null, not an empty map, when the source list is null, so views must handle both
        /// cases. Dictionary.Add throws if the same product code appears twice.
        /// </summary>
        private static Dictionary<string, string> AssemblerChoixLProduitsSupplementaires(List<CodeProduitSupplementaire> produitsSupplementaires)
        {
            if (produitsSupplementaires != null)
            {
                var listeProduitsSupplementaires = new Dictionary<string, string>();

                foreach (var produitSupplementaire in produitsSupplementaires)
                {
                    listeProduitsSupplementaires.Add(produitSupplementaire.ProductCode.ToString(), Labels.ResourceManager.GetString($"regimeavenant.{produitSupplementaire.ProductCode}"));
                }

                return listeProduitsSupplementaires;
            }

            return null;
        }

        /// <summary>
        /// Builds a drop-down from a CIA definition. Each code's IPACodeCapsil is the key, and the
        /// label is looked up under "CodeCIA.{type}.{code}" using the definition's own IPATypeCIA.
        /// ToDictionary throws on a repeated capsil code, and the method returns null when there
        /// are no choices.
        /// </summary>
        private static Dictionary<string, string> AssemblerChoixListeDeroulante(IPADefinitionCIA choixApplicables)
        {
            if (choixApplicables != null)
            {
                var typeCIA = choixApplicables.Attributes.IPATypeCIA;
                return choixApplicables.IPAListeIPACodeCIA
                    .ToDictionary(x => x.Attributes.IPACodeCapsil,
                        x => Labels.ResourceManager.GetString($"CodeCIA.{typeCIA}.{x.Attributes.IPACodeCapsil}"));
            }

            return null;
        }

        /// <summary>
        /// Sorts the available riders by Sequence before mapping, so the page shows them in
        /// service-defined order whatever order the response lists them in. Every rider receives
        /// the same policy product code.
        /// </summary>
        public List<AvenantViewModel> AssemblerAvenants(ObtenirAvenantsReponse obtenirAvenantReponse, string policyProductCode)
        {
            var avenantViewModels = new List<AvenantViewModel>();

            foreach (var avenant in obtenirAvenantReponse.AvenantsDisponibles.OrderBy(x => x.Sequence))
            {
                avenantViewModels.Add(AssemblerAvenant(avenant, policyProductCode));
            }

            var resultats = avenantViewModels;

            return resultats;
        }

        /// <summary>
        /// Builds the disability-benefit model. The waiting-period list ("A" definitions) is taken
        /// from the coverage's own product when that product defines any CIA lists. Otherwise it
        /// falls back to the product family's disability data. The indemnity-period list ("I"
        /// definitions) always comes from the family.
        /// </summary>
        public async Task<PrestationViewModel> AssemblerPrestation(Protection protection, IIllustration police, IPACoverageProductOLifEExtension produitProtection)
        {
            var pcidInvalidite = ((IPACoverageProductOLifEExtension)_serviceProduitProtection.ObtenirProduit(protection.ProductCode, police.EstCotationSpeciale).Donnees.OLifEExtension).IPAInvalidite;
            // An empty definition list on the coverage product means it carries no override, so
            // the family-level definitions are used instead.
            if (!pcidInvalidite.IPAListeIPADefinitionCIA.Any())
            {
                pcidInvalidite = produitProtection.IPAFamilleProduit.IPAInvalidite;
            }

            var model = new PrestationViewModel
            {
                ProtectionId = protection.Id,
                PeriodeAttenteSelectionnee = protection.PeriodeAttente,
                PeriodeIndemnisationSelectionnee = protection.PeriodeIndemnisation,
                Montant = (int)protection.Montant,
                ListePeriodeAttente = ObtenirListeCodeCIA(pcidInvalidite, "A"),
                CacherLienSupprimer = (int)protection.CategorieId == (int)PolicyProductType.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL,
                ListePeriodeIndemnisation = ObtenirListeCodeCIA(produitProtection.IPAFamilleProduit.IPAInvalidite, "I"),
                SousTitre = Labels.ResourceManager.GetString($"produit.{protection.CodeProtection}.long") ?? Labels.ResourceManager.GetString($"produit.{protection.CodeProtection}")
            };

            return model;
        }

        /// <summary>
        /// Awaits each benefit in turn, so the output keeps the input order and each product lookup
        /// finishes before the next one starts.
        /// </summary>
        public async Task<List<PrestationViewModel>> AssemblerPrestations(IEnumerable<Protection> protections, IIllustration police, IPACoverageProductOLifEExtension produitProtection)
        {
            var listePrestations = new List<PrestationViewModel>();
            foreach (var protection in protections)
            {
                listePrestations.Add(await AssemblerPrestation(protection, police, produitProtection));
            }
            return listePrestations.ToList();
        }

        /// <summary>
        /// Loads the policy's clients once, for the current policy id, and shares them across all
        /// coverages. Null entries in the input are skipped, and each coverage is assembled one
        /// after another in input order.
        /// </summary>
        public async Task<List<Models.ProtectionViewModel>> AssemblerProtections(IEnumerable<Protection> protections, DateTime dateEtablissement, bool estCotationSpeciale, string plateforme, int situationFamiliale, int codeProvince, bool appliquerRabais)
        {
            var clients = _serviceClient.ObtenirClients((int)_currentInformationService.GetPolicyId());

            ICollection<Models.ProtectionViewModel> listeProtectionViewModel = new List<Models.ProtectionViewModel>();

            foreach (var protection in protections.Where(w => w != null))
            {
                listeProtectionViewModel.Add(
                    await AssemblerProtection(protection, clients, dateEtablissement, estCotationSpeciale, plateforme, situationFamiliale, codeProvince, appliquerRabais)
                    );
            }
            return listeProtectionViewModel.ToList();
        }

        /// <summary>
        /// Builds the full coverage model. Simple fields and pick lists come first. The insureds
        /// are assembled next and receive the partly built model. The coverage's options are then
        /// fetched and mapped, and the equivalent-age data is added only when that service call
        /// succeeds. The number of clients on the policy limits both adding insureds and which
        /// product and protection-type lists are offered.
        /// </summary>
        public async Task<Models.ProtectionViewModel> AssemblerProtection(Protection protection, IEnumerable<IInfoClient> clients, DateTime dateEtablissement, bool estCotationSpeciale, string plateforme, int? situationFamiliale, int codeProvince, bool appliquerRabais)
        {
            var nombreAssureSurPolice = clients.Count();

            var model = new Models.ProtectionViewModel
            {
                Montant = (int)protection.Montant,
                OffrePreferentiel = protection.OffrePreferentielle,
                ProtectionId = protection.Id,
                FamilleSelectionnee = ((int)protection.CategorieId).ToString(),
                Duree = protection.Duree,
                OffrePreferentielActif = _serviceOffrePreferentielle.EstAdmissible(protection),
                PeutAjouterAssure = PeutAjouterAssure(protection, nombreAssureSurPolice),
                // A joint coverage keeps two insureds (the service refuses a removal below them).
                PeutRetirerAssure = protection.TypeProtection != CoverageLivesType.Single && protection.Assures.Count() > 2,
                Categorie = protection.Categorie,
                ProduitSelectionne = (plateforme == "1037400004" || plateforme == "1037400005") ? ((int)protection.ProductCode).ToString() : protection.CodeProtection,
                ProtectionSelectionnee = ((int)protection.TypeProtection).ToString(),
                GroupeProduitSelectionne = protection.PrestationGroupeProduit.ToString(),
                ListeFamilles = _serviceConfigurationProduit.ObtenirFamilles(_currentInformationService.GetProductCode()).Donnees.ToDictionary(d => d, d => Labels.ResourceManager.GetString("famille." + d)),
                ListeProduits = ObtenirListeProduits(nombreAssureSurPolice, protection.CategorieId, estCotationSpeciale, plateforme),
                ListeProtections = ObtenirListeTypesProduit(nombreAssureSurPolice, protection.CodeProtection, estCotationSpeciale),
                ListeSituationsFamiliales = plateforme == "1037400005" ? ObtenirListeSituationsFamiliales(protection.CategorieId, plateforme) : null,
                SituationFamiliale = plateforme == "1037400005" ? situationFamiliale.ToString() : null,
                AgeMaximumEnfant = ObtenirAgeMaximumEnfant(protection.CategorieId, plateforme, estCotationSpeciale),
                Province = ((ProvinceAbrg)codeProvince).ToString(),
                EstTransformation = protection.EstTransformation,
                EstStandAlone = protection.EstStandAlone,
                CodeProduitSupplementaire = protection.CodeProduitSupplementaire.ToString(),
                ListeCodesProduitSupplementaire = _codesProduitSupplementaires.ToDictionary(
                    x => x.ToString(),
                    x => Labels.ResourceManager.GetString($"produit.{x}.besoinCPP")),
                AppliquerRabais = appliquerRabais
            };

            // Runs after the model initializer because the insured assembler receives the model
            // itself.
            model.AssuresInfo = _assembleurAssureProtection.AssemblerAssures(protection.Assures, clients, model, dateEtablissement, estCotationSpeciale);
            var options = await _serviceOption.ObtenirOptions(new ObtenirOptionsRequete { ProtectionId = protection.Id });
            model.Options = AssemblerListeOptions(options.Donnees.Options, (int)protection.ProductCode, estCotationSpeciale);

            // An equivalent age is requested for every coverage, but it is copied into the model
            // only when the call reports success. When the call fails, the three equivalent fields
            // keep their defaults.
            var retourObtenirAgeEquivalent = _serviceProtection.ObtenirAgeEquivalent(new ObtenirAgeEquivalentRequete()
            {
                ProtectionId = protection.Id,
                ProducCode = protection.ProductCode,
                CoverageLivesType = protection.TypeProtection
            });
            if (retourObtenirAgeEquivalent.EstSucces)
            {
                AjouterEquivalenceCotation(retourObtenirAgeEquivalent.Donnees, model);
            }

            return model;
        }

        /// <summary>
        /// Builds the optional-benefits screen from entries of type CovOption only. It creates one
        /// benefit per entry and orders them by the configured sort table, in which every product
        /// code present must have an entry. Each benefit then gets one client row per applicable
        /// insured. An insured who already holds the benefit gets a selected row carrying the
        /// amount and coverage id, and the others get unselected rows.
        /// </summary>
        public OptionalBenefitsViewModel AssemblerGaranties(IObtenirGarantiesReponse garantiesAdmissibles)
        {
            List<OptionalBenefit> optionalBenefits = ObtenirListeGaranties(garantiesAdmissibles.CovOptions.Where(w => w.TypeCovOption == CoverageType.CovOption).ToList());
            var ordreDeTri = _triGaranties.OrdreGaranties;
            optionalBenefits = optionalBenefits.OrderBy(o => ordreDeTri[(CoverageProductCode)o.ProductCode]).ToList();

            foreach (var garantieAdmissible in garantiesAdmissibles.CovOptions.Where(w => w.TypeCovOption == CoverageType.CovOption))
            {
                // Pairs the service entry with the benefit built from it, matched on the unique
                // identifier and not on position, because the benefits were reordered above.
                var garantie = optionalBenefits.First(o => o.UniqueIdentifier == garantieAdmissible.CovOptionUniqueIdentifier);
                var optionalBenefitClientRows = garantieAdmissible.Insureds.Select(
                    s => garantieAdmissible.InsuredCovOptions.Any(ico => ico.InsuredId == s.InsuredId) ?
                        ObtenirGarantieComplementaireClientRow(garantieAdmissible.InsuredCovOptions.First(ico => ico.InsuredId == s.InsuredId), s) :
                        ObtenirGarantieComplementaireClientRow(s)
                        )
                    .ToList();

                // Rows for insureds that are not applicable are dropped. The kept rows receive the
                // benefit's amount type, allowed amounts, the root checkbox state, and any child
                // rows.
                foreach (var optionalBenefitClientRow in optionalBenefitClientRows.Where(x => x.EstApplicable))
                {
                    optionalBenefitClientRow.TypeMontantGarantie = garantieAdmissible.TypeMontantGarantie;
                    optionalBenefitClientRow.MontantsApplicables = garantieAdmissible.MontantsApplicables;
                    optionalBenefitClientRow.IsRootBenefitChecked = garantie.Selected;
                    GererAssuranceEnfant(garantieAdmissible, optionalBenefitClientRow);
                    if (garantieAdmissible.Insureds.Any(i => optionalBenefitClientRow.ClientID == i.InsuredId))
                    {
                        garantie.ClientOptionalBenefitRows.Add(optionalBenefitClientRow);
                    }
                }

                // A benefit already held by at least one insured is marked applicable even when
                // the service flagged it otherwise, so existing selections stay visible.
                if (garantieAdmissible.InsuredCovOptions.Any())
                {
                    garantie.IsApplicable = true;
                }
            }

            var optionalBenefitsViewModel = new OptionalBenefitsViewModel()
            {
                OptionalBenefits = optionalBenefits,
            };

            return optionalBenefitsViewModel;
        }

        /// <summary>
        /// Child rows exist only for the ASS_FAM_JV__BUDGET benefit. Every other benefit gets an
        /// empty list, never null. When the insured's existing coverage carries child options, each
        /// child except the parent insured gets a row that is selected if the child already holds
        /// the option. Otherwise every child insured on the policy except this client is listed as
        /// unselected.
        /// </summary>
        private void GererAssuranceEnfant(CovOptionsInfo mainOptionalBenefit, OptionalBenefitClientRow optionalBenefitClientRow)
        {
            optionalBenefitClientRow.OptionalBenefitChildClientRows = new List<OptionalBenefitChildClientRow>();
            if (mainOptionalBenefit.ProductCode == CoverageProductCode.ASS_FAM_JV__BUDGET)
            {
                // The parent's coverage record is found by the row's CoverageID. An unselected row
                // has no CoverageID, so no record is found and the else branch runs.
                var insuredCovOption = mainOptionalBenefit.InsuredCovOptions.FirstOrDefault(w => w.CoverageId == optionalBenefitClientRow.CoverageID); 

                if (insuredCovOption?.ChildsCovOptions != null)
                {
                    optionalBenefitClientRow.OptionalBenefitChildClientRows = insuredCovOption.ChildsCovOptions.Insureds.Where(
                        w => w.InsuredId != insuredCovOption.InsuredId)
                        .Select(
                            s => insuredCovOption.ChildsCovOptions.InsuredCovOptions.Any(ico => ico.InsuredId == s.InsuredId) ?
                            ObtenirGarantieComplementaireChildClientRow(insuredCovOption.ChildsCovOptions.InsuredCovOptions.First(ico => ico.InsuredId == s.InsuredId), s)
                            : ObtenirGarantieComplementaireChildClientRow(s)
                        ).ToList();
                }
                else
                {
                    optionalBenefitClientRow.OptionalBenefitChildClientRows = mainOptionalBenefit.AllChildInsuredsOnPolicy.Where(w => w.InsuredId != optionalBenefitClientRow.ClientID
                        ).Select(
                            ObtenirGarantieComplementaireChildClientRow
                        ).ToList();
                }
            }
        }

        /// <summary>
        /// Row for a child who already holds the option: it is selected and carries that child's
        /// coverage id.
        /// </summary>
        private OptionalBenefitChildClientRow ObtenirGarantieComplementaireChildClientRow(InsuredCovOption insuredCovOpt, IPAInsuredMiniInformation insuredMiniInfo)
        {
            return new OptionalBenefitChildClientRow
            {
                CoverageID = insuredCovOpt.CoverageId,
                Selected = true,
                ClientID = insuredMiniInfo.InsuredId,
                FullName = insuredMiniInfo.FirstName.GetFullName(insuredMiniInfo.LastName, insuredMiniInfo.Initiale),

            };
        }
        /// <summary>
        /// Row for a child without the option: it is unselected and has no coverage id.
        /// </summary>
        private OptionalBenefitChildClientRow ObtenirGarantieComplementaireChildClientRow(IPAInsuredMiniInformation insuredMiniInformation)
        {
            return new OptionalBenefitChildClientRow
            {
                Selected = false,
                ClientID = insuredMiniInformation.InsuredId,
                FullName = insuredMiniInformation.FirstName.GetFullName(insuredMiniInformation.LastName, insuredMiniInformation.Initiale),

            };
        }

        /// <summary>
        /// Row for an insured who holds the benefit. The decimal amount is cast to int?, which
        /// drops any fraction, and applicability is copied from the insured's own info.
        /// </summary>
        private OptionalBenefitClientRow ObtenirGarantieComplementaireClientRow(InsuredCovOption insuredCovOpt, IPAInsuredMiniInformation insuredMiniInfo)
        {
            return new OptionalBenefitClientRow
            {
                Amount = (int?)insuredCovOpt.Amount,
                CoverageID = insuredCovOpt.CoverageId,
                Selected = true,
                EstApplicable = insuredMiniInfo.EstApplicable,
                ClientID = insuredMiniInfo.InsuredId,
                FullName = insuredMiniInfo.FirstName.GetFullName(insuredMiniInfo.LastName, insuredMiniInfo.Initiale),

            };
        }

        /// <summary>
        /// Row for an insured who does not hold the benefit: it is unselected with no amount or
        /// coverage id, and applicability is still copied so filtering works.
        /// </summary>
        private OptionalBenefitClientRow ObtenirGarantieComplementaireClientRow(IPAInsuredMiniInformation insuredMiniInformation)
        {
            return new OptionalBenefitClientRow
            {
                Selected = false,
                ClientID = insuredMiniInformation.InsuredId,
                EstApplicable = insuredMiniInformation.EstApplicable,
                FullName = insuredMiniInformation.FirstName.GetFullName(insuredMiniInformation.LastName, insuredMiniInformation.Initiale),
            };
        }


        private List<OptionalBenefit> ObtenirListeGaranties(List<CovOptionsInfo> covOptions)
        {
            var optionalBenefits = new List<OptionalBenefit>();

            foreach (CovOptionsInfo covOption in covOptions)
            {
                optionalBenefits.Add(AssemblerGarantie(covOption));
            }
            return optionalBenefits;
        }

        /// <summary>
        /// A benefit counts as selected exactly when the service returned a coverage id for it.
        /// Each benefit starts with an empty client-row list that AssemblerGaranties fills.
        /// </summary>
        private OptionalBenefit AssemblerGarantie(CovOptionsInfo covOptionsInfo)
        {
            return new OptionalBenefit
            {
                CoverageId = covOptionsInfo.CoverageId,
                Description = covOptionsInfo.GetDescription(),
                Selected = covOptionsInfo.CoverageId != null,
                Type = covOptionsInfo.ProductCode,
                IsApplicable = covOptionsInfo.IsApplicable,
                UniqueIdentifier = covOptionsInfo.CovOptionUniqueIdentifier,
                ProductCode = (int)covOptionsInfo.ProductCode,
                CoverageType = covOptionsInfo.TypeCovOption,
                ClientOptionalBenefitRows = new List<OptionalBenefitClientRow>(),
                CoBenefits = ObtenirCoBenefits(covOptionsInfo)
            };
        }

        /// <summary>
        /// Co-benefits follow the same rule: selected when a coverage id exists, with the
        /// description taken from the product code's own description.
        /// </summary>
        private IEnumerable<OptionalCoBenefit> ObtenirCoBenefits(CovOptionsInfo covOptionsInfo)
        {
            return covOptionsInfo.CoBenefits.Select(x => new OptionalCoBenefit
            {
                CoverageId = x.CoverageId,
                UniqueIdentifier = x.UniqueIdentifier,
                ProductCode = (int)x.ProductCode,
                Selected = x.CoverageId != null,
                Type = x.ProductCode,
                Description = x.ProductCode.GetDescriptionGarantie()
            }).ToList();
        }

        /// <summary>
        /// Maps coverage options into view models and merges every "GRP" entry into one option.
        /// Only the first GRP entry creates an option. Each GRP entry, the first included, adds its
        /// product code and label to that option's Regroupements, and the entry that has a coverage
        /// id becomes the selected group member. With three GRP entries of which only the second is
        /// held, the result has one GRP option with three Regroupements and the second marked
        /// selected.
        /// </summary>
        public List<OptionViewModel> AssemblerListeOptions(IEnumerable<CovOptionsInfo> covOptions, int productCodeProtectionParente, bool estCotationSpeciale)
        {
            var options = new List<OptionViewModel>();
            OptionViewModel optionGroupe = null;

            foreach (var covOption in covOptions)
            {
                // Adds every non-GRP option, and a GRP option only when no GRP option exists yet.
                if (covOption.CodeProtection != "GRP" || options.All(a => a.CodeProtection != "GRP"))
                {
                    options.Add(AssemblerOption(covOption, productCodeProtectionParente));
                }

                if (covOption.CodeProtection == "GRP")
                {
                    optionGroupe = options.First(f => f.CodeProtection == "GRP");
                    // Regroupements is keyed by the numeric product code, so two GRP entries with
                    // the same product code would make Add throw.
                    optionGroupe.Regroupements.Add(((int)covOption.ProductCode).ToString(), Labels.ResourceManager.GetString($"option.{(int)covOption.ProductCode}") ?? $"option.{(int)covOption.ProductCode}");

                    if (covOption.CoverageId != null)
                    {
                        optionGroupe.RegroupementSelectionne = covOption.ProductCode;
                        optionGroupe.Selectionne = true;
                        optionGroupe.ProtectionId = covOption.CoverageId;
                    }
                }
            }

            // The parent product's settings can make the group mandatory and provide a default
            // unique identifier, which replaces the identifier taken from the first GRP entry.
            if (optionGroupe != null)
            {
                var produit = _serviceProduitProtection.ObtenirProduit((CoverageProductCode)productCodeProtectionParente, estCotationSpeciale);
                var olife = (IPACoverageProductOLifEExtension)produit.Donnees.OLifEExtension;
                if (olife.IPAGRPObligatoire == true)
                {
                    optionGroupe.Obligatoire = true;
                }

                if (olife.IPAGRPDefaut != null)
                {
                    optionGroupe.IdentifiantUnique = olife.IPAGRPDefaut.Value.ToString();
                }
            }

            // A "GRPD" option is not merged, but the parent product can still make the first one
            // mandatory.
            if (options.Any(a => a.CodeProtection == "GRPD"))
            {
                var produit = _serviceProduitProtection.ObtenirProduit((CoverageProductCode)productCodeProtectionParente, estCotationSpeciale);
                var olife = (IPACoverageProductOLifEExtension)produit.Donnees.OLifEExtension;
                if (olife.IPAGRPDObligatoire == true)
                {
                    options.First(f => f.CodeProtection == "GRPD").Obligatoire = true;
                }
            }

            return options;
        }

        /// <summary>
        /// Chooses the label key and tooltip for one option. GRP uses a product key (with ".cpp"
        /// when IPACPP is 1) and a tooltip specific to the parent product. GRPD with IPACPP 1 uses
        /// the ".cpp" option keys, and every other case uses the plain option keys. Amount, insured
        /// info and rating come from the first insured coverage option, so the entry must have at
        /// least one.
        /// </summary>
        private OptionViewModel AssemblerOption(CovOptionsInfo covOptionsInfo, int productCodeProtectionParente)
        {
            var key = "";
            var tooltip = "";

            if (covOptionsInfo.CodeProtection == "GRP")
            {
                key = covOptionsInfo.IPACPP == 1
                    ? $"produit.{covOptionsInfo.CodeProtection}.cpp"
                    : $"produit.{covOptionsInfo.CodeProtection}";

                tooltip = Labels.ResourceManager.GetString($"infobullegrp.{productCodeProtectionParente}") ?? $"infobullegrp.{productCodeProtectionParente}";
            }
            else if (covOptionsInfo.CodeProtection == "GRPD" && covOptionsInfo.IPACPP == 1)
            {
                // Enum names are lowercased to match the resource key, while the tooltip key uses
                // the numeric product code.
                key = $"option.{covOptionsInfo.ProductCode}.cpp".ToLower();
                tooltip = Labels.ResourceManager.GetString($"option.{(int)covOptionsInfo.ProductCode}.cpp.info") ?? $"option.{(int)covOptionsInfo.ProductCode}.cpp.info";
            }
            else
            {
                key = $"option.{covOptionsInfo.ProductCode}".ToLower();
                tooltip = Labels.ResourceManager.GetString($"option.{(int)covOptionsInfo.ProductCode}.info") ?? $"option.{(int)covOptionsInfo.ProductCode}.info";
            }

            var option = new OptionViewModel
            {
                ProtectionId = covOptionsInfo.CoverageId,
                Description = tooltip,
                Selectionne = covOptionsInfo.CoverageId != null,
                Type = covOptionsInfo.ProductCode,
                EstApplicable = covOptionsInfo.IsApplicable,
                IdentifiantUnique = covOptionsInfo.CovOptionUniqueIdentifier,
                CodeProduit = (int)covOptionsInfo.ProductCode,
                MontantOption = (int?)covOptionsInfo.InsuredCovOptions.First().Amount,
                AssuresInfo = AssemblerInfoAssureViewModel(covOptionsInfo.InsuredCovOptions.First()),
                PossedeSurprime = covOptionsInfo.InsuredCovOptions.First().InsuredHasRating,
                Sequence = covOptionsInfo.Sequence,
                CodeProtection = covOptionsInfo.CodeProtection,
                Nom = Labels.ResourceManager.GetString(key) ?? key
            };

            return option;
        }

        /// <summary>
        /// Insured underwriting summary taken from a service coverage option. The underwriting
        /// class is shown as its integer value in text.
        /// </summary>
        private InfoAssureViewModel AssemblerInfoAssureViewModel(InsuredCovOption assure)
        {
            return new InfoAssureViewModel
            {
                AssureId = assure.InsuredId,
                Classe = Convert.ToInt32(assure.UWClass).ToString(),
                PossedeSurprime = assure.InsuredHasRating,
                SurprimePermanante = assure.PermTableRating,
                SurprimeTemporaireMontant = assure.TempFlatExtra,
                SurprimeTemporaireDuree = assure.TempFlatExtraDuration
            };
        }

        /// <summary>
        /// Same summary built from a policy-model insured coverage, whose fields carry the IPA_
        /// prefix.
        /// </summary>
        private InfoAssureViewModel AssemblerInfoAssureViewModel(Core.Models.IPAInsuredCoverageEx assure)
        {
            return new InfoAssureViewModel
            {
                AssureId = assure.InsuredId,
                Classe = Convert.ToInt32(assure.IPA_UWClass).ToString(),
                PossedeSurprime = assure.IPA_InsuredHasRating,
                SurprimePermanante = assure.IPA_PermTableRating,
                SurprimeTemporaireMontant = assure.IPA_TempFlatExtra,
                SurprimeTemporaireDuree = assure.IPA_TempFlatExtraDuration
            };
        }

        /// <summary>
        /// Builds an option view model from a policy coverage instead of a service entry. When
        /// supprime is true the option shows as unselected with no coverage id. For GRP, the
        /// tooltip then describes the group generically instead of naming the chosen member. The
        /// unique identifier for a GRP guarantee is the parent product's default when one exists,
        /// and otherwise this coverage's product code.
        /// </summary>
        public OptionViewModel AssemblerOption(Core.Models.IPACoverageEx protection, IPAGarantieComp garantieComp, bool supprime = false, bool estApplicable = true, string codeProtection = "")
        {
            var key = "";
            var tooltip = "";
            CoverageProductCode regroupementSelectionne = default(CoverageProductCode);

            if (codeProtection == "GRP")
            {
                key = $"produit.{codeProtection}";

                if (supprime)
                {
                    tooltip = Labels.ResourceManager.GetString($"produit.{codeProtection}.info") ?? $"produit.{codeProtection}.info";
                }
                else
                {
                    regroupementSelectionne = protection.ProductCode;
                    tooltip = Labels.ResourceManager.GetString($"infobullegrp.{protection.ParentCoverage.ProductCode}") ?? $"infobullegrp.{protection.ParentCoverage.ProductCode}";
                }
            }
            else
            {
                key = $"option.{protection.ProductCode}".ToLower();
                tooltip = Labels.ResourceManager.GetString($"option.{(int)protection.ProductCode}.info") ?? $"option.{(int)protection.ProductCode}.info";
            }

            string identifiantUnique;
            // This branch tests the guarantee's own protection code, not the codeProtection
            // argument, so the two can decide differently.
            if (garantieComp.IPACodeProtection == "GRP")
            {
                var defaut = ((IPACoverageProductOLifEExtension)_serviceProduitProtection.ObtenirProduit(
                    protection.ParentCoverage.ProductCode,
                    protection.EstCotationSpeciale)
                        .Donnees.OLifEExtension)
                    .IPAGRPDefaut;
                identifiantUnique = defaut?.ToString() ?? ((int)protection.ProductCode).ToString();
            }
            else
            {
                identifiantUnique = ((int)protection.ProductCode).ToString();
            }

            var option = new OptionViewModel
            {
                ProtectionId = supprime ? null : (int?)protection.CoverageId,
                Description = tooltip,
                Selectionne = !supprime,
                Type = protection.ProductCode,
                EstApplicable = estApplicable,
                IdentifiantUnique = identifiantUnique,
                CodeProduit = (int)protection.ProductCode,
                PossedeSurprime = protection.InsuredCoverages.Any() && ((Core.Models.IPAInsuredCoverageEx)protection.InsuredCoverages.First()).IPA_InsuredHasRating,
                MontantOption = protection.CaseTransactions.Any() ? (int?)protection.CaseTransactions.First().Amount : null,
                AssuresInfo = protection.InsuredCoverages.Any() ? AssemblerInfoAssureViewModel(protection.InsuredCoverages.FirstOrDefault() as Core.Models.IPAInsuredCoverageEx) : new InfoAssureViewModel(),
                CodeProtection = codeProtection,
                RegroupementSelectionne = regroupementSelectionne,
                Nom = Labels.ResourceManager.GetString(key) ?? key
            };

            return option;
        }

        /// <summary>
        /// Decides whether another insured may join a coverage. This is possible only for joint
        /// coverages in the WL or Assurance categories, and only while the coverage has fewer
        /// insureds than the policy and stays under a cap: 5 for first-to-die, 2 for IPAPremier and
        /// IPAParent. For example, an Assurance first-to-die coverage with 3 insureds on a policy
        /// of 4 gives 3&lt;4 and 3&lt;5, so the answer is true. With 2 IPAParent insureds the
        /// answer is false.
        /// </summary>
        private bool PeutAjouterAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection protection, int nombreAssureSurPolice)
        {
            switch (protection.CategorieId)
            {
                case PolicyProductType.OLI_PRODTYPE_WL:
                    switch (protection.TypeProtection)
                    {
                        case CoverageLivesType.Single:
                            return false;
                        case CoverageLivesType.JointFirstToDie:
                            if (protection.Assures.Count() < nombreAssureSurPolice
                                && protection.Assures.Count() < 5)
                            {
                                return true;
                            }

                            break;
                    }

                    break;
                case PolicyProductType.Assurance:
                    switch (protection.TypeProtection)
                    {
                        case CoverageLivesType.Single:
                            return false;
                        case CoverageLivesType.JointFirstToDie:
                            if (protection.Assures.Count() < nombreAssureSurPolice
                                && protection.Assures.Count() < 5)
                            {
                                return true;
                            }

                            break;
                        case CoverageLivesType.IPAPremier:
                            if (protection.Assures.Count() < nombreAssureSurPolice
                                && protection.Assures.Count() < 2)
                            {
                                return true;
                            }

                            break;
                        case CoverageLivesType.IPAParent:
                            if (protection.Assures.Count() < nombreAssureSurPolice
                                && protection.Assures.Count() < 2)
                            {
                                return true;
                            }

                            break;
                    }

                    break;
            }

            return false;
        }

        /// <summary>
        /// Fills the equivalent age, sex and smoker status only when the response allows the
        /// equivalent calculation. Missing age or sex become empty strings. The smoker status is R
        /// when StatutEquivalent is true and P when it is null or false.
        /// </summary>
        private void AjouterEquivalenceCotation(IObtenirAgeEquivalentReponse reponseService, Models.ProtectionViewModel model)
        {
            if (reponseService.EstAdmissibleCalcEqui)
            {
                model.AgeEquivalent = reponseService.EstAdmissibleCalcEqui && reponseService.AgeEquivalent != null ? reponseService.AgeEquivalent.Value.ToString() : string.Empty;
                model.SexeEquivalent = reponseService.EstAdmissibleCalcEqui && reponseService.SexeEquivalent != null ? Infrastructure.AutoMapper.GlobalMapping.ConvertirGenreNullable(reponseService.SexeEquivalent.Value).GetDisplayValue() : string.Empty;
                model.StatutFumeurEquivalent = reponseService.EstAdmissibleCalcEqui && reponseService.StatutEquivalent != null && reponseService.StatutEquivalent.Value ? StatutFumeurAbrg.R.ToString() : StatutFumeurAbrg.P.ToString();
            }
        }

        /// <summary>
        /// Returns the codes of the first CIA definition of the requested type, ordered by
        /// Sequence, each labelled from "CodeCIA.{type}.{code}". The definition list must contain
        /// that type, or First throws.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> ObtenirListeCodeCIA(IPAInvalidite ipaInvalidite, string typeCIA)
        {
            return ipaInvalidite.IPAListeIPADefinitionCIA
                   .First(d => d.Attributes.IPATypeCIA == typeCIA)
                   .IPAListeIPACodeCIA
                   .OrderBy(x => x.Attributes.Sequence)
                   .Select(x => new KeyValuePair<string, string>(x.Attributes.IPACodeCapsil, Labels.ResourceManager.GetString($"CodeCIA.{typeCIA}.{x.Attributes.IPACodeCapsil}")))
                   .ToList();
        }

        /// <summary>
        /// Lists the products selectable for a coverage. The essential disability category lists
        /// product groups instead of products. A policy with a single client is offered only
        /// single-life products, judged by parsing the LivesType "tc" attribute. The two listed
        /// platforms key the list by numeric product code and keep the lowest-Sequence product for
        /// each protection code. Other platforms key it by protection code.
        /// </summary>
        private Dictionary<string, string> ObtenirListeProduits(int nombreAssureSurPolice, PolicyProductType categorieId, bool estCotationSpeciale, string plateforme)
        {
            if (categorieId == PolicyProductType.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL)
            {
                return ObtenirListeProduitsInvaliditeAssuranceEssentiel(nombreAssureSurPolice, categorieId, estCotationSpeciale, plateforme);
            }
            else
            {
                IEnumerable<CoverageProduct> produits = _serviceProduitProtection.ObtenirProduits(plateforme, categorieId, estCotationSpeciale).Donnees;
                if (nombreAssureSurPolice == 1)
                {
                    produits = produits.Where(w => (CoverageLivesType)int.Parse(((dynamic)w.LivesType.Attributes).tc) == CoverageLivesType.Single).ToList();
                }

                if (plateforme == "1037400004" || plateforme == "1037400005")
                {
                    return produits
                        .OrderBy(x => x.Sequence)
                        .Select(codeProduit =>
                        {
                            var codeProtection = codeProduit.OLifEExtension.IPACodeProtection;
                            var productCode = ((int)codeProduit.ProductCode).ToString();
                            var produit = Labels.ResourceManager.GetString($"produit.{codeProduit.OLifEExtension.IPACodeProtection}");

                            return new { codeProtection, productCode, produit };
                        })
                        .DistinctBy(d => d.codeProtection)
                        .ToDictionary(x => x.productCode, x => x.produit);
                }
                else
                {
                    return produits
                        .OrderBy(x => x.Sequence)
                        .Select(x => x.OLifEExtension.IPACodeProtection)
                        .Cast<string>()
                        .Distinct()
                        .Select(codeProduit => new
                        {
                            Code = codeProduit,
                            Nom = Labels.ResourceManager.GetString($"produit.{codeProduit}")
                        })
                        .ToDictionary(x => x.Code,
                            x => x.Nom);
                }
            }
        }

        /// <summary>
        /// Lists the disability product groups of the policy product, ordered by Sequence,
        /// de-duplicated by group tc, and labelled from "groupe.produit.{tc}".
        /// </summary>
        private Dictionary<string, string> ObtenirListeProduitsInvaliditeAssuranceEssentiel(int nombreAssureSurPolice, PolicyProductType categorieId, bool estCotationSpeciale, string plateforme)
        {
            var produit = _serviceProduitPolice.ObtenirProduit(plateforme, categorieId).Donnees;

            var pcidInvalidites = ((IPAInvalidite)produit.OLifEExtension.IPAInvalidite).IPAListeGroupeProduit;

            return pcidInvalidites
                .OrderBy(x => x.Attributes.Sequence)
                .Select(x => x.Attributes.tc)
                .Distinct()
                .Select(groupeTc => new
                {
                    Code = groupeTc.ToString(),
                    Nom = Labels.ResourceManager.GetString($"groupe.produit.{groupeTc}")
                })
                .ToDictionary(x => x.Code,
                    x => x.Nom);
        }

        /// <summary>
        /// Only platform 1037400005 has a child age limit. Special quotes use their own limit.
        /// int.MinValue is returned when the platform has no limit or the product defines none.
        /// </summary>
        private int ObtenirAgeMaximumEnfant(PolicyProductType categorieId, string plateforme, bool estCotationSpeciale)
        {
            if (plateforme == "1037400005")
            {
                var produit = _serviceProduitPolice.ObtenirProduit(plateforme, categorieId).Donnees;
                var soinsSante = (IPASoinsSante)produit.OLifEExtension.IPASoinsSante;
                var ageMaximum = estCotationSpeciale ? soinsSante.IPAMaxAgeEnfantCotation : soinsSante.IPAMaxAgeEnfant;
                return ageMaximum ?? int.MinValue;
            }
            else
            {
                return int.MinValue;
            }
        }

        /// <summary>
        /// Lists the family situations of the policy product's health data, ordered by Sequence,
        /// de-duplicated by code, and labelled from "situation.familiale.{code}".
        /// </summary>
        private Dictionary<string, string> ObtenirListeSituationsFamiliales(PolicyProductType categorieId, string plateforme)
        {
            var produit = _serviceProduitPolice.ObtenirProduit(plateforme, categorieId).Donnees;
            var pcidInvalidites = ((IPASoinsSante)produit.OLifEExtension.IPASoinsSante).IPASituationsFamiliales;

            return pcidInvalidites
                .OrderBy(x => x.Attributes.Sequence)
                .Select(x => x.Attributes.IPACodeSF)
                .Distinct()
                .Select(groupeTc => new
                {
                    Code = groupeTc.ToString(),
                    Nom = Labels.ResourceManager.GetString($"situation.familiale.{groupeTc}")
                })
                .ToDictionary(x => x.Code,
                    x => x.Nom);
        }

        /// <summary>
        /// Lists the protection types (lives types) available for a protection code, keyed by the
        /// "tc" attribute and labelled from "type.protection.{tc}". The first product with a given
        /// tc sets its entry. As with products, a single-client policy sees only single-life types.
        /// </summary>
        private Dictionary<string, string> ObtenirListeTypesProduit(int nombreAssureSurPolice, string codeProtection, bool estCotationSpeciale)
        {
            IEnumerable<CoverageProduct> produits = _serviceProduitProtection.ObtenirProduits(codeProtection, estCotationSpeciale).Donnees;
            if (nombreAssureSurPolice == 1)
            {
                produits = produits.Where(w => ((CoverageLivesType)int.Parse(((dynamic)w.LivesType.Attributes).tc) == CoverageLivesType.Single)).ToList();
            }

            var dictionary = new Dictionary<string, string>();
            foreach (var produit in produits)
            {
                if (!dictionary.ContainsKey(((dynamic)produit.LivesType.Attributes).tc))
                {
                    dictionary[((dynamic)produit.LivesType.Attributes).tc] = Labels.ResourceManager.GetString("type.protection." + ((dynamic)produit.LivesType.Attributes).tc);
                }
            }

            return dictionary;
        }
    }
}
