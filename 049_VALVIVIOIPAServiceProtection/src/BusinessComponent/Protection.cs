using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Garantie.Workflow.Queries;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using Ninject;
using ShortBus;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection;
using IAssure = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAssure;
using CalculAgeEquivResponse = VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse.CalculAgeEquivResponse;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public partial class Protection : IProtection, IAssure
    {
        #region Attributes
        public Interface.BusinessWorkflow.IProtection __protectionWF;
        public Illustration.Interface.BusinessComponent.IEpargne __bcEpargne;

        private readonly IResourceTool _ressourceTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Interface.Assembleur.IAssure _assureAS;
        private readonly Interface.Assembleur.IProtection _assembleurProtection;
        private readonly IMediator _mediateur;
        private readonly IValidationHelper _validationHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IOption _optionWF;
        private readonly IPolice _policeWF;
        private readonly IParticipation _participationWF;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IConfigurationProduit _configurationProduitService;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IBinarySerializationHelper _binarySerializationHelper;
        private readonly IDeterminationCodePlan _determinationCodePlan;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        private readonly IKernel _kernel;
        private readonly IDateTool _dateTool;
        private readonly IAssembleurRequeteServiceProtection _assembleurRequeteServiceProtection;
        private readonly IGarantie _serviceGarantie;

        private readonly IEnumerable<IValidator> _coverageValidators;
        private readonly IOffrePreferentielle _serviceOffrePreferentielle;
        private readonly IAdjustmentHelper _adjustmentHelper;

        private readonly IMethodeCalculAge _methodeCalculAge;
        #endregion

        /// <summary>
        /// Obtenir la durée par défaut d'une couverture
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>La durée par défaut</returns>
        public virtual int ObtenirDureeParDefautProtection(IPACoverageEx protection)
        {
            var produit = _serviceProduitProtection
                .ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;

            int dureeAssurance = 0;
            // A single-life coverage subtracts the first insured's calculated age from the
            // product's maturity age. For example, a maturity age of 75 and an age of 40 give 35.
            if (protection.CoverageLivesType == CoverageLivesType.Single)
            {
                AgeCalculationMethod ageCalculationMethod = _methodeCalculAge.ObtenirMethode(protection);
                dureeAssurance = produit.MaturityAge -
                                       protection.InsuredCoverages.First().Insured.CalculatedAge(_dateTool, 
                                           ageCalculationMethod);
            }
            else
            {
                // A multi-life coverage uses the equivalent age instead. If it is not admissible
                // or has no value, the duration stays 0 and is then raised to the minimum below.
                var logique = new AgeEquivalentHelper(this);

                //Tente de récupérer l'age équivalent, si non nul, modifier la duree.
                var demande = new ObtenirAgeEquivalentRequete
                {
                    ProtectionId = protection.CoverageId,
                    Famille = (PolicyProductType)int.Parse(((IPACoverageProductOLifEExtension)produit.OLifEExtension).IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc),
                    ProducCode = protection.ProductCode,
                    CoverageLivesType = protection.CoverageLivesType,
                    ProtectionEstCotationSpeciale = protection.EstCotationSpeciale
                };
                var retour = logique.ObtenirAgeEquivalent(demande);

                if (retour.EstSucces && retour.Donnees.EstAdmissibleCalcEqui)
                { 
                    var ageEquivalentAUtiliser = retour.Donnees;
                    if (ageEquivalentAUtiliser.AgeEquivalent.HasValue)
                    {
                        dureeAssurance = produit.MaturityAge - ageEquivalentAUtiliser.AgeEquivalent.Value;
                    }
                }
            }

            // Enforces the product's minimum maturity duration. This also covers a negative result
            // when the age is past the maturity age.
            if (dureeAssurance < produit.MinMaturityDuration)
            {
                dureeAssurance = produit.MinMaturityDuration;
            }

            return dureeAssurance;
        }

        /// <summary>
        /// Obtenir la famille du produit de la protection
        /// </summary>
        /// <param name="productCode">Le code du produit</param>
        /// <returns>La famille associée</returns>
        public PolicyProductType ObtenirFamilleProtection(CoverageProductCode productCode)
        {
            return _serviceProduitProtection.ObtenirFamille(productCode, true).Donnees;
        }

        /// <summary>
        /// Obtenir cotation speciale information/Obtenir l'age equivalent et l'identification des furmeurs
        /// </summary>
        /// <param name="protectionId">id protection</param>
        /// <returns>IProtectionSpecialeInfo</returns>
        public IProtectionSpecialeInfo ObtenirCotationSpecialeInfo(int protectionId)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)
                _dbContextFactory.Get(SchemaName.Fonctionnement))
            {
                // Proxies and lazy loading are disabled, so only what is eagerly loaded here is
                // available on the returned entities.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // When no coverage has this id, FirstOrDefault returns null and the property reads
                // below throw NullReferenceException.
                IPACoverageEx protectionBD = contexteBD.IPACoverageEx.FirstOrDefault(c => c.CoverageId == protectionId);

                return new ProtectionSpecialeInfo
                {
                    EstProtectionSpeciale = protectionBD.EstCotationSpeciale,
                    AgeEquivalent = protectionBD.AgeEquivalent,
                    ProtectionId = protectionBD.CoverageId,
                    SexeEquivalent = protectionBD.SexeEquivalent,
                    StatutEquivalent = protectionBD.StatutEquivalent
                };
            }
        }

        /// <summary>
        /// Calcul l'age equivalent sur une protection
        /// </summary>
        /// <param name="protectionId">id protection</param>
        /// <returns>Age équivalent</returns>
        public ICalculAgeEquivResponse CalculerAgeEquivalent(int protectionId)
        {
            using (IIPAFendeVanDbContext contexteBD =
                (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Fonctionnement))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // The insureds with their participants and the policy are eagerly loaded, because
                // the age calculation method and the insured list read them after lazy loading has
                // been turned off.
                var protectionEF = contexteBD.IPACoverageEx.Include(x =>
                    x.InsuredCoverages.Select(s => s.Insured.Participant))
                    .Include(i => i.Policy)
                    .FirstOrDefault(c => c.CoverageId == protectionId);

                var ageCalculationMethod = _methodeCalculAge.ObtenirMethode(protectionEF);
                var response = _mediateur.RequestThrow(new CalculAgeEquivQuery
                {
                    ListeInfosAssure = ObtenirListeAssure(protectionEF, ageCalculationMethod).ToList(),
                    CodeProduit = (int)protectionEF.ProductCode,
                    TypeProtection = protectionEF.CoverageLivesType
                }).Data;

                return new CalculAgeEquivResponse
                {
                    Age = response.Age,
                    Sexe = response.Sexe,
                    StatutFumeur = response.StatutFumeur
                };
            }
        }

        /// <summary>
        /// Obtenir la liste des assure
        /// </summary>
        /// <param name="protectionEF">The protectionEF</param>
        private IEnumerable<CalculAgeEquivQueryAssure> ObtenirListeAssure(IPACoverageEx protectionEF,
            AgeCalculationMethod ageCalculationMethod)
        {
            // Gender "M" maps to 1 and every other value, including null, maps to 2. The sequence
            // is deferred, but it is materialized with ToList while the context is still open.
            return protectionEF.InsuredCoverages.Select(m => new CalculAgeEquivQueryAssure
            {
                Age = m.Insured.CalculatedAge(_dateTool,
                    ageCalculationMethod),
                StatutFumeur = m.Insured.TobaccoUse,
                Sexe = m.Insured.Participant.Gender == "M" ? 1 : 2
            });
        }

        /// <summary>
        /// Actualiser la date de derniere actualisation pour la police
        /// </summary>
        /// <param name="policyId">l'identifiant de la police</param>
        public async Task ActualiserDateDerniereActualisation(int policyId)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Fonctionnement))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // The last refresh date is kept as a binary document keyed
                // "DateDerniereActualisation" on the policy. There is at most one such document
                // per policy, and it is created the first time this runs.
                var binaryDocumentDef = await contexteBD.BinaryDocumentDefs.Include(x => x.BinaryDocumentData)
                    .FirstOrDefaultAsync(x =>
                        x.PolicyId == policyId && x.DocumentKey == "DateDerniereActualisation");

                // On creation, the created and modified dates are set to today. On later updates
                // only the serialized data changes; ModifiedDate is not touched.
                if (binaryDocumentDef == null)
                {
                    // alimenter la dernière date d'actualisation pour la première fois
                    binaryDocumentDef = new BinaryDocumentDef
                    {
                        PolicyId = policyId,
                        CreatedDate = DateTimeIPA.Today,
                        ModifiedDate = DateTimeIPA.Today,
                        DocumentKey = "DateDerniereActualisation",
                        DocumentName = "DateDerniereActualisation",
                        BinaryDocumentData = new BinaryDocumentData()
                    };
                    contexteBD.BinaryDocumentDefs.Add(binaryDocumentDef);
                }

                // Stores DateTimeIPA.Today, which is a date without a time part. Callers compare
                // plan codes at this date against today's date.
                binaryDocumentDef.BinaryDocumentData.DocumentData =
                    _binarySerializationHelper.Serialize(DateTimeIPA.Today);

                await contexteBD.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Réactualiser les garanties, les hypothèses et les options des protections et triggers une actualisation pour les propositions.
        /// </summary>
        /// <param name="requete">La requête de réactualisation</param>
        /// <param name="retour">Le retour de la réactualisation</param>
        /// <param name="dateDerniereActualisation">La date de dernière actualisation</param>
        public async Task ReactualiserGarantiesEtOptions(ReactualiserIllustrationRequete requete,
            ReponseService<ReactualiserIllustrationReponse> retour, DateTime dateDerniereActualisation)
        {
            // Maps each guarantee's CoverageId to the option product codes that are still
            // applicable. The option check below looks up the option's ParentCoverageId here, so
            // the parent must be a guarantee on this policy or the lookup throws
            // KeyNotFoundException.
            var optionsAdmissiblesParProtection = new
                Dictionary<int, IEnumerable<FendeVan.Core.Models.Constants.CoverageProductCode>>();
            foreach (var protection in requete.Police.Coverages.Where(x =>
                x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Garantie))
            {
                var options = (await _optionWF.ObtenirOptions(new ObtenirOptionsRequete
                {
                    EstEnValidation = true,
                    ProtectionId = protection.CoverageId
                })).Donnees;
                var optionsAdmissibles = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>(
                    options.Options.Where(x => x.IsApplicable).Select(x => x.ProductCode));
                optionsAdmissiblesParProtection.Add(protection.CoverageId, optionsAdmissibles);
            }

            var listeMessages = new List<ValidationMessage>();
            // Base guarantees are excluded because they are only used to build the admissible
            // option sets. A guarantee rider (AvenantGarantie) is checked only when it has a
            // parent coverage. Policy riders and options are always checked.
            var couverturesAValider = requete.Police.Coverages
                .Where(w => w.CoverageType != CoverageType.Garantie &&
                            (w.CoverageType != CoverageType.AvenantGarantie || w.ParentCoverageId != null))
                .OrderByDescending(o => o.CoverageType).ToList();

            // Walks the list from last to first. The list is sorted by descending CoverageType, so
            // lower CoverageType values are handled first. Going backwards also keeps indices
            // valid if entries are removed while looping.
            for (var i = couverturesAValider.Count - 1; i >= 0; i--)
            {
                var protection = (IPACoverageEx)couverturesAValider.ElementAt(i);

                if (protection.CoverageType == CoverageType.Option)
                {
                    // Options whose plan code management method is "7" are skipped entirely. They
                    // get neither the admissibility check nor the plan code comparison.
                    if (ObtenirMethodeGestionCodePlan(protection) == "7") continue;
                    // For policy product "1037400005" the admissibility check is bypassed, so its
                    // options fall through to the plan code comparison. For any other product, an
                    // option that is no longer applicable is removed, reported with IPA0198, and
                    // not compared further.
                    if (requete.Police.PolicyProductCode != "1037400005" &&
                        !optionsAdmissiblesParProtection[protection.ParentCoverageId.Value]
                            .Contains(protection.ProductCode))
                    {
                        // Notification and adjustment messages are turned off here. The only
                        // message produced is the one collected below.
                        await _optionWF.SupprimerOption(new SupprimerOptionRequete
                        {
                            ProtectionId = protection.CoverageId,
                            EffectuerNotification = false,
                            AfficherMessagesAjustement = false
                        });
                        listeMessages.Add(ObtenirMessageRetour(protection,
                            "message.IPA0198"));

                        continue;
                    }
                }

                // The plan code is computed at two dates: the date of the last refresh and today's
                // UTC date. A null code for today means the coverage is no longer offered. A
                // different code means its plan changed since the last refresh.
                var codePlanDerniereActualisation =
                    _determinationCodePlan
                        .DeterminerCodePlan(new DeterminerCodePlanRequete
                            { Protection = protection, Date = dateDerniereActualisation }).Donnees.CodePlan;
                var codePlanDateDuJour = _determinationCodePlan
                    .DeterminerCodePlan(new DeterminerCodePlanRequete
                        { Protection = protection, Date = DateTimeIPA.UtcNow.Date }).Donnees.CodePlan;
                if (codePlanDateDuJour == null)
                {
                    // Both the removal branch and the plan change branch update the establishment
                    // date before reporting.
                    MettreAJourDateEtablissement(requete, retour);
                    switch (protection.CoverageType)
                    {
                        case CoverageType.AvenantGarantie:
                        case CoverageType.AvenantPolice:
                            await _serviceGarantie.SupprimerGarantieAsync(new SupprimerGarantieRequete
                            {
                                PoliceId = protection.PolicyId,
                                Cascade = true,
                                ProtectionId = protection.CoverageId
                            });
                            break;
                        case CoverageType.Option:
                            await _optionWF.SupprimerOption(new SupprimerOptionRequete
                            {
                                ProtectionId = protection.CoverageId,
                                AfficherMessagesAjustement = false,
                                EffectuerNotification = false
                            });
                            break;
                        // Only riders and options reach this switch. Any other coverage type that
                        // ends up with a null plan code throws.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    listeMessages.Add(ObtenirMessageRetour(protection, "message.IPA0101"));
                }
                else if (codePlanDerniereActualisation != codePlanDateDuJour)
                {
                    MettreAJourDateEtablissement(requete, retour);
                    listeMessages.Add(ObtenirMessageRetour(protection, "message.IPA0100"));
                }
            }

            // Messages are deduplicated on key, type and parameters, and the first one is kept. So
            // when several coverages produce an identical message, it appears once.
            var messagesUniques = listeMessages.GroupBy(ObtenirCleUniqueMessage).Select(x => x.First()).ToList();
            retour.Donnees.Messages.AddRange(messagesUniques);
        }

        private static string ObtenirCleUniqueMessage(ValidationMessage message)
        {
            // Assumes Parameters is a List<object> with no null entries. Any other collection type
            // makes the cast throw, and a null entry makes ToString throw.
            var stringParams =
                string.Join("_", ((List<object>)message.Parameters).Select(p => p.ToString()));
            return $"{message.Key}_{message.Type}_{stringParams}";
        }
    }
}
