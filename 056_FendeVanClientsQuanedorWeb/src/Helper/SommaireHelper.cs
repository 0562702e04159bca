/*
 * Builds the summary view model for one policy from a mediator case-summary query. ObtenirSommaire
 * maps the query result and uses the numeric platform code to pick the traditional or
 * universal-life view. It then formats the validation messages, fills the CPP payer fields, and
 * groups coverages, options and optional benefits into premium blocks, with separate paths for
 * invalidity, health care and every other platform. ObtenirSommaireDetailPrime runs only the block
 * step. Premiums come from the query result or from computed data-provider values, and the message
 * formatting rewrites the ValidationMessage objects it receives in place.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using ShortBus;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using System.Xml;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Infrastructure;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using SommaireProtectionViewModel = FendeVan.Clients.Quanedor.Web.Models.SommaireProtectionViewModel;

using PeriodicitePrime = FendeVan.Clients.Quanedor.Web.Types.UIEnums.PeriodicitePrime;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IAvenant = VALVIVIO.IPA.Service.Protection.Interface.Services.IAvenant;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;
using StatutFumeurAbrg = FendeVan.Clients.Quanedor.Web.Types.UIEnums.StatutFumeurAbrg;
using SommaireLigneDetailViewModel = FendeVan.Clients.Quanedor.Web.Models.SommaireLigneDetailViewModel;  // the detail line view model; Assembleurs holds its assembler of the same name

namespace FendeVan.Clients.Quanedor.Web.Helper
{
    public class SommaireHelper : ISommaireHelper
    {
        private readonly IMediator _mediator;
        private readonly ISommaireProtectionViewModel _assembleurSommaireProtectionViewModel;
        private readonly IProtection _serviceProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IIllustration _serviceIllustration;
        private readonly IOption _serviceOption;
        private readonly IAvenant _serviceAvenant;
        /// <summary>
        /// Injected provider used for the scalar rider premiums and annuity amounts in the
        /// invalidity and health paths; message amounts use the IDataProvider passed to
        /// ObtenirSommaire instead.
        /// </summary>
        private readonly IDataProvider _dataProvider;
        private readonly IRente _rente;
        private readonly IProduitProtection _produitProtection;
        /// <summary>
        /// Supplies the rank of each CoverageProductCode used to order optional benefits; every
        /// product code met there must have an entry, since the dictionary indexer throws
        /// otherwise.
        /// </summary>
        private readonly ITriGaranties _triGaranties;
        /// <summary>
        /// Assembles the health-care blocks from coverages, options and the rider premium
        /// dictionary.
        /// </summary>
        private readonly ISommaireDetailPrimeSoinsSante _sommaireDetailPrimeSoinsSante;

        /// <summary>
        /// Separates the messages shown apart (MessagesSpeciaux) from the ordinary list. Keys are
        /// compared exactly with ==, so case or spelling differences fall into the ordinary list.
        /// </summary>
        public bool EstMessageSpecial(ValidationMessage message)
        {
            return message.Key == "message.IPA0170" ||
                   message.Key == "message.IPA0171" ||
                   message.Key == "PresenceProduitCPP" ||
                   message.Key == "EnPlateformeInvalidite";
        }

        /// <summary>
        /// Only stores the injected services; all work happens in the public methods.
        /// </summary>
        public SommaireHelper(IMediator mediator,
                                ISommaireProtectionViewModel assembleurSommaireProtectionViewModel,
                                IProtection serviceProtection,
                                IProduitPolice serviceProduitPolice,
                                IIllustration serviceIllustration,
                                IOption serviceOption,
                                IAvenant serviceAvenant,
                                IDataProvider dataProvider,
                                IRente rente,
                                IProduitProtection produitProtection,
                                ITriGaranties triGaranties,
                                ISommaireDetailPrimeSoinsSante sommaireDetailPrimeSoinsSante)
        {
            _assembleurSommaireProtectionViewModel = assembleurSommaireProtectionViewModel;
            _serviceProtection = serviceProtection;
            _serviceProduitPolice = serviceProduitPolice;
            _mediator = mediator;
            _serviceIllustration = serviceIllustration;
            _serviceOption = serviceOption;
            _serviceAvenant = serviceAvenant;
            _dataProvider = dataProvider;
            _rente = rente;
            _produitProtection = produitProtection;
            _triGaranties = triGaranties;
            _sommaireDetailPrimeSoinsSante = sommaireDetailPrimeSoinsSante;
        }

        /// <summary>
        /// Full summary for a policy: query, view selection, messages, CPP data and premium blocks,
        /// in that order. RequestThrowAsync is awaited first, and every later step reads its Data.
        /// </summary>
        public async Task<SommaireViewModel> ObtenirSommaire(int policyId, IDataProvider dataProvider)
        {
            Response<CaseSummaryQueryResponse> caseSummaryQueryResponse = await _mediator.RequestThrowAsync(new CaseSummaryQuery { PolicyId = policyId });

            // IdPolice is set right after mapping because ConfigurerMessages reads it, together
            // with PeriodicitePrime, when it computes the IPA0196 amounts.
            var sommaireVM = Mapper.Map<CaseSummaryQueryResponse, SommaireViewModel>(caseSummaryQueryResponse.Data);
            sommaireVM.IdPolice = policyId;

            // Vue trad ou Vue VieUniverselle
            PlateFormeProduit plateforme = (PlateFormeProduit)int.Parse(caseSummaryQueryResponse.Data.PolicyProductCode);
            if (plateforme != PlateFormeProduit.AssVieUniverselle)
            {
                sommaireVM.VueTrad = _assembleurSommaireProtectionViewModel.AssemblerSommaireTrad(caseSummaryQueryResponse.Data);
            }
            else
            {
                // The universal-life view also needs the premium frequency already mapped onto the
                // view model.
                sommaireVM.VueVieUniverselle = _assembleurSommaireProtectionViewModel.AssemblerSommaireVieUniverselle(caseSummaryQueryResponse.Data, sommaireVM.PeriodicitePrime);
            }

            // Prime à jour
            sommaireVM.PrimeAJour = caseSummaryQueryResponse.Data.CalcResultsAreUpToDate;

            // Messages
            await ConfigurerMessages(caseSummaryQueryResponse.Data.ValidationMessages, dataProvider, sommaireVM);

            // CPP
            await ConfigurerCPP(policyId, caseSummaryQueryResponse, sommaireVM);

            Dictionary<int, MontantPrime> primesParIdAvenants;
            Dictionary<int, decimal?> montantParIdAvenants;
            // Invalidity builds one block from computed rider premiums and annuity amounts and may
            // show the maximum annuity. Health care adds the family situation from the
            // illustration service. Every other platform groups blocks by insured.
            switch (plateforme)
            {
                case PlateFormeProduit.Invalidite:
                    primesParIdAvenants = await ObtenirPrimesParIdAvenants(caseSummaryQueryResponse.Data, policyId);
                    montantParIdAvenants = await ObtenirMontantParIdAvenants(caseSummaryQueryResponse.Data, policyId);
                    // Both dictionaries are keyed by rider CoverageId and must be filled first,
                    // since the invalidity builder indexes primesParIdAvenants directly.
                    sommaireVM.Blocs = await ObtenirSommaireDetailPrimeInvalidite(
                        policyId, caseSummaryQueryResponse.Data.Coverages, primesParIdAvenants, caseSummaryQueryResponse.Data.PaymentMode, montantParIdAvenants);
                    GererBlocRenteMax(policyId, caseSummaryQueryResponse, sommaireVM);
                    break;
                case PlateFormeProduit.SoinsSante:
                    primesParIdAvenants = await ObtenirPrimesParIdAvenants(caseSummaryQueryResponse.Data, policyId);
                    // Donnees is read without checking success, so the call is expected to return
                    // data for any policy reaching this branch.
                    VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IIllustration illustration = _serviceIllustration.ObtenirPolice(policyId).Donnees;
                    sommaireVM.SituationFamiliale = illustration.SituationFamiliale;
                    // With no coverages, Blocs keeps whatever the mapping produced;
                    // ObtenirSommaireDetailPrime(int) has no such guard and always assembles.
                    if (caseSummaryQueryResponse.Data.Coverages.Any())
                    {
                        sommaireVM.Blocs = _sommaireDetailPrimeSoinsSante.Assembler(
                            coverages: caseSummaryQueryResponse.Data.Coverages,
                            coveragesOptions: caseSummaryQueryResponse.Data.CoveragesOptions,
                            paymentMode: caseSummaryQueryResponse.Data.PaymentMode,
                            primesParIdAvenants: primesParIdAvenants, detailCaseSummaryQuery: caseSummaryQueryResponse.Data);
                    }
                    break;
                default:
                    sommaireVM.Blocs = await ObtenirSommaireDetailPrime(
                        caseSummaryQueryResponse.Data.Coverages,
                        caseSummaryQueryResponse.Data.CoveragesOptions,
                        caseSummaryQueryResponse.Data.OptionalBenefits,
                        caseSummaryQueryResponse.Data.Participation,
                        caseSummaryQueryResponse.Data.PaymentMode,
                        sommaireVM.EstCPP, plateforme);
                    break;
            }

            return sommaireVM;
        }

        /// <summary>
        /// Splits one validation list into two: ordinary messages get the IPA0196 and IPA0144
        /// parameter rewrites before mapping, and special messages (per EstMessageSpecial) are
        /// mapped as they are. ToList copies only the list, so the rewrites also show in the
        /// caller's ValidationMessage objects.
        /// </summary>
        public async Task ConfigurerMessages(
            List<ValidationMessage> validationMessages,
            IDataProvider dataProvider,
            SommaireViewModel sommaireViewModel)
        {
            sommaireViewModel.ValidationMessages = await ObtenirCaseSummaryMessageViewModels(validationMessages
               .Where(message => !EstMessageSpecial(message)).ToList(),
               dataProvider,
               sommaireViewModel.PeriodicitePrime,
               sommaireViewModel.IdPolice);

            sommaireViewModel.MessagesSpeciaux = await ObtenirCaseSummaryMessageViewModels(validationMessages
                .Where(message => EstMessageSpecial(message)).ToList());
        }

        /// <summary>
        /// Rewrites parameters for the two keyed message types, then maps the whole list. Both
        /// rewrites change the messages in place, so running them twice on the same objects would
        /// format already formatted values.
        /// </summary>
        private async Task<List<CaseSummaryMessageViewModel>> ObtenirCaseSummaryMessageViewModels(
            List<ValidationMessage> validationMessages,
            IDataProvider dataProvider,
            PeriodicitePrime periodicitePrime,
            int policeId)
        {
            await ConfigurerMessageViewModelIPA0196(validationMessages, dataProvider, periodicitePrime, policeId);
            await ConfigurerMessageViewModelIPA0144(validationMessages);
            return await ObtenirCaseSummaryMessageViewModels(validationMessages);
        }

        /// <summary>
        /// Plain AutoMapper mapping with no await inside, so it completes synchronously.
        /// </summary>
        private async Task<List<CaseSummaryMessageViewModel>> ObtenirCaseSummaryMessageViewModels(
            List<ValidationMessage> validationMessages)
        {
            return Mapper.Map<List<ValidationMessage>, List<CaseSummaryMessageViewModel>>(validationMessages);
        }

        /// <summary>
        /// For each IPA0196 message, its two parameters are replaced by a frequency abbreviation
        /// and the premium total of the message's coverage plus all its options.
        /// </summary>
        private async Task ConfigurerMessageViewModelIPA0196(
            List<ValidationMessage> validationMessages,
            IDataProvider dataProvider,
            PeriodicitePrime periodicitePrime,
            int policeId)
        {
            foreach (var validationMessage in
                validationMessages.Where(message => message.Key == "message.IPA0196"))
            {
                string paiementMode = string.Empty;
                // EntityId.Value throws when the message has no entity id; the same id then starts
                // the id list, followed by the option ids.
                var optionIds = await _serviceOption.ObtenirOptionIds(validationMessage.EntityId.Value);

                var ids = new List<int>
                {
                    validationMessage.EntityId.GetValueOrDefault()
                };
                ids.AddRange(optionIds);
                decimal montant;

                // The frequency decides both the computed key summed and the label. For example,
                // monthly, with PrimeModale 20 for the coverage, 5 for one option and none for
                // another, gives 25 shown as currency with two decimals.
                if (periodicitePrime == PeriodicitePrime.Mensuelle)
                {
                    montant = ObtenirMontantPrimeTotal(dataProvider, policeId, "PrimeModale", ids);
                    paiementMode = Labels.frequence_mensuelle_abrg;
                }
                else
                {
                    montant = ObtenirMontantPrimeTotal(dataProvider, policeId, "PrimeAnnuelle", ids);
                    paiementMode = Labels.frequence_annuelle_abrg;
                }
                // Clear comes first, so the message always ends with exactly two parameters,
                // frequency then amount, whatever it carried before.
                validationMessage.Parameters.Clear();
                validationMessage.Parameters.Add(paiementMode);
                validationMessage.Parameters.Add(montant.ToString("C2", System.Globalization.CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// For each IPA0144 message, the first parameter is read as an invariant XML decimal (for
        /// example "1234.5") and replaced by that value as currency with two decimals in the
        /// current culture. The other parameters are dropped, and an empty parameter list throws in
        /// First.
        /// </summary>
        private async Task ConfigurerMessageViewModelIPA0144(List<ValidationMessage> validationMessages)
        {
            foreach (var validationMessage in
                validationMessages.Where(message => message.Key == "message.IPA0144"))
            {
                var param = XmlConvert.ToDecimal(validationMessage.Parameters.First().ToString());
                validationMessage.Parameters.Clear();
                validationMessage.Parameters.Add(param.ToString("C2", System.Globalization.CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Sums the per-entity amounts; an empty id list gives 0.
        /// </summary>
        private decimal ObtenirMontantPrimeTotal(IDataProvider dataProvider, int policyId, string calcKey, IEnumerable<int> ids)
        {
            return ids.Sum(id => ObtenirMontantPrime(dataProvider, policyId, calcKey, id));
        }

        /// <summary>
        /// Looks up a computed value for one coverage entity; a missing item or a null value counts
        /// as 0 instead of throwing, so absent options just add nothing.
        /// </summary>
        private decimal ObtenirMontantPrime(IDataProvider dataProvider, int policyId, string calcKey, int entityId)
        {
            var dataItem = dataProvider.GetValue(policyId, calcKey, entityId, EntityType.Coverage);
            return dataItem == null || dataItem.Value == null ? 0m : Convert.ToDecimal(dataItem.Value);
        }

        /// <summary>
        /// Sets EstCPP from the illustration service; the four payer amount and percentage fields
        /// are copied from the query only when it is true and keep their mapped values otherwise.
        /// </summary>
        private async Task ConfigurerCPP(int policyId, Response<CaseSummaryQueryResponse> caseSummaryQueryResponse, SommaireViewModel sommaireViewModel)
        {
            sommaireViewModel.EstCPP = await _serviceIllustration.EstCPP(policyId);
            if (sommaireViewModel.EstCPP)
            {
                sommaireViewModel.DebourseCie = caseSummaryQueryResponse.Data.DebourseCie;
                sommaireViewModel.DebourseActionnaire = caseSummaryQueryResponse.Data.DebourseActionnaire;
                sommaireViewModel.PourcentageDebourseCie = caseSummaryQueryResponse.Data.PourcentageDebourseCie;
                sommaireViewModel.PourcentageDebourseActionnaire = caseSummaryQueryResponse.Data.PourcentageDebourseActionnaire;
            }
        }

        /// <summary>
        /// Maps only the query result: no view, messages, CPP flag or blocks.
        /// </summary>
        public async Task<SommaireViewModel> ObtenirSommairePrime(int policyId)
        {
            Response<CaseSummaryQueryResponse> caseSummaryQueryResponse =
                await _mediator.RequestThrowAsync(new CaseSummaryQuery
                {
                    PolicyId = policyId
                });
            return Mapper.Map<CaseSummaryQueryResponse, SommaireViewModel>(caseSummaryQueryResponse.Data);
        }

        /// <summary>
        /// Block-only version of ObtenirSommaire: the same platform switch, but the CPP flag is
        /// kept local instead of stored on the view model, and IdPolice, views and messages are not
        /// set.
        /// </summary>
        public async Task<SommaireViewModel> ObtenirSommaireDetailPrime(int policyId)
        {
            Response<CaseSummaryQueryResponse> caseSummaryQueryResponse =
                await _mediator.RequestThrowAsync(new CaseSummaryQuery
                {
                    PolicyId = policyId
                });

            SommaireViewModel sommaireVM = Mapper.Map<CaseSummaryQueryResponse,
                                                                       SommaireViewModel>(caseSummaryQueryResponse.Data);
            bool estCpp = await _serviceIllustration.EstCPP(policyId);

            PlateFormeProduit plateforme = (PlateFormeProduit)int.Parse(caseSummaryQueryResponse.Data.PolicyProductCode);
            Dictionary<int, MontantPrime> primesParIdAvenants;
            Dictionary<int, decimal?> montantParIdAvenants;

            switch (plateforme)
            {
                case PlateFormeProduit.Invalidite:
                    primesParIdAvenants = await ObtenirPrimesParIdAvenants(caseSummaryQueryResponse.Data, policyId);
                    montantParIdAvenants = await ObtenirMontantParIdAvenants(caseSummaryQueryResponse.Data, policyId);
                    sommaireVM.Blocs = await ObtenirSommaireDetailPrimeInvalidite(
                        policyId, caseSummaryQueryResponse.Data.Coverages, primesParIdAvenants, caseSummaryQueryResponse.Data.PaymentMode, montantParIdAvenants);
                    GererBlocRenteMax(policyId, caseSummaryQueryResponse, sommaireVM);
                    break;
                case PlateFormeProduit.SoinsSante:
                    primesParIdAvenants = await ObtenirPrimesParIdAvenants(caseSummaryQueryResponse.Data, policyId);
                    VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IIllustration illustration = _serviceIllustration.ObtenirPolice(policyId).Donnees;
                    sommaireVM.SituationFamiliale = illustration.SituationFamiliale;
                    sommaireVM.Blocs = _sommaireDetailPrimeSoinsSante.Assembler(coverages: caseSummaryQueryResponse.Data.Coverages,
                                                                                coveragesOptions: caseSummaryQueryResponse.Data.CoveragesOptions,
                                                                                paymentMode: caseSummaryQueryResponse.Data.PaymentMode,
                                                                                primesParIdAvenants: primesParIdAvenants, detailCaseSummaryQuery: caseSummaryQueryResponse.Data);
                    break;
                default:
                    sommaireVM.Blocs = await ObtenirSommaireDetailPrime(
                        caseSummaryQueryResponse.Data.Coverages,
                        caseSummaryQueryResponse.Data.CoveragesOptions,
                        caseSummaryQueryResponse.Data.OptionalBenefits,
                        caseSummaryQueryResponse.Data.Participation,
                        caseSummaryQueryResponse.Data.PaymentMode,
                        estCpp, plateforme);
                    break;
            }

            return sommaireVM;
        }

        /// <summary>
        /// Decides from the family of the first coverage whether the maximum annuity is shown. With
        /// no coverages the code is null, the flag is false and nothing else is set.
        /// </summary>
        private void GererBlocRenteMax(int policyId, Response<CaseSummaryQueryResponse> caseSummaryQueryResponse, SommaireViewModel sommaireViewModel)
        {
            var code = caseSummaryQueryResponse.Data.Coverages?.FirstOrDefault()?.Famille;
            sommaireViewModel.AfficherRenteMaximum =
                 code == PolicyProductType.INVLONGBASPREMHONC ||
                 code == PolicyProductType.INVLONGMIXTEPREMHONC;

            if (sommaireViewModel.AfficherRenteMaximum)
            {
                // Only for the two accepted families: the rente service is asked for the maximum,
                // the result is cast to decimal, and FamilleInvalidite stores the family's numeric
                // enum value as text.
                ObtenirMontantRenteMaximumReponse retourObtenirMontantRenteMaximum =
                    _rente.ObtenirMontantRenteMaximum(new ObtenirMontantRenteMaximumRequete
                    { CodeFamille = code, PolicyId = policyId }).Donnees;
                sommaireViewModel.MontantRenteMaximum = (decimal)retourObtenirMontantRenteMaximum.RenteMaximale;
                sommaireViewModel.FamilleInvalidite = ((int)code.Value).ToString();
            }
        }

        /// <summary>
        /// Groups protections into blocks for platforms other than invalidity and health care.
        /// Coverages are placed first, then options are slotted under their parent coverage, then
        /// optional benefits are sorted and appended, and participation goes on the first block
        /// last. Blocks are matched by the first insured's client id among non-joint blocks, and
        /// each block sums the annual and modal premiums of what it holds.
        /// </summary>
        private async Task<List<SommaireBlocViewModel>> ObtenirSommaireDetailPrime(
            List<CoverageSummaryInformation> coverages,
            List<CoverageOptionSummaryInformation> coveragesOptions,
            List<CoverageSummaryInformation> optionalBenefits,
            ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation.ObtenirParticipationReponse> participation,
            PaymentMode paymentMode,
            bool estCpp,
            PlateFormeProduit plateforme)
        {
            var sommaireBloc = new List<SommaireBlocViewModel>();

            foreach (var coverage in coverages)
            {
                SommaireProtectionViewModel protection =
                    Mapper.Map<IPACoverageMiniInformation, SommaireProtectionViewModel>(coverage.CoverageInfo);

                protection.TypeCouverture = CoverageType.Coverage;
                // Monthly shows the modal premium; any other payment mode shows the annual one.
                protection.Prime = paymentMode == PaymentMode.Monthly
                                                    ? coverage.PrimeModale
                                                    : coverage.PrimeAnnuelle;
                protection.Assures =
                    Mapper.Map<List<IPAInsuredMiniInformation>, List<SommaireAssureViewModel>>(
                                                                                    coverage.CoverageInfo.Clients);

                // A two-person coverage joins the existing non-joint block holding its first
                // insured, or starts a new block. That new block gets no TypeProtection or
                // equivalent age, unlike the single-life branch.
                if (coverage.CoverageInfo.CoverageLivesType == CoverageLivesType.TwoPeoples)
                {

                    // The match uses only the first client of the coverage, so Clients must not be
                    // empty; the order of coverages decides which block exists to be joined.
                    SommaireBlocViewModel bloc = sommaireBloc
                        .FirstOrDefault(f => !f.EstConjointe &&
                                             f.Protections.Any(
                                                 a =>
                                                     a.Assures.Any(
                                                         ff =>
                                                             ff.ClientId ==
                                                             coverage.CoverageInfo.Clients.First().InsuredId)));

                    if (bloc != null)
                    {
                        bloc.Protections.Add(protection);

                        bloc.PrimeAnnuelle += coverage.PrimeAnnuelle;
                        bloc.PrimeModale += coverage.PrimeModale;
                    }
                    else
                    {
                        bloc = new SommaireBlocViewModel
                        {
                            PrimeAnnuelle = coverage.PrimeAnnuelle,
                            PrimeModale = coverage.PrimeModale,
                            Protections = new List<SommaireProtectionViewModel>()
                        };

                        bloc.Protections.Add(protection);
                        sommaireBloc.Add(bloc);
                    }
                }
                else
                {
                    // Every coverage that is not two-person gets a block of its own, even for an
                    // insured who already has one, so later lookups find the first such block.
                    SommaireBlocViewModel bloc = new SommaireBlocViewModel
                    {
                        PrimeAnnuelle = coverage.PrimeAnnuelle,
                        PrimeModale = coverage.PrimeModale,
                        Protections = new List<SommaireProtectionViewModel>(),
                        TypeProtection = coverage.CoverageInfo.CoverageLivesType
                    };
                    // Default enum values are sent as null, so an unset product code or lives type
                    // reaches the service as absent instead of as the zero member.
                    var retourObtenirAgeEquivalent = _serviceProtection.ObtenirAgeEquivalent(new ObtenirAgeEquivalentRequete
                    {
                        ProtectionId = coverage.CoverageInfo.CoverageId,
                        ProducCode = coverage.CoverageInfo.ProductCode != default(CoverageProductCode)
                            ? (CoverageProductCode?)coverage.CoverageInfo.ProductCode
                            : null,
                        CoverageLivesType = coverage.CoverageInfo.CoverageLivesType != default(CoverageLivesType)
                            ? (CoverageLivesType?)coverage.CoverageInfo.CoverageLivesType
                            : null
                    });
                    // Equivalent fields are filled only when the call succeeded and the coverage
                    // is admissible; otherwise they stay at the block's defaults.
                    if (retourObtenirAgeEquivalent.EstSucces && retourObtenirAgeEquivalent.Donnees.EstAdmissibleCalcEqui)
                    {
                        var result = retourObtenirAgeEquivalent.Donnees;
                        bloc.AgeEquivalent = result.EstAdmissibleCalcEqui && result.AgeEquivalent.HasValue ? result.AgeEquivalent.Value.ToString() : string.Empty;
                        bloc.SexeEquivalent = result.EstAdmissibleCalcEqui && result.SexeEquivalent.HasValue ? Infrastructure.AutoMapper.GlobalMapping.ConvertirGenreNullable(result.SexeEquivalent.Value).GetDisplayValue() : string.Empty;
                        // R when the equivalent status is true, P when it is false or missing.
                        bloc.StatutFumeurEquivalent = result.EstAdmissibleCalcEqui && (result.StatutEquivalent.HasValue && result.StatutEquivalent.Value) ? StatutFumeurAbrg.R.ToString() : StatutFumeurAbrg.P.ToString();
                    }

                    bloc.Protections.Add(protection);
                    sommaireBloc.Add(bloc);
                }
            }

            ISommaireProtectionViewModel assembleur = new Assembleurs.SommaireProtectionViewModel();
            var optionsTriees = coveragesOptions;

            // Options go in Sequence order, so options sharing a parent keep that order after
            // insertion.
            foreach (var option in optionsTriees.OrderBy(o => o.Sequence))
            {
                SommaireProtectionViewModel protection = assembleur.AssemblerOption(option, estCpp, plateforme, paymentMode);

                protection.Prime = paymentMode == PaymentMode.Monthly
                                                  ? option.PrimeModale
                                                  : option.PrimeAnnuelle;

                // An option joins the block of its first insured (InsuredCovOptions must not be
                // empty). When no block matches, the option is neither shown nor counted.
                SommaireBlocViewModel bloc = sommaireBloc
                    .FirstOrDefault(f => !f.EstConjointe &&
                                         f.Protections.Any(
                                             a =>
                                                 a.Assures.Any(
                                                     ff =>
                                                         ff.ClientId ==
                                                         option.CoverageInfo.InsuredCovOptions.First()
                                                             .InsuredId)));
                if (bloc != null)
                {
                    // An index of 0 means the option's parent coverage is not in the block. The
                    // option is then not inserted, yet its premiums below are still added to the
                    // block totals.
                    int emplacementOption = ObtenirEmplacementOption(protection, bloc);

                    if (emplacementOption != 0)
                    {
                        bloc.Protections.Insert(emplacementOption, protection);
                    }

                    bloc.PrimeAnnuelle += option.PrimeAnnuelle;
                    bloc.PrimeModale += option.PrimeModale;
                }
            }

            Dictionary<CoverageProductCode, int> ordreDeTri = _triGaranties.OrdreGaranties;

            // Sorted by first insured id, then by the rank from OrdreGaranties; a product code
            // missing from that dictionary throws KeyNotFoundException.
            var garantiesTriees = optionalBenefits.OrderBy(t => t.CoverageInfo.Clients.First().InsuredId).ThenBy(o => ordreDeTri[o.CoverageInfo.ProductCode]);
            foreach (var covOption in garantiesTriees)
            {
                var protection = Mapper.Map<IPACoverageMiniInformation, SommaireProtectionViewModel>(covOption.CoverageInfo);
                string protectionComplementaire = plateforme == PlateFormeProduit.Invalidite ? "avenant" : "garantie";
                // Label key is avenant.{code}.abrg on invalidity and garantie.{code}.abrg
                // otherwise, using the numeric product code; a missing resource falls back to the
                // enum name.
                protection.Nom = Labels.ResourceManager.GetString(string.Format(protectionComplementaire + ".{0}.abrg", (int)covOption.CoverageInfo.ProductCode)) ?? covOption.CoverageInfo.ProductCode.ToString();
                protection.Assures =
                    Mapper.Map<List<IPAInsuredMiniInformation>,
                               List<SommaireAssureViewModel>>(covOption.CoverageInfo.Clients);
                protection.TypeCouverture = CoverageType.CovOption;

                // Benefits with a constant amount type show a zero amount.
                if (covOption.TypeMontantGarantie == TypeDetail.Constant)
                    protection.Montant = default(decimal);

                protection.Prime = paymentMode == PaymentMode.Monthly ?
                                   covOption.PrimeModale : covOption.PrimeAnnuelle;

                SommaireBlocViewModel bloc = sommaireBloc
                    .FirstOrDefault(f => !f.EstConjointe &&
                                         f.Protections.Any(
                                             a =>
                                                 a.Assures.Any(
                                                     ff =>
                                                         ff.ClientId ==
                                                          covOption.CoverageInfo.Clients.First()
                                                                .InsuredId)));
                // A matched benefit is added at the end of its insured's block. An unmatched one
                // starts a block of its own, marked non-joint, so its insured's later benefits
                // group there.
                if (bloc != null)
                {
                    bloc.Protections.Add(protection);

                    bloc.PrimeAnnuelle += covOption.PrimeAnnuelle;
                    bloc.PrimeModale += covOption.PrimeModale;
                }
                else
                {
                    bloc = new SommaireBlocViewModel
                    {
                        PrimeAnnuelle = covOption.PrimeAnnuelle,
                        PrimeModale = covOption.PrimeModale,
                        Protections = new List<SommaireProtectionViewModel>()
                    };

                    protection.EstConjointe = false;
                    bloc.Protections.Add(protection);
                    sommaireBloc.Add(bloc);
                }
            }

            // Participation lines are attached only to the first block and only when both
            // participation data and at least one block exist.
            if (participation?.Donnees?.Participation != null && sommaireBloc.Any())
            {
                sommaireBloc.First().Participation = AjouterSommaireParticipation(participation.Donnees.Participation);
            }

            return sommaireBloc;
        }

        /// <summary>
        /// Builds the single invalidity block. Each main coverage adds a row with its waiting and
        /// indemnity period labels, and then the riders of the first main coverage follow in
        /// Sequence order. The block sums the annual and modal premiums of every row.
        /// </summary>
        private async Task<List<SommaireBlocViewModel>> ObtenirSommaireDetailPrimeInvalidite(
            int policyId,
            IEnumerable<CoverageSummaryInformation> protectionsPrincipales,
            Dictionary<int, MontantPrime> primesParIdAvenants,
            PaymentMode paymentMode,
            Dictionary<int, decimal?> montantParIdAvenants)
        {
            var sommaireBloc = new SommaireBlocViewModel
            {
                Protections = new List<SommaireProtectionViewModel>()
            };

            foreach (CoverageSummaryInformation prestation in protectionsPrincipales)
            {
                // One protection service call per main coverage, awaited in turn; Donnees supplies
                // the period codes for the CodeCIA.A and CodeCIA.I label keys.
                VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection reponseServiceProtection = (await _serviceProtection.ObtenirProtection(prestation.CoverageInfo.CoverageId)).Donnees;
                var protection = new SommairePrestationViewModel
                {
                    CoverageId = prestation.CoverageInfo.CoverageId,
                    Montant = prestation.CoverageInfo.SolvedAmount ?? decimal.Zero,
                    Nom = string.Format("produit.{0}.abrg", prestation.CoverageInfo.CodeProtection).GetLabel(),
                    ProductCode = ((int)prestation.CoverageInfo.ProductCode).ToString(),
                    TypeCouverture = CoverageType.Coverage,
                    Prime = paymentMode == PaymentMode.Monthly ? prestation.PrimeModale : prestation.PrimeAnnuelle,
                    Assures = Mapper.Map<List<IPAInsuredMiniInformation>, List<SommaireAssureViewModel>>(prestation.CoverageInfo.Clients),
                    Attente = string.Format("CodeCIA.A.{0}", reponseServiceProtection.PeriodeAttente).GetLabel(),
                    Indemnisation = string.Format("CodeCIA.I.{0}", reponseServiceProtection.PeriodeIndemnisation).GetLabel()
                };

                sommaireBloc.Protections.Add(protection);

                sommaireBloc.PrimeAnnuelle += prestation.PrimeAnnuelle;
                sommaireBloc.PrimeModale += prestation.PrimeModale;
            }

            // Riders are fetched only for the first main coverage; with no main coverages the
            // block holds no rows and zero premiums.
            var premiereProtection = protectionsPrincipales.FirstOrDefault();
            if (premiereProtection != null)
            {
                ObtenirAvenantsReponse avenants = (await _serviceAvenant.ObtenirAvenants(new ObtenirAvenantsRequete
                {
                    CoverageId = premiereProtection.CoverageInfo.CoverageId,
                    PoliceId = policyId
                })).Donnees;

                Dictionary<string, string> descriptionParPeriodeProlongation = null;
                // Only riders that have a CoverageId are kept, because that id is the key into
                // both premium and amount dictionaries.
                var avenantsSelectionnes = avenants.AvenantsDisponibles.Where(x => x.CoverageId.HasValue).OrderBy(x => x.Sequence);

                // The label map for extension periods is built only when some kept rider has one.
                // It reads the CIA definition of type H from the product's invalidity extension
                // and maps each Capsil code to its CodeCIA.H.{code} resource label. First throws
                // when no such definition exists.
                if (avenantsSelectionnes.Any(x => x.PeriodeProlongation != null))
                {
                    FendeVan.Core.Models.ACORD2.PolicyProduct produitPolice = _serviceProduitPolice.ObtenirProduitPourProductCode(premiereProtection.CoverageInfo.ProductCode).Donnees;
                    var ipaDefinitionCIA = ((IPAPolicyProductOLifEExtension)produitPolice.OLifEExtension).IPAInvalidite.IPAListeIPADefinitionCIA
                        .First(x => x.Attributes.IPATypeCIA == "H");
                    var typeCIA = ipaDefinitionCIA.Attributes.IPATypeCIA;
                    descriptionParPeriodeProlongation = ipaDefinitionCIA.IPAListeIPACodeCIA.ToDictionary(
                        x => x.Attributes.IPACodeCapsil,
                        x => Labels.ResourceManager.GetString(string.Format("CodeCIA.{0}.{1}", typeCIA, x.Attributes.IPACodeCapsil)));
                }

                foreach (var avenantSelectionne in avenantsSelectionnes)
                {
                    // The indexer requires a premium entry for every kept rider, which
                    // ObtenirPrimesParIdAvenants provides from the same query's coverage options.
                    MontantPrime prime = primesParIdAvenants[avenantSelectionne.CoverageId.Value];
                    // The computed annuity total is preferred; without it the amount of the
                    // rider's first insured option is used.
                    decimal? montant = montantParIdAvenants.ContainsKey(avenantSelectionne.CoverageId.Value) ? montantParIdAvenants[avenantSelectionne.CoverageId.Value] : avenantSelectionne.InsuredCovOptions.First().Amount;

                    var protection = new SommaireProtectionViewModel
                    {
                        CoverageId = avenantSelectionne.CoverageId.Value,
                        Montant = montant,
                        Prime = paymentMode == PaymentMode.Annually ? prime.PrimeAnnuelle : prime.PrimeModale,
                        EstConjointe = false,
                        Nom = Labels.ResourceManager.GetString(string.Format("avenant.{0}.abrg", avenantSelectionne.ProductCode)) ?? string.Format("avenant.{0}.abrg", avenantSelectionne.ProductCode),
                        ProductCode = avenantSelectionne.ProductCode.ToString(),
                        TypeCouverture = CoverageType.Option,
                        PeriodeProlongation = avenantSelectionne.PeriodeProlongation != null ? descriptionParPeriodeProlongation[avenantSelectionne.PeriodeProlongation] : null,
                    };

                    sommaireBloc.Protections.Add(protection);

                    sommaireBloc.PrimeAnnuelle += prime.PrimeAnnuelle;
                    sommaireBloc.PrimeModale += prime.PrimeModale;
                }
            }

            return new List<SommaireBlocViewModel>
            {
                sommaireBloc
            };
        }

        /// <summary>
        /// Returns the index after the parent coverage and after the run of rows right behind it
        /// that have a ParentCoverageId, or 0 when the parent is not in the block. For example,
        /// with [A, B], an option of A gets 1, giving [A, opt, B]. With [A, o1, B], where o1 has a
        /// parent, it gets 2. With [A], it gets 1.
        /// </summary>
        private static int ObtenirEmplacementOption(SommaireProtectionViewModel protection, SommaireBlocViewModel bloc)
        {
            int protectionPrincipale = bloc.Protections.FindIndex(x => x.CoverageId == protection.ParentCoverageId);
            int emplacementOption = 0;

            if (protectionPrincipale >= 0)
            {
                // The parent is the last row, so the option goes at the end.
                if (bloc.Protections.Count() <= protectionPrincipale + 1)
                {
                    emplacementOption = protectionPrincipale + 1;
                }
                else
                {
                    for (int noProtection = protectionPrincipale; noProtection < bloc.Protections.Count(); noProtection++)
                    {
                        // The check looks only at whether the next row has any parent, not whether
                        // it is the same parent, so the run can span options of other coverages.
                        if (noProtection == bloc.Protections.Count - 1 || !bloc.Protections[noProtection + 1].ParentCoverageId.HasValue)
                        {
                            emplacementOption = noProtection + 1;
                            break;
                        }
                    }
                }
            }

            return emplacementOption;
        }

        /// <summary>
        /// Always returns the supplement line. For option MPAMP the line also gets the
        /// included-amount column text, and a second line without an amount follows. Both lines
        /// point to Produit/AfficherProduit at anchor options-participation-section with
        /// NbPixelRetrait 10.
        /// </summary>
        public List<SommaireLigneDetailViewModel> AjouterSommaireParticipation(IPAParticipation participation)
        {
            var listeLignes = new List<SommaireLigneDetailViewModel>();

            var concernantSupp = new SommaireLigneDetailViewModel
            {
                Description = participation.CodeOptionParticipation.ToLocalizedStringOptParticipationVS(),
                Montant = participation.MontantSupplement,
                ControllerCible = "Produit",
                ActionCible = "AfficherProduit",
                IdAncre = "options-participation-section",
                NbPixelRetrait = 10,
                TexteColonneTotale = participation.CodeOptionParticipation == CodeOptionParticipation.MPAMP ? Labels.sommaire_montant_inclus : null
            };

            listeLignes.Add(concernantSupp);

            if (participation.CodeOptionParticipation == CodeOptionParticipation.MPAMP)
            {
                var detailDureeSupp = new SommaireLigneDetailViewModel
                {
                    Description = participation.CodeDureeSupplement == "V" ? Labels.SupplementAssurance_2_VS : Labels.SupplementAssurance_1_VS,
                    Montant = null,
                    ControllerCible = "Produit",
                    ActionCible = "AfficherProduit",
                    IdAncre = "options-participation-section",
                    NbPixelRetrait = 10,
                    TexteColonneTotale = null
                };

                listeLignes.Add(detailDureeSupp);
            }

            return listeLignes;
        }

        /// <summary>
        /// Maps every coverage option and optional benefit CoverageId to its annual and modal
        /// premiums. Option premiums come from computed scalar values keyed only by product code,
        /// so two options of one product get the same amounts, and a missing value counts as 0.00.
        /// </summary>
        private async Task<Dictionary<int, MontantPrime>> ObtenirPrimesParIdAvenants(CaseSummaryQueryResponse caseSummaryQueryResponse, int policeId)
        {
            var results = new Dictionary<int, MontantPrime>();

            foreach (var item in caseSummaryQueryResponse.CoveragesOptions)
            {
                var objetMontantAnnuelle = await _dataProvider.GetScalarValue(policeId, string.Format("PrimeAnnuelleTotaleAvenant_{0}", (int)item.CoverageInfo.ProductCode), EntityType.None);
                var objetMontantMensuelle = await _dataProvider.GetScalarValue(policeId, string.Format("PrimeMensuelleTotaleAvenant_{0}", (int)item.CoverageInfo.ProductCode), EntityType.None);

                var montant = new MontantPrime
                {
                    PrimeAnnuelle = objetMontantAnnuelle != null ? Convert.ToDecimal(objetMontantAnnuelle.Value) : 0.00m,
                    PrimeModale = objetMontantMensuelle != null ? Convert.ToDecimal(objetMontantMensuelle.Value) : 0.00m
                };

                // Add throws on a duplicate id, and CoverageId.Value throws when an option has no
                // id, so every option must have a distinct id here and across the optional
                // benefits added below.
                results.Add(item.CoverageInfo.CoverageId.Value, montant);
            }

            // Optional benefits use the premiums already in the query result, with no
            // data-provider lookup.
            foreach (var item in caseSummaryQueryResponse.OptionalBenefits)
            {
                var montant = new MontantPrime
                {
                    PrimeAnnuelle = item.PrimeAnnuelle,
                    PrimeModale = item.PrimeModale
                };

                results.Add(item.CoverageInfo.CoverageId, montant);
            }

            return results;
        }

        /// <summary>
        /// Maps a coverage option's CoverageId to its computed total annuity only when the value
        /// exists; options without one are left out, so callers fall back to their own amount.
        /// </summary>
        private async Task<Dictionary<int, decimal?>> ObtenirMontantParIdAvenants(CaseSummaryQueryResponse caseSummaryQueryResponse, int policeId)
        {
            var results = new Dictionary<int, decimal?>();

            foreach (var item in caseSummaryQueryResponse.CoveragesOptions)
            {
                var montant = await _dataProvider.GetScalarValue(policeId, string.Format("MontantRenteTotale_{0}", (int)item.CoverageInfo.ProductCode), EntityType.None);

                if (montant != null)
                {
                    results.Add(item.CoverageInfo.CoverageId.Value, Convert.ToDecimal(montant.Value));
                }
            }

            return results;
        }
    }
}
