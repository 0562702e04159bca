/*
 * Manages insurance protections (coverages) on a policy and the insureds linked to them. Reads and
 * writes go through Entity Framework contexts taken from a factory by schema name, mostly with
 * proxy creation and lazy loading turned off, so any navigation a method reads must be loaded with
 * Include first. Reads compute default durations and equivalent ages and assemble business
 * entities. Writes add, replace or remove insureds, delete coverages with their children and
 * change product, lives type, amount or preferential offer; most end by marking the policy
 * platform obsolete, invalidating calculations through the policy workflow and publishing a
 * CoverageFieldChangedNotification through the mediator. Refresh methods compare the plan code a
 * coverage had at the last refresh date with today's, and delete coverages that are no longer
 * sold. The protection workflow and the savings component are taken from the kernel at first use
 * rather than through the constructor.
 */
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
using System; 
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Core.Infrastructure.Types.Enums;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Core.Workflows.Coverages.Notifications;
using AutoMapper.QueryableExtensions;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Requete;
using FluentValidation.Internal;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Workflows.Validation;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Engines.Adjustment.Extensions;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using FendeVan.Core.Engines.Validation;
using IProtectionWF = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;
using IPolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;
using IParticipation = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation;
using IEpargne = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne;
using IProduitProtection = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection;
using IProduitPolice = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice;
using IProduitGarantie = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitGarantie;
using IConfigurationProduit = VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit;
using IDeterminationCodePlan = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IDeterminationCodePlan;
using IMethodeCalculAge = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge;
using ICreerProtectionRequete = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ICreerProtectionRequete;
using UpdateCoverageCommand = FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands.UpdateCoverageCommand;
using AutoMapper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using Ressources = VALVIVIO.IPA.Service.Protection.Properties.Resources;
using ModelsConstants = FendeVan.Core.Models.Constants;
using Types = FendeVan.Clients.Quanedor.Core.Types;
using ValidationMessage = FendeVan.Core.Workflows.Validation.Common.ValidationMessage;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Insureds.Notifications;
using CoverageProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct;
using VALVIVIO.IPA.Service.Utilitaire.Interface;
using VALVIVIO.IPA.Service.Core.Models;
using VALVIVIO.IPA.Service.Protection.Interface;
using VALVIVIO.IPA.Service.Core;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using FendeVan.Core.Models.ACORD2.Extensions;
using ModuleDependance = FendeVan.Clients.Quanedor.Core.Models;
using System.Transactions;
using System.Web;
using System.Data.Entity.Core.Objects;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using Coverage = FendeVan.Core.Models.Coverage;
using PolicyProduct = FendeVan.Core.Models.ACORD2.PolicyProduct;
using SupprimerVersementsForfaitairesRequete = VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete.SupprimerVersementsForfaitairesRequete;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FluentValidation.Results;
using FendeVan.Core.Workflows.CovOptions.Commands;
using FendeVan.Core.Workflows.CovOptions.Queries;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using CommonValidationMessage = FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions;
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    /// <summary>
    /// Classe contenant les opérations du composant métier protection
    /// </summary>
    public partial class Protection : IProtection, IAssure
    {
        #region Attributes
        /// <summary>
        /// Backing field for the _protectionWF property further down, which fills it from the
        /// kernel on first access. Being public, it can also be assigned directly, and a non-null
        /// value is then used as is.
        /// </summary>
        public Interface.BusinessWorkflow.IProtection __protectionWF;
        /// <summary>
        /// Backing field for _bcEpargne, filled from the kernel on first access the same way as
        /// __protectionWF.
        /// </summary>
        public Illustration.Interface.BusinessComponent.IEpargne __bcEpargne;

        private readonly IResourceTool _ressourceTool;
        /// <summary>
        /// Gives a database context for a schema name; each method disposes the context it takes,
        /// so entities it loads are detached once the method returns.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Interface.Assembleur.IAssure _assureAS;
        private readonly Interface.Assembleur.IProtection _assembleurProtection;
        /// <summary>
        /// Publishes notifications (NotifyAsync) and sends queries (RequestThrowAsync) such as the
        /// equivalent-age calculation.
        /// </summary>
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
        /// <summary>
        /// Gives the plan code of a coverage at a date; a null plan code at today's date is read by
        /// the refresh methods as the coverage no longer being sold.
        /// </summary>
        private readonly IDeterminationCodePlan _determinationCodePlan;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        /// <summary>
        /// Used to resolve the protection workflow and the savings component lazily, through the
        /// properties just before the constructor.
        /// </summary>
        private readonly IKernel _kernel;
        private readonly IDateTool _dateTool;
        private readonly IAssembleurRequeteServiceProtection _assembleurRequeteServiceProtection;
        private readonly IGarantie _serviceGarantie;

        /// <summary>
        /// Validators for IPACoverageEx taken from the validator factory in the constructor; null
        /// when no factory is given. ValiderAdmissibiliteUnderwritingClass runs them with a single
        /// named rule set.
        /// </summary>
        private readonly IEnumerable<IValidator<IPACoverageEx>> _coverageValidators;
        private readonly IOffrePreferentielle _serviceOffrePreferentielle;
        private readonly IAdjustmentHelper _adjustmentHelper;

        /// <summary>
        /// Chooses the age calculation method for a coverage; the result is handed to every age
        /// computation and assembler call in this class so ages agree across them.
        /// </summary>
        private readonly IMethodeCalculAge _methodeCalculAge;
        #endregion

        /// <summary>
        /// Obtenir la durée par défaut d'une couverture
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>La durée par défaut</returns>
        public virtual int ObtenirDureeParDefautProtection(IPACoverageEx protection)
        {
            // The product is looked up with the policy's special-quote flag, so the policy must be
            // loaded and be an IPAPolicyEx. Donnees is used without a success check.
            var produit = _serviceProduitProtection
                .ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;

            // Stays 0 for a joint coverage whose equivalent age is not available; the
            // minimum-duration floor below then sets the result.
            int dureeAssurance = 0;
            if (protection.CoverageLivesType == CoverageLivesType.Single)
            {
                // Single life: duration is the product's maturity age minus the insured's age.
                // With MaturityAge 75 and an insured aged 40 this gives 35.
                AgeCalculationMethod ageCalculationMethod = _methodeCalculAge.ObtenirMethode(protection);
                // Reads the first insured link, so a single-life coverage needs at least one
                // InsuredCoverage with its Insured loaded.
                dureeAssurance = produit.MaturityAge -
                                       protection.InsuredCoverages.First().Insured.CalculatedAge(_dateTool, 
                                           ageCalculationMethod);
            }
            else
            {
                // Joint coverages use the equivalent age computed for all insureds together
                // instead of one insured's age.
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
                // The family sent in the request is the product extension's type code parsed as an
                // integer; int.Parse throws FormatException when that code is not numeric.
                var retour = logique.ObtenirAgeEquivalent(demande);

                // The duration changes only when the call succeeded and the coverage is eligible
                // for the equivalent-age calculation; otherwise it stays 0.
                if (retour.EstSucces && retour.Donnees.EstAdmissibleCalcEqui)
                { 
                    var ageEquivalentAUtiliser = retour.Donnees;
                    if (ageEquivalentAUtiliser.AgeEquivalent.HasValue)
                    {
                        // With MaturityAge 80 and equivalent age 52 the duration is 28.
                        dureeAssurance = produit.MaturityAge - ageEquivalentAUtiliser.AgeEquivalent.Value;
                    }
                }
            }

            // Floor at the product minimum. A computed 5 with MinMaturityDuration 10 gives 10; a
            // negative value, when the age is past the maturity age, is raised the same way.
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
            // Passes true for the flag that other calls in this class fill with the policy's
            // special-quote status.
            return _serviceProduitProtection.ObtenirFamille(productCode, true).Donnees;
        }

        /// <summary>
        /// Obtenir cotation speciale information/Obtenir l'age equivalent et l'identification des furmeurs
        /// </summary>
        /// <param name="protectionId">id protection</param>
        /// <returns>IProtectionSpecialeInfo</returns>
        public IProtectionSpecialeInfo ObtenirCotationSpecialeInfo(int protectionId)
        {
            // Reads only scalar columns of the coverage, so no Include is needed.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)
                _dbContextFactory.Get(SchemaName.Fonctionnement))
            {
                // Entities come back as plain objects and navigations are not loaded on access;
                // the same two settings appear in most methods here, and ConfigurerContexteBD
                // applies them to a given context.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // An unknown id gives null here, and the property reads in the initializer below
                // then throw NullReferenceException.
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
            // Computes the equivalent age, sex and smoker status for all insureds of a coverage
            // through a mediator query.
            using (IIPAFendeVanDbContext contexteBD =
                (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Fonctionnement))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // The includes load the insured links with their insureds and participants, plus
                // the policy, because lazy loading is off and both the age method and the insured
                // list read them.
                var protectionEF = contexteBD.IPACoverageEx.Include(x =>
                    x.InsuredCoverages.Select(s => s.Insured.Participant))
                    .Include(i => i.Policy)
                    .FirstOrDefault(c => c.CoverageId == protectionId);

                // The same age calculation method is used for every insured of the coverage.
                var ageCalculationMethod = _methodeCalculAge.ObtenirMethode(protectionEF);
                // The query has an asynchronous handler only; it runs on the thread pool and is waited on.
                var response = Task.Run(() => _mediateur.RequestThrowAsync(new CalculAgeEquivQuery
                {
                    ListeInfosAssure = ObtenirListeAssure(protectionEF, ageCalculationMethod).ToList(),
                    CodeProduit = (int)protectionEF.ProductCode,
                    TypeProtection = protectionEF.CoverageLivesType
                })).GetAwaiter().GetResult().Data;

                // Only age, sex and smoker status are copied from the query result into the
                // response.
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
            // One entry per insured link: age by the chosen method, tobacco use, and sex coded 1
            // when the participant's Gender is exactly "M" and 2 for any other value, including
            // null. The sequence is deferred; the caller materializes it with ToList while the
            // context is still open.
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
            // Stores today's date, serialized, as the policy's last refresh date under the
            // document key "DateDerniereActualisation"; ObtenirDateDerniereActualisation reads the
            // same key back as a DateTime.
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Fonctionnement))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // Loaded with tracking, so setting DocumentData on an existing record is saved by
                // SaveChangesAsync.
                var binaryDocumentDef = await contexteBD.BinaryDocumentDefs.Include(x => x.BinaryDocumentData)
                    .FirstOrDefaultAsync(x =>
                        x.PolicyId == policyId && x.DocumentKey == "DateDerniereActualisation");

                // No record yet: a definition with an empty data child is created and added, so
                // the assignment below works for both cases.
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

                // Overwrites any earlier date with today's.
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
            // Collects, for each main coverage (CoverageType.Coverage) of the policy, the product
            // codes of the options the option workflow marks applicable in validation mode;
            // options are checked against their parent's set below.
            var optionsAdmissiblesParProtection = new
                Dictionary<int, IEnumerable<FendeVan.Core.Models.Constants.CoverageProductCode>>();
            foreach (var protection in requete.Police.Coverages.Where(x =>
                x.CoverageType == FendeVan.Core.Models.Constants.CoverageType.Coverage))
            {
                var options = (await _optionWF.ObtenirOptions(new ObtenirOptionsRequete
                {
                    EstEnValidation = true,
                    ProtectionId = protection.CoverageId
                })).Donnees;
                var optionsAdmissibles = new HashSet<FendeVan.Core.Models.Constants.CoverageProductCode>(
                    options.Options.Where(x => x.IsApplicable).Select(x => x.ProductCode));
                // Keyed by coverage id; Add throws on a repeated key, so each main coverage id
                // must appear once in the policy's collection.
                optionsAdmissiblesParProtection.Add(protection.CoverageId, optionsAdmissibles);
            }

            var listeMessages = new List<CommonValidationMessage>();
            // Protections are excluded because they are only used to build the admissible
            // option sets. A guarantee (CovOption) is checked only when it has a
            // parent coverage. Policy riders and options are always checked.
            var couverturesAValider = requete.Police.Coverages
                .Where(w => w.CoverageType != CoverageType.Coverage &&
                            (w.CoverageType != CoverageType.CovOption || w.ParentCoverageId != null))
                .OrderByDescending(o => o.CoverageType).ToList();

            // The list is sorted by descending CoverageType and walked from the end, so coverages
            // are handled in ascending CoverageType order. Deletions act on the database and leave
            // this list unchanged.
            for (var i = couverturesAValider.Count - 1; i >= 0; i--)
            {
                // Every coverage reaching this point is cast to IPACoverageEx; another runtime
                // type throws InvalidCastException.
                var protection = (IPACoverageEx)couverturesAValider.ElementAt(i);

                if (protection.CoverageType == CoverageType.Option)
                {
                    // Options whose plan-code management method is "7" are skipped entirely: no
                    // admissibility check, no plan-code comparison, no message.
                    if (ObtenirMethodeGestionCodePlan(protection) == "7") continue;
                    // For any policy product other than "1037400005", an option absent from its
                    // parent's applicable set is deleted. ParentCoverageId must have a value and
                    // name a main coverage, since the dictionary only holds main coverages and the
                    // indexer throws KeyNotFoundException for other keys.
                    if (requete.Police.PolicyProductCode != "1037400005" &&
                        !optionsAdmissiblesParProtection[protection.ParentCoverageId.Value]
                            .Contains(protection.ProductCode))
                    {
                        // Deleted without notification or adjustment messages; the user learns of
                        // it only through the IPA0198 message collected below.
                        await _optionWF.SupprimerOption(new SupprimerOptionRequete
                        {
                            ProtectionId = protection.CoverageId,
                            EffectuerNotification = false,
                            AfficherMessagesAjustement = false
                        });
                        listeMessages.Add(ObtenirMessageRetour(protection,
                            "message.IPA0198"));

                        // A deleted option gets no plan-code comparison.
                        continue;
                    }
                }

                // Plan code at the last refresh date and at today's UTC date; the two are compared
                // to detect a coverage that stopped being sold or changed plan.
                var codePlanDerniereActualisation =
                    _determinationCodePlan
                        .DeterminerCodePlan(new DeterminerCodePlanRequete
                            { Protection = protection, Date = dateDerniereActualisation }).Donnees.CodePlan;
                var codePlanDateDuJour = _determinationCodePlan
                    .DeterminerCodePlan(new DeterminerCodePlanRequete
                        { Protection = protection, Date = DateTimeIPA.UtcNow.Date }).Donnees.CodePlan;
                // A null plan code today means the coverage can no longer be sold: the
                // establishment date is updated, the coverage is deleted according to its type and
                // IPA0101 is collected.
                if (codePlanDateDuJour == null)
                {
                    MettreAJourDateEtablissement(requete, retour);
                    switch (protection.CoverageType)
                    {
                        case CoverageType.CovOption:
                        case CoverageType.ChildCovOption:
                            // Guarantees are deleted with Cascade set.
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
                        default:
                            // Any CoverageType other than the three handled here throws; main
                            // coverages never get here because the filter above excludes them.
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

            // Keeps the first message for each key, type and parameter combination, so two
            // coverages producing the same message with the same name parameter yield one message.
            var messagesUniques = listeMessages.GroupBy(ObtenirCleUniqueMessage).Select(x => x.First()).ToList();
            retour.Donnees.Messages.AddRange(messagesUniques);
        }

        /// <summary>
        /// Builds the grouping key used to remove duplicate refresh messages.
        /// </summary>
        private static string ObtenirCleUniqueMessage(CommonValidationMessage message)
        {
            // Assumes Parameters has no null entries; a null entry makes ToString throw.
            var stringParams =
                string.Join("_", message.Parameters.Select(p => p.ToString()));
            // For key "message.IPA0100", type Error and one parameter "Term 20" the key is
            // "message.IPA0100_Error_Term 20". Parameters itself must not be null.
            return $"{message.Key}_{message.Type}_{stringParams}";
        }


        /// <summary>
        /// Returns the raw type code of the guarantee's plan-code management method from the
        /// product service; protection.Policy must be loaded and be an IPAPolicyEx.
        /// </summary>
        private string ObtenirMethodeGestionCodePlan(IPACoverageEx protection)
        {
            var retourServiceProduitGarantie = _serviceProduitGarantie.ObtenirIPAGarantieComp(protection.Policy.PolicyProductCode, protection.ProductCode, (protection.Policy as IPAPolicyEx).EstCotationSpeciale);

            var methode = retourServiceProduitGarantie.Donnees.IPAGestionCodePlan.IPAMethodeGestionCodePlan.Attributes.tc;

            return methode;
        }

        /// <summary>
        /// Calls the public overload below and adds its message to the response only when one is
        /// returned, that is when the effective date was actually changed.
        /// </summary>
        private void MettreAJourDateEtablissement(ReactualiserIllustrationRequete requete, ReponseService<ReactualiserIllustrationReponse> retour)
        {
            var retourMiseAJourEtablissement = MettreAJourDateEtablissement(requete).Donnees;
            if (retourMiseAJourEtablissement != null)
            {
                retour.Donnees.Messages.Add(retourMiseAJourEtablissement);
            }
        }

        /// <summary>
        /// Loads the policy with its coverages and their insured links, and its insureds with their
        /// participants. The context is disposed on return, so the result is detached; null when
        /// the id is unknown.
        /// </summary>
        public async Task<IPAPolicyEx> ReloadPolice(int policyId)
        {
            using (var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
            {
                return await dbContext.IPAPolicyEx.Where(p => p.PolicyId == policyId)
                    .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                    .Include(p => p.Insureds.Select(s => s.Participant))
                    .FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// Same plan-code comparison as ReactualiserGarantiesEtOptions, applied to main coverages;
        /// a coverage no longer sold is deleted through the protection workflow. Returns true when
        /// a deletion also removed options or guarantees.
        /// </summary>
        public async Task<bool> ReactualiserProtectionPrincipale(ReactualiserIllustrationRequete requete, ReponseService<ReactualiserIllustrationReponse> retour, DateTime dateDerniereActualisation)
        {
            var garantieOuOptionAEteSupprime = false;

            var couverturesPrincipalesAValider = requete.Police.Coverages.Where(w => w.CoverageType == CoverageType.Coverage).ToList();
            
            foreach (var protection in couverturesPrincipalesAValider)
            {
                string codePlanDerniereActualisation =_determinationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete() { Protection = ( IPACoverageEx )protection,  Date = dateDerniereActualisation  }).Donnees.CodePlan;

                string codePlanDateDuJour = _determinationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete() { Protection = (IPACoverageEx)protection, Date = DateTimeIPA.UtcNow.Date }).Donnees.CodePlan;
                // Null plan code today: the coverage is deleted and IPA0101 is added straight to
                // the response, without the de-duplication ReactualiserGarantiesEtOptions applies.
                if (codePlanDateDuJour == null)
                {
                    MettreAJourDateEtablissement(requete, retour);
                    //la protection n'est plus vendable, on la supprime
                    var retourSupprimerProtection = await _protectionWF.SupprimerProtection(_assembleurRequeteServiceProtection.AssemblerSupprimerProtectionRequete(protection, false,false));
                    // The deleted-id list also counts the coverage itself, so more than one id
                    // means at least one option or guarantee went with it. A coverage with one
                    // option gives a count of 2 and sets the flag.
                    if (retourSupprimerProtection.Donnees.ProtectionsSupprimeesIds.Count > 1)
                    {
                        garantieOuOptionAEteSupprime = true;
                    }
                    
                    retour.Donnees.Messages.Add(ObtenirMessageRetour(protection, "message.IPA0101"));
                }                
                else if (codePlanDerniereActualisation != codePlanDateDuJour)
                {
                    //la protection a été modifiée depuis la dernière actualisation
                    MettreAJourDateEtablissement(requete, retour);

                    // Plan code changed since the last refresh: the coverage is kept and IPA0100
                    // is added.
                    retour.Donnees.Messages.Add(ObtenirMessageRetour(protection, "message.IPA0100"));
                }
            }
            return garantieOuOptionAEteSupprime;
        }

        /// <summary>
        /// Builds an Error-type message with the given key and one parameter, the coverage's
        /// display name.
        /// </summary>
        private CommonValidationMessage ObtenirMessageRetour(Coverage protection, string cleMessage)
        {

            return new CommonValidationMessage
            {
                Key = cleMessage,
                Type = ValidationMessageType.Error,
                Parameters = new List<object>
                                    {
                                        ObtenirParametreNomProtection(protection)
                                    }
            };
        }

        /// <summary>
        /// The display name comes from a resource key chosen by coverage type; an unhandled type
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private string ObtenirParametreNomProtection(Coverage protection)
        {
            switch (protection.CoverageType)
            {                
                case CoverageType.Coverage:
                    var produitProtection = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, true).Donnees;
                    // Main coverage: "produit." followed by the product's protection code, the
                    // product being read with the flag set to true.
                    return _ressourceTool.GetValue($"produit.{((IPACoverageProductOLifEExtension)produitProtection.OLifEExtension).IPACodeProtection}");
                case CoverageType.CovOption:
                case CoverageType.ChildCovOption:
                    // Guarantee: "garantie.{code}.ss" with the numeric product code, for example
                    // "garantie.42.ss".
                    return _ressourceTool.GetValue($"garantie.{(int)protection.ProductCode}.ss");
                case CoverageType.Option:
                    // Option: the "avenant" prefix for policy products "1037400004" and
                    // "1037400005", "option" for any other, so code 42 on another product gives
                    // "option.42". protection.Policy must be loaded.
                    string nomRessource = (protection.Policy.PolicyProductCode == "1037400004" || protection.Policy.PolicyProductCode == "1037400005") ? "avenant" : "option";
                    return _ressourceTool.GetValue($"{nomRessource}.{(int)protection.ProductCode}");               
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns the stored last refresh date when there is one, otherwise the date part of the
        /// snapshot policy's portfolio modification date, otherwise the same date from the given
        /// policy's portfolio.
        /// </summary>
        public async Task<DateTime> ObtenirDateDerniereActualisation(IPAPolicyEx police)
        {
            //si l'illus a une date de dernière actualisation dans les BinaryDocumentData
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Read without tracking, since the record is only read here.
                var binaryDocumentData = await contexteBD.BinaryDocumentDefs.AsNoTracking().Include(x => x.BinaryDocumentData).FirstOrDefaultAsync(x => x.PolicyId == police.PolicyId && x.DocumentKey == "DateDerniereActualisation");
                // A missing record, missing data child or null data all fall through to the
                // snapshot lookup.
                var donneesBinaire = binaryDocumentData?.BinaryDocumentData?.DocumentData;
                if (donneesBinaire != null)
                {
                    // Deserialized as a DateTime, the type ActualiserDateDerniereActualisation
                    // writes.
                    return _binarySerializationHelper.Deserialize<DateTime>(donneesBinaire);
                }
            }
            //sinon c'est la date de modification de la police pour la date du snapshot
            using (var contexteBD = (IPASnapshotDbContext)_dbContextFactory.Get(SchemaName.Snapshot))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // The portfolio is included because its modification date is the fallback.
                var policeSnapshot = contexteBD.IPAPolicyEx.AsNoTracking().Include(i => i.Portfolio).FirstOrDefault(f => f.PolicyId == police.PolicyId);
                // Without a snapshot row the given policy's Portfolio is read, so it must be
                // loaded on the argument.
                return policeSnapshot?.Portfolio.ModifiedDate.Date ?? police.Portfolio.ModifiedDate.Date;
            }
        }

        /// <summary>
        /// Moves the policy's effective date to today and returns message IPA0099, unless the date
        /// is already today or the 28th of the current month; in that case it returns success with
        /// no message in Donnees.
        /// </summary>
        public ReponseService<CommonValidationMessage> MettreAJourDateEtablissement(ReactualiserIllustrationRequete requete)
        {
            // EffectiveDate must have a value. With today 15 March and an effective date of 10
            // January the date is moved; an effective date of 28 March is left alone.
            if (requete.Police.EffectiveDate.Value.Date != DateTimeIPA.UtcNow.Date && (requete.Police.EffectiveDate.Value.Date != new DateTime(DateTimeIPA.UtcNow.Date.Year, DateTimeIPA.UtcNow.Month, 28)))
            {
                using (var contexteBD = _dbContextFactory.Get(SchemaName.FendeVan) as IIPAFendeVanDbContext)
                {
                    contexteBD.Configuration.ProxyCreationEnabled = false;
                    contexteBD.Configuration.LazyLoadingEnabled = false;

                    // First throws when the policy is not found in the database.
                    var policies = contexteBD.IPAPolicyEx.First(f => f.PolicyId == requete.Police.PolicyId);

                    // Days 29 to 31 are clamped to the 28th, so 30 April becomes 28 April; any
                    // other day becomes today, so stored dates always fall between the 1st and the
                    // 28th.
                    if (DateTimeIPA.UtcNow.Date.Day == 29 || DateTimeIPA.UtcNow.Date.Day == 30 || DateTimeIPA.UtcNow.Date.Day == 31)
                    {
                        policies.EffectiveDate = new DateTime(DateTimeIPA.UtcNow.Date.Year, DateTimeIPA.UtcNow.Date.Month, 28);
                    }
                    else
                    {
                        policies.EffectiveDate = DateTimeIPA.UtcNow.Date;
                    }

                    // The two obsolete flags and the cleared calculation flag mark the results of
                    // the policy for recalculation.
                    policies.EstObsolete = true;
                    policies.EstPlateformeObsolete = true;
                    policies.CalcResultsAreUpToDate = false;
                    // Copied back to the request's policy so later steps in the same refresh see
                    // the new date.
                    requete.Police.EffectiveDate = policies.EffectiveDate;
                    contexteBD.SaveChanges();
                }

                return new ReponseService<CommonValidationMessage>
                {
                    EstSucces = true,
                    Donnees = new CommonValidationMessage
                    {
                        Key = "message.IPA0099",
                        Type = ValidationMessageType.Error
                    }
                };
            }

            return new ReponseService<CommonValidationMessage>() { EstSucces = true };

        }

        /// <summary>
        /// Moves the effective date to the production date when it is older than the product's
        /// validity window, in months. Special quotes are never checked.
        /// </summary>
        public async Task<ReponseService<CommonValidationMessage>> MettreAJourDateEtablissementAvecDureeValidation(ReactualiserIllustrationRequete requete)
        {
            var resultats = new ReponseService<CommonValidationMessage> { EstSucces = true };

            if (!requete.Police.EstCotationSpeciale)
            {
                IPALimitConfiguration limites = _configurationProduitService.ObtenirLimites(requete.Police.PolicyProductCode).Donnees;
                var dureeEnMoisIllustrationValide = limites.IPADureeIllustrationValide;

                var dateProduction = DateTimeIPA.UtcNow.Date;

                // Production date is today, or the 28th when today is the 29th to the 31st.
                if (dateProduction.Day > 28)
                {
                    dateProduction = new DateTime(dateProduction.Year, dateProduction.Month, 28);
                }

                // With a production date of 15 May and a 3-month window, the minimum is 15
                // February; an effective date of 10 February is then moved to 15 May.
                DateTime dateMinimum = dateProduction.AddMonths(-dureeEnMoisIllustrationValide);

                if (requete.Police.EffectiveDate < dateMinimum)
                {
                    requete.Police.EffectiveDate = dateProduction;
                    requete.Police.EstObsolete = true;
                    requete.Police.EstPlateformeObsolete = true;
                    requete.Police.CalcResultsAreUpToDate = false;
                    // Saved through the request's own context, so request.Police must be tracked
                    // by requete.DBContext for the changes to persist.
                    await requete.DBContext.SaveChangesAsync();

                    // For policy products "1037400004" and "1037400005" the date is still moved,
                    // but no IPA0093 message is returned.
                    if (requete.Police.PolicyProductCode != "1037400004" && requete.Police.PolicyProductCode != "1037400005")
                    {
                        resultats.Donnees = new CommonValidationMessage
                        {
                            Key = "message.IPA0093",
                            Type = ValidationMessageType.Error,
                            Parameters = new List<object>
                                    {
                                        dureeEnMoisIllustrationValide
                                    }
                        };
                    }
                }
            }
            return resultats;
        }

        /// <summary>
        /// Applies the requested insured changes to the link between a coverage and an insured,
        /// then invalidates the policy and notifies only when something changed.
        /// </summary>
        public async Task<ReponseService> ModifierAssure(IModifierAssureRequete requete)
        {
            using (var dbContext = _dbContextFactory.Get(SchemaName.FendeVan) as IIPAFendeVanDbContext)
            {
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                // Finds the policy through the coverage/insured pair, so an insured not linked to
                // that coverage gives null.
                var police = await dbContext.IPAPolicyEx
                    .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                    .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
                    .FirstOrDefaultAsync(f => f.Coverages.Any(a => a.CoverageId == requete.ProtectionId && a.InsuredCoverages.Any(a2 => a2.InsuredId == requete.AssureId)));

                // A missing policy or link ends with a ServiceException.
                if (police == null)
                    throw new ServiceException(Resources.journal_0004);

                // The link is taken from the loaded graph so the assembler's changes are tracked
                // by this context.
                var assureEF = police.Coverages.First(x => x.CoverageId == requete.ProtectionId).InsuredCoverages.First(x => x.InsuredId == requete.AssureId) as IPAInsuredCoverageEx;
                // The assembler writes the request values onto the entity and returns the list of
                // changes; an empty list skips the invalidation and save.
                var changements = _assureAS.AjusterAssure(requete.Assure, assureEF);

                if (changements.Any())
                {
                    // The policy is marked obsolete before InvaliderCalculsEtSauvegarder saves it
                    // with this context.
                    _policeWF.RendrePlateformeObsolete(police, dbContext);
                    await _policeWF.InvaliderCalculsEtSauvegarder(police, dbContext, true);

                    // Enleve la notification si la modification est la surprime general (ce changement va etre enregistre exclusivement pour la protection principale).
                    // On doit appeler les tranformations uniquement approprie aux changements d'assure d'assurance base.

                    if (!requete.Command.ModelFieldName.Contains("Surprime"))
                        await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                        {
                            ActionType = requete.Command.ActionType,
                            EntityId = requete.Command.EntityId,
                            FieldName = requete.Command.FieldName,
                            FieldValue = requete.Command.FieldValue,
                            ModelFieldName = requete.Command.ModelFieldName,
                            ConnectionId = requete.Command.ConnectionId,
                            Coverage = assureEF.Coverage,
                            PolicyId = requete.Command.PolicyId
                        });
                }

            }
            return new ReponseService { EstSucces = true };
        }
    

        /// <summary>
        /// Deletes the insured's guarantees (CovOption coverages) whose product code is no longer
        /// applicable to that insured, and returns the ids of everything removed. Removals are only
        /// marked on the context; the caller saves.
        /// </summary>
        public async Task<List<int>> AjusterGarantiesSurAssure(FendeVan.Core.Models.Insured assure, UpdateCoverageCommand command, IIPAFendeVanDbContext contextDB)
        {
            var garantiesSupprimees = new List<int>();
            // Asks the guarantee service for the policy's guarantees, by policy id alone.
            var garantiesAdmissibles = await _serviceGarantie.ObtenirGaranties(new Interface.BusinessEntity.Requete.ObtenirGarantiesRequete { PoliceId = assure.PolicyId });
            // assure.Policy.Coverages must be loaded with their InsuredCoverages.
            var garantiesAssure = assure.Policy.Coverages.Where(c => c.InsuredCoverages.Any(ic => ic.InsuredId == assure.InsuredId) && c.CoverageType == CoverageType.CovOption).ToList();
            var productCodesInsured = garantiesAdmissibles.Donnees.CovOptions.Where(w => w.Insureds.Any(a => a.InsuredId == assure.InsuredId)).Select(s => s.ProductCode).ToList();
            // Applicable codes are limited to guarantees the service lists for this insured. With
            // current guarantees 10 and 20 and applicable codes {10}, guarantee 20 is deleted.
            var garantiesAdmissiblePourAssureASupprimer = garantiesAdmissibles.Donnees.ApplicableCovOptions.Where(w => productCodesInsured.Contains(w.ProductCode)).ToList();
            var productCodesAdmissibles = new HashSet<CoverageProductCode>(garantiesAdmissiblePourAssureASupprimer.Select(x => x.ProductCode));
            var garantiesASupprimer = garantiesAssure.Where(x => !productCodesAdmissibles.Contains(x.ProductCode)).ToList();

            // Walks the insured's guarantees from last to first.
            for (int i = garantiesAssure.Count - 1; i >= 0; i--)
            {
                if (garantiesASupprimer.Contains(garantiesAssure.ElementAt(i)))
                {
                    // Looks the coverage up again in the policy's collection so the removal acts
                    // on the tracked entity, not the filtered copy. An earlier removal here (its
                    // parent with its children, or its only child through it) may have taken it
                    // out already, its id listed then.
                    Coverage garantie = assure.Policy.Coverages.FirstOrDefault(x => x.CoverageId == garantiesAssure.ElementAt(i).CoverageId);
                    // Already removed with an earlier parent or child: skipped.
                    if (garantie == null) continue;
                    // A guarantee that is the only child of its parent takes the parent with it,
                    // so no parent is left without children.
                    if (garantie.ParentCoverage != null && garantie.ParentCoverage.ChildCoverages.Count == 1)
                    {
                        garantie = garantie.ParentCoverage;
                    }
                    // The ids include any child and parent removed along with the guarantee.
                    garantiesSupprimees.AddRange(SupprimerGarantie(garantie, contextDB));
                }
            }

            return garantiesSupprimees;
        }

        /// <summary>
        /// Removes a coverage depth first: its case transactions, its insured links, then each
        /// child through the same method, then the coverage itself. A parent P with one child C
        /// returns [C, P].
        /// </summary>
        private List<int> SupprimerGarantie(Coverage garantie, IIPAFendeVanDbContext contexteDB)
        {
            var garantiesSupprimees = new List<int>();
            // Each loop ends because removing a tracked entity from its set also takes it out of
            // the loaded navigation collection, so the entities must be tracked by contexteDB.
            while (garantie.CaseTransactions.Any())
            {
                contexteDB.CaseTransactions.Remove(garantie.CaseTransactions.First());
            }
            while (garantie.InsuredCoverages.Any())
            {
                contexteDB.InsuredCoverages.Remove(garantie.InsuredCoverages.First());
            }
            while (garantie.ChildCoverages.Any())
            {
                var childCoverage = garantie.ChildCoverages.First();
                garantiesSupprimees.AddRange(SupprimerGarantie(childCoverage, contexteDB));
            }
            contexteDB.Coverages.Remove(garantie);
            garantiesSupprimees.Add(garantie.CoverageId);
            return garantiesSupprimees;
        }

        /// <summary>
        /// Lists the coverages of a type linked to an insured, each assembled with its own age
        /// method and the policy's effective date.
        /// </summary>
        public ReponseService<IEnumerable<Interface.BusinessEntity.Protection>> ObtenirProtectionsAssure(IObtenirProtectionsAssureRequete requete)
        {
            using (var contextDB = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contextDB.Configuration.ProxyCreationEnabled = false;
                contextDB.Configuration.LazyLoadingEnabled = false;
                // Coverages are reached through the insured links and filtered to IPACoverageEx;
                // transactions and policy are included because lazy loading is off.
                var coverages = contextDB.IPAInsuredCoverageEx
                    .Where(i => i.InsuredId == requete.InsuredId && i.Coverage.CoverageType == requete.CoverageType)
                    .Select(s => s.Coverage)
                    .Include(i => i.CaseTransactions)
                    .Include(i => i.Policy)
                    .OfType<IPACoverageEx>().ToList();

                // The policy's effective date is read separately; an unknown policy id gives the
                // default value.
                var policyEffectiveDate = contextDB.Policies
                    .Where(p => p.PolicyId == requete.PolicyId)
                    .Select(p => p.EffectiveDate)
                    .FirstOrDefault();

                // One age method per coverage id, passed to the assembler with the coverages.
                var methodesCalculAge = coverages.ToDictionary(coverage => coverage.CoverageId, coverage => _methodeCalculAge.ObtenirMethode(coverage));

                return new ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>
                {
                    EstSucces = true,
                    Donnees = _assembleurProtection.AssemblerProtections(coverages, methodesCalculAge, policyEffectiveDate)
                };
            }
        }

        /// <summary>
        /// Counts only main coverages (CoverageType.Coverage) of the policy, not options or
        /// guarantees.
        /// </summary>
        public ReponseService<int> ObtenirNombreProtectionsSurPolice(int policeId)
        {
            using (var contextDB = _dbContextFactory.Get(SchemaName.IPA))
            {
                return new ReponseService<int>
                {
                    EstSucces = true,
                    Donnees = contextDB.Coverages.Count(c => c.PolicyId == policeId && c.CoverageType == CoverageType.Coverage)
                };
            }
        }

        /// <summary>
        /// Swaps one insured of a coverage for another insured of the policy, then adjusts the
        /// removed insured's guarantees and the options, validates the face amount, invalidates the
        /// policy, reruns age-based processing and notifies.
        /// </summary>
        public async Task<ReponseService> RemplacerAssure(int policeId, int protectionId, int assureRetireId, int assureAjouteId, UpdateCoverageCommand command)
        {
           
            var notificationsEntity = new List<EntityAddedOrRemovedNotification>();
            var adjustmentMessages = new List<ValidationMessage>();
            using (var contexteBD = _dbContextFactory.Get(SchemaName.IPA) as FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext)
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Loads the whole policy graph the later steps read: coverage transactions,
                // insured links with their insureds and policy, insureds with participants, and
                // the portfolio.
                var police = await contexteBD.IPAPolicyEx
                                .Include(i => i.Coverages.Select(co => co.CaseTransactions))
                                .Include(i => i.Coverages.Select(co => co.InsuredCoverages.Select(s2 => s2.Insured.Policy)))
                                .Include(i => i.Insureds.Select(s => s.Participant))
                                .Include(i => i.Portfolio)
                                .FirstOrDefaultAsync(f => f.PolicyId == policeId);

                Coverage protection = police.Coverages.FirstOrDefault(x => x.CoverageId == protectionId);

                // Unknown coverage on this policy: ServiceException.
                if (protection == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                // The incoming insured is already on the coverage: nothing is changed and a
                // failure with a critical message is returned.
                if (protection.InsuredCoverages.Any(a => a.InsuredId == assureAjouteId))
                {
                    return await GererAjoutMemeAssure(policeId, command, (IPACoverageEx)protection);
                }

                // First throws when the insured to remove is not linked to the coverage.
                InsuredCoverage assureAEnlever = protection.InsuredCoverages.First(x => x.InsuredId == assureRetireId);
                Insured assureEF = police.Insureds.FirstOrDefault(x => x.InsuredId == assureAjouteId);
                // The incoming insured must belong to the same policy.
                if (assureEF == null)
                {
                    throw new ServiceException(Resources.journal_0026);
                }
                // The new link is added before the old one is removed, and it takes the old link's
                // insured type.
                AjouterNouvelAssure(protectionId, protection, assureAEnlever, assureEF);
                protection.InsuredCoverages.Remove(protection.InsuredCoverages.First(f => f.InsuredId == assureAEnlever.InsuredId));
                // Persists the swap before the guarantee, option and age steps that follow.
                await contexteBD.SaveChangesAsync();

                // Guarantees are checked for the removed insured, who must still be among the
                // policy's insureds or First throws.
                await AjusterGarantiesSurAssure(police.Insureds.First(f => f.InsuredId == assureAEnlever.InsuredId), command, contexteBD);

                var requete = new OptionRemplacerAssureRequete
                {
                    ProtectionId = protectionId,
                    PolicyProductCode = police.PolicyProductCode
                };
                // The option workflow applies the replacement to the coverage's options.
                await _optionWF.RemplacerAssureOption(requete);

                // Message de validation
                adjustmentMessages.AddRange(await _validationHelper.ValidateEntityAsync(protection, EntityType.Coverage, new[] { "Coverage_FaceAmount" }));

                // Notification
                if (notificationsEntity.Any())
                {
                    // Publishes the add/remove notifications gathered in notificationsEntity, one
                    // at a time.
                    foreach (var notification in notificationsEntity)
                    {
                        await _mediateur.NotifyAsync(notification);
                    }
                }

                // Marks the policy obsolete, then invalidates its calculations and saves with this
                // context.
                _policeWF.RendrePlateformeObsolete(police, contexteBD);
                await _policeWF.InvaliderCalculsEtSauvegarder(police, contexteBD, true);
                // Age-dependent processing is rerun with the duration reset, since the coverage
                // now covers another person.
                await _protectionWF.DeclencherTraitementsSelonAge(new DeclencherTraitementsSelonAgeRequete { PoliceId = protection.PolicyId, ProtectionId = protection.CoverageId, ReinitialiserDuree = true });
                // EntityId is the old insured id carried on the command when there is one,
                // otherwise the command's entity id.
                await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                {
                    ActionType = command.ActionType,
                    EntityId = command.Coverage?.OldInsuredId ?? command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ModelFieldName = command.ModelFieldName,
                    ConnectionId = command.ConnectionId,
                    Coverage = protection,
                    PolicyId = command.PolicyId,
                    AdjustmentMessages = adjustmentMessages
                });
            }

            return new ReponseService { EstSucces = true };
        }

        /// <summary>
        /// Builds the new insured link from the assembler and attaches it to the coverage; it is
        /// saved with the caller's context.
        /// </summary>
        private void AjouterNouvelAssure(int protectionId, Coverage protection, InsuredCoverage assureAEnlever, Insured assureEF)
        {
            var nouvelInsuredCoverage = _assureAS.ObtenirEntite(assureEF);
            // On remplit le InsuredType, le PermTableRating et le TempFlatExtra
            nouvelInsuredCoverage.InsuredType = assureAEnlever.InsuredType;

            // The coverage id is set explicitly as well as adding the link to the navigation
            // collection.
            nouvelInsuredCoverage.CoverageId = protectionId;
            nouvelInsuredCoverage.IPA_PermTableRating = 0;
            nouvelInsuredCoverage.IPA_TempFlatExtra = 0;
            nouvelInsuredCoverage.IPA_TempFlatExtraDuration = 0;

            protection.InsuredCoverages.Add(nouvelInsuredCoverage);
        }

    

    /// <summary>
    /// Handles a replacement whose incoming insured is already on the coverage: publishes a
    /// critical "JointCoverageWithSameInsured" message, marks the policy obsolete and returns a
    /// failure with message journal_0028, leaving the coverage as it was.
    /// </summary>
    private async Task<ReponseService> GererAjoutMemeAssure(int policeId, UpdateCoverageCommand command, IPACoverageEx protection)
    {
      await _mediateur.NotifyAsync(
          new CoverageFieldChangedNotification
          {
            ActionType = command.ActionType,
            EntityId = command.Coverage?.OldInsuredId ?? command.EntityId,
            FieldName = command.FieldName,
            FieldValue = command.FieldValue,
            ModelFieldName = command.ModelFieldName,
            ConnectionId = command.ConnectionId,
            Coverage = protection,
            PolicyId = command.PolicyId,
            AdjustmentMessages = new List<ValidationMessage>
                        {
                            new ValidationMessage
                            {
                                // A null coverage number counts as 0, so EntityInfo is at least 1;
                                // number 2 gives 3.
                                EntityId = command.EntityId,
                                EntityType = EntityType.Coverage,
                                EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protection).Donnees ?? 0) + 1,
                                Type = ValidationMessageType.Critical,
                                Limits = null,
                                Key = "JointCoverageWithSameInsured",
                            }
                        }
          });

      // The policy is marked obsolete even though nothing was changed on the coverage.
      _outilsEstObsolete.RendreObsolete(policeId);

      return new ReponseService
      {
        EstSucces = false,
        Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
        {
          new FendeVan.Clients.Quanedor.Core.Types.Services.Message{
            Description = Resources.journal_0028,
            Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Critique
          }
        }
      };
    }

    /// <summary>
    /// Removes one insured from a coverage after deleting the coverage's options, then reruns
    /// age-based processing, invalidates the policy and notifies when a command is given.
    /// </summary>
    public async Task<ReponseService> SupprimerAssure(SupprimerAssureRequete requete)
    {
      using (var contexteBD = _dbContextFactory.Get(SchemaName.Current) as IIPAFendeVanDbContext)
      {
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;
        // The includes load the coverage's links, children with their links and transactions, and
        // the whole policy with insureds, portfolio and all coverages, because the guarantee
        // adjustment walks the policy's coverages.
        IPACoverageEx protectionEF = await contexteBD.IPACoverageEx
          .Include(x => x.InsuredCoverages.Select(s => s.Insured))
          .Include(i => i.ChildCoverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
          .Include(i => i.ChildCoverages.Select(s => s.CaseTransactions))
          .Include(x => x.CaseTransactions)
          .Include(i => i.Policy.Insureds.Select(s => s.Participant))
          .Include(i => i.Policy.Portfolio)
          .Include(i => i.Policy.Coverages)
          .Include(i => i.Policy.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
          .Include(i => i.Policy.Coverages.Select(s => s.CaseTransactions))
          .FirstOrDefaultAsync(x => x.CoverageId == requete.ProtectionId);

        // Unknown coverage id: ServiceException.
        if (protectionEF == null)
        {
          throw new ServiceException(Resources.journal_0007);
        }

        // Direct options of the coverage are deleted first, with notifications.
        await SupprimerOptions(protectionEF, true);

        // Removal is refused, with a failure response returned as is, when the coverage would be
        // left with too few insureds.
        var reponseSupprimerAssure = await SupprimerAssureAvecValidation(protectionEF, requete.AssureId, requete.Command, contexteBD);

        if (reponseSupprimerAssure.EstSucces == false)
        {
          return reponseSupprimerAssure;
        }

        // Age-dependent processing is rerun with the duration reset, since the insured set
        // changed.
        await _protectionWF.DeclencherTraitementsSelonAge(new DeclencherTraitementsSelonAgeRequete
        {
          PoliceId = protectionEF.PolicyId,
          ProtectionId = protectionEF.CoverageId,
          ReinitialiserDuree = true
        });

        _policeWF.RendrePlateformeObsolete((IPAPolicyEx)protectionEF.Policy, contexteBD);
        await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)protectionEF.Policy, contexteBD, true);

        // Without a command no notification is published.
        if (requete.Command != null)
        {
          await _mediateur.NotifyAsync(
            new CoverageFieldChangedNotification
            {
              ActionType = requete.Command.ActionType,
              EntityId = requete.Command.Coverage?.OldInsuredId ?? requete.Command.EntityId,
              FieldName = requete.Command.FieldName,
              FieldValue = requete.Command.FieldValue,
              ModelFieldName = requete.Command.ModelFieldName,
              ConnectionId = requete.Command.ConnectionId,
              Coverage = protectionEF,
              PolicyId = requete.Command.PolicyId,
              AdjustmentMessages  = new List<ValidationMessage>()
            });
        }

        return new ReponseService
        {
          EstSucces = true
        };
      }
    }

    /// <summary>
    /// Checks that the insured can be removed, promotes another insured when the removed one is
    /// primary, then removes it with its guarantees.
    /// </summary>
    private async Task<ReponseService> SupprimerAssureAvecValidation(Coverage protectionEF, int assureId, UpdateCoverageCommand command, IIPAFendeVanDbContext contexteBD)
    {
      // The insured must be linked to this coverage, otherwise ServiceException.
      var assure = protectionEF.InsuredCoverages.FirstOrDefault(x => x.InsuredId == assureId);
      if (assure == null)
      {
        throw new ServiceException(Resources.journal_0026);
      }

      switch (protectionEF.CoverageLivesType)
      {
        case CoverageLivesType.Single:
          // A single-life coverage keeps at least one insured: removing its only insured is
          // refused with journal_0029.
          if (protectionEF.InsuredCoverages.Count == 1)
          {
            return new ReponseService
            {
              EstSucces = false,
              Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
              {
                new FendeVan.Clients.Quanedor.Core.Types.Services.Message{
                  Description = Resources.journal_0029,
                  Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Critique
                }
              }
            };
          }
          break;
        default:
          // Any other lives type is refused with journal_0030 when exactly two insureds remain;
          // with three or more the removal goes ahead.
          if (protectionEF.InsuredCoverages.Count == 2)
          {
            return new ReponseService
            {
              EstSucces = false,
              Messages = new List<FendeVan.Clients.Quanedor.Core.Types.Services.Message>
              {
                new FendeVan.Clients.Quanedor.Core.Types.Services.Message{
                Description = Resources.journal_0030,
                Severite = FendeVan.Clients.Quanedor.Core.Types.Services.Message.SeveriteEnum.Critique
                  }
              }
            };
          }
          break;
      }

      // Removing the primary insured promotes the first other linked insured, so the coverage
      // keeps a primary.
      if (assure.InsuredType == InsuredType.Primary)
      {
        var assureSuivant = protectionEF.InsuredCoverages.First(x => x.InsuredId != assureId);
        // The promoted link is taken out of the collection and saved before its type is changed
        // and it is added back.
        protectionEF.InsuredCoverages.Remove(assureSuivant);
        contexteBD.SaveChanges();

        assureSuivant.InsuredType = InsuredType.Primary;
        protectionEF.InsuredCoverages.Add(assureSuivant);
      }

      // The actual removal, shared with the flows that skip these checks.
      await SupprimerAssureSansValidation((IPACoverageEx)protectionEF, assure.Insured, command, contexteBD);

      return new ReponseService
      {
        EstSucces = true
      };
    }

    /// <summary>
    /// Removes the insured's link from the coverage with no count check, saves, then deletes the
    /// insured's guarantees that are no longer applicable; returns the removed guarantee ids.
    /// </summary>
    private async Task<List<int>> SupprimerAssureSansValidation(IPACoverageEx protection, Insured assure, UpdateCoverageCommand command, IIPAFendeVanDbContext contextDB)
    {
      var garantiesSupprimeesIds = new List<int>();

      protection.InsuredCoverages.Remove(protection.InsuredCoverages.First(f => f.InsuredId == assure.InsuredId));
      // Saved before the guarantee adjustment, which asks the guarantee service by policy id.
      contextDB.SaveChanges();
      garantiesSupprimeesIds.AddRange(await AjusterGarantiesSurAssure(assure, command, contextDB));

      // Saves the guarantee removals marked by AjusterGarantiesSurAssure.
      contextDB.SaveChanges();

      return garantiesSupprimeesIds;
    }

    /// <summary>
    /// Adds the next unused insured of the policy to a coverage, validates the face amount,
    /// invalidates the policy, reruns age-based processing and optionally notifies.
    /// </summary>
    public async Task<ReponseService<IPAInsuredCoverageEx>> AjouterAssure(IAjouterAssureRequete requete)
    {
      using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Current))
      {
        contexteBD.Configuration.ProxyCreationEnabled = false;
        contexteBD.Configuration.LazyLoadingEnabled = false;
        // The policy's insureds and the coverage's insured links are loaded because choosing the
        // next insured reads them.
        var protectionEF = contexteBD.IPACoverageEx
          .Include(i => i.Policy)
          .Include(i => i.CaseTransactions)
          .Include(i => i.Policy.Insureds.Select(s => s.Participant))
          .Include(i => i.InsuredCoverages.Select(s => s.Insured.Participant))
          .FirstOrDefault(p => p.CoverageId == requete.ProtectionId);

        // Unknown coverage id: ServiceException.
        if (protectionEF == null)
        {
          throw new ServiceException(Resources.journal_0007);
        }

        var adjustmentMessages = new List<ValidationMessage>();

        // Sets the action type on the caller's command object, so the caller sees Add afterwards.
        requete.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Add;

        // The request carries no insured id, so the public AjouterNouvelAssure picks the policy's
        // first insured not yet on the coverage.
        var retourAjoutAssureProtection = AjouterNouvelAssure(new AjouterNouvelAssureRequete { Protection = protectionEF, ContexteBD = contexteBD });
        // Only the "CoverageHasFaceAmount" rule is run here; its messages travel with the
        // notification.
        adjustmentMessages.AddRange(await _validationHelper.ValidateEntityAsync(protectionEF, EntityType.Coverage, "CoverageHasFaceAmount"));

        _policeWF.RendrePlateformeObsolete((IPAPolicyEx)protectionEF.Policy, contexteBD);
        // This save persists the new link together with the invalidation.
        await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)protectionEF.Policy, contexteBD, true);

        await _protectionWF.DeclencherTraitementsSelonAge(new DeclencherTraitementsSelonAgeRequete
        {
          PoliceId = protectionEF.PolicyId,
          ProtectionId = protectionEF.CoverageId,
          ReinitialiserDuree = true
        });

        // The added insured's id is used both as the entity id and as the field value of the
        // notification.
        if (requete.DoitEffectuerNotifications)
        {
          await _mediateur.NotifyAsync(
            new CoverageFieldChangedNotification
            {
              ActionType = requete.Command.ActionType,
              EntityId = retourAjoutAssureProtection.Donnees.InsuredId,
              FieldName = requete.Command.FieldName,
              FieldValue = retourAjoutAssureProtection.Donnees.InsuredId,
              ModelFieldName = "AjouterAssure",
              ConnectionId = requete.Command.ConnectionId,
              Coverage = protectionEF,
              PolicyId = requete.Command.PolicyId,
              AdjustmentMessages = adjustmentMessages
            });
        }

        // The response is built from the add result, and its data is the new link.
        return new ReponseService<IPAInsuredCoverageEx>(retourAjoutAssureProtection)
        {
          Donnees = retourAjoutAssureProtection.Donnees
        };
      }
    }
  

        /// <summary>
        /// Resolved from the kernel on first use and cached in __protectionWF; later reads return
        /// the cached instance.
        /// </summary>
        private IProtectionWF _protectionWF => __protectionWF ?? (__protectionWF = _kernel.Get<IProtectionWF>());
        /// <summary>
        /// Same lazy resolution for the savings component, cached in __bcEpargne.
        /// </summary>
        private IEpargne _bcEpargne => __bcEpargne ?? (__bcEpargne = _kernel.Get<IEpargne>());

        public Protection(IFendeVanDbContextFactory dbContextFactory,
            VALVIVIO.IPA.Service.Protection.Interface.Assembleur.IAssure assureAS,
            IMediator mediateur,
            VALVIVIO.IPA.Service.Protection.Interface.Assembleur.IProtection assembleurProtection,
            IValidationHelper validationHelper,
            ICurrentInformationService currentInformationService,
            IOption optionWF,
            IPolice policeWF,
            IOutilsEstObsolete outilsEstObsolete,
            IUtilitaireIllustration serviceUtilitaireIllustration,
            IKernel kernel,
            IDateTool dateTool, IResourceTool ressourceTool, IAssembleurRequeteServiceProtection assembleurRequeteServiceProtection,
            IParticipation participationWF,
            IProduitProtection serviceProduitProtection,
            IConfigurationProduit configurationProduitService,
            IProduitGarantie serviceProduitGarantie,
            IBinarySerializationHelper binarySerializationHelper,
            IDeterminationCodePlan determinationCodePlan,
            IGarantie serviceGarantie,
            IOffrePreferentielle serviceOffrePreferentielle,
            IProduitPolice serviceProduitPolice,
            IAdjustmentHelper adjustmentHelper,
            IFendeVanValidatorFactory validatorFactory,
            IMethodeCalculAge methodeCalculAge)
        {
            _dbContextFactory = dbContextFactory;
            _assembleurProtection = assembleurProtection;
            _assureAS = assureAS;
            _mediateur = mediateur;
            _validationHelper = validationHelper;
            _currentInformationService = currentInformationService;
            _optionWF = optionWF;
            _policeWF = policeWF;
            _outilsEstObsolete = outilsEstObsolete;
            _serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            _kernel = kernel;
            _dateTool = dateTool;
            _ressourceTool = ressourceTool;
            _participationWF = participationWF;
            _serviceProduitProtection = serviceProduitProtection;
            _configurationProduitService = configurationProduitService;
            _serviceProduitGarantie = serviceProduitGarantie;
            _binarySerializationHelper = binarySerializationHelper;
            _determinationCodePlan = determinationCodePlan;
            _assembleurRequeteServiceProtection = assembleurRequeteServiceProtection;
            _serviceGarantie = serviceGarantie;
            _serviceOffrePreferentielle = serviceOffrePreferentielle;
            _serviceProduitPolice = serviceProduitPolice;
            _adjustmentHelper = adjustmentHelper;
            _methodeCalculAge = methodeCalculAge;
            // Left null when no validator factory is given.
            _coverageValidators = validatorFactory?.GetValidators<IPACoverageEx>();
        }

        /// <summary>
        /// Turns off proxy creation and lazy loading, the same settings most methods here apply
        /// inline.
        /// </summary>
        public void ConfigurerContexteBD(IIPAFendeVanDbContext contexteBD)
        {
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Attaches one insured to the coverage with defaults from the platform configuration,
        /// without saving; the caller saves. Fails with message IPA0072 when no insured is
        /// available.
        /// </summary>
        public ReponseService<IPAInsuredCoverageEx> AjouterNouvelAssure(AjouterNouvelAssureRequete requete)
        {
            // Ids of the insureds already on the coverage, used to pick a new one and to choose
            // the default insured type.
            var idAssureProtections = new HashSet<int>(requete.Protection.InsuredCoverages.Select(x => x.InsuredId));

            // AssureId 0 means "the next insured not yet on this coverage"; any other id is loaded
            // from the context, and First throws when it does not exist.
            Insured assureNouveau = requete.AssureId == 0
                ? ObtenirProchainAssure(requete.Protection, requete.ContexteBD, idAssureProtections)
                : requete.ContexteBD.Insureds.Include(i => i.Participant).First(w => w.InsuredId == requete.AssureId);

            if (assureNouveau == null)
            {
                return new ReponseService<IPAInsuredCoverageEx>
                {
                    EstSucces = false,
                    Messages = new List<Message>
                    {
                        new Message
                        {
                            Description = Resources.message_IPA0072,
                            Severite = Message.SeveriteEnum.Erreur
                        }
                    }
                };
            }

            var reponsePlateforme = _configurationProduitService.ObtenirConfigurationPlateforme(requete.Protection.Policy.PolicyProductCode);
            // A failed configuration lookup is returned as the response, with nothing added.
            if (!reponsePlateforme.EstSucces)
            {
                return new ReponseService<IPAInsuredCoverageEx>(reponsePlateforme);
            }

            var configurationAssure = reponsePlateforme.Donnees.InsuredConfiguration;

            // The insured type is the requested one, or Primary when the coverage has no insured
            // yet and Accidental otherwise; a coverage with one insured gets an Accidental second
            // insured.
            var ipaInsuredCoverageEx = new IPAInsuredCoverageEx
            {
                InsuredId = assureNouveau.InsuredId,
                Insured = assureNouveau,
                InsuredType = requete.TypeAssure ?? (idAssureProtections.Any() ? InsuredType.Accidental : InsuredType.Primary),
                IPA_UWClass = (int)configurationAssure.UnderwritingClass,
                IPA_TobaccoUse = assureNouveau.TobaccoUse,
                IPA_InsuredHasRating = configurationAssure.InsuredHasRating,
                IPA_PermTableRating = requete.SurprimePerm ?? configurationAssure.PermTableRating,
                IPA_TempFlatExtra = configurationAssure.TempFlatExtra,
                IPA_TempFlatExtraDuration = configurationAssure.TempFlatExtraDuration
            };

            // Added to the navigation collection only; the row is written when the caller saves.
            requete.Protection.InsuredCoverages.Add(ipaInsuredCoverageEx);

            return new ReponseService<IPAInsuredCoverageEx>
            {
                EstSucces = true,
                Donnees = ipaInsuredCoverageEx
            };
        }

        /// <summary>
        /// Returns the first insured of the policy, in sequence order, whose id is not in
        /// assureIds, or null when every insured is already on the coverage. With policy insureds
        /// 5, 6 and 7 and insured 5 on the coverage, insured 6 is returned.
        /// </summary>
        static Insured ObtenirProchainAssure(IPACoverageEx protection, IIPAFendeVanDbContext contexteBD, HashSet<int> assureIds)
        {
            // The loaded policy insureds are used when present; a null or empty collection makes
            // it query the policy's insureds with their participants.
            var insureds = protection.Policy.Insureds is null || !protection.Policy.Insureds.Any()
                ? contexteBD.Insureds.Include(i => i.Participant).Where(w => w.PolicyId == protection.PolicyId).AsEnumerable()
                : protection.Policy.Insureds;

            var assureUtilisesSurLaProtection = insureds.Where(x => assureIds.Contains(x.InsuredId));
            var assureNouveau = insureds.Except(assureUtilisesSurLaProtection).FirstOrDefault();
            return assureNouveau;
        }

        /// <summary>
        /// For policy product "1037400003" only, participation is deleted then initialized again
        /// for the policy; other products are untouched.
        /// </summary>
        private async Task ReinitialiserParticipation(IPAPolicyEx policyEF)
        {
            if (policyEF.PolicyProductCode == "1037400003")
            {
                await _participationWF.SupprimerParticipation(new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation.SupprimerParticipationRequete
                {
                    IdPolice = policyEF.PolicyId
                });

                await _participationWF.InitialiserParticipation(new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation.InitialiserParticipationRequete
                {
                    IdPolice = policyEF.PolicyId
                });
            }
        }

        /// <summary>
        /// Deletes each direct child of the coverage through the option workflow, from the last
        /// child to the first, and returns their ids in that order.
        /// </summary>
        private async Task<List<int>> SupprimerOptions(
            IPACoverageEx protection,
            bool effectuerNotifications = true)
        {
            List<int> listeOptionsSupprimes = new List<int>();
            for (int i = protection.ChildCoverages.Count - 1; i >= 0; i--)
            {
                // The id is recorded before the deletion call.
                listeOptionsSupprimes.Add(protection.ChildCoverages.ElementAt(i).CoverageId);
                await _optionWF.SupprimerOption(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.SupprimerOptionRequete
                {
                    ProtectionId = protection.ChildCoverages.ElementAt(i).CoverageId,
                    EffectuerNotification = effectuerNotifications
                });
            }

            return listeOptionsSupprimes;
        }

        /// <summary>
        /// Lists the insureds of a policy's main coverages, with ages computed at the requested
        /// date, or at the policy's effective date when none is given.
        /// </summary>
        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>> ObtenirAssures(IObtenirAssuresRequete requete)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Quanedor_UI_IPA))
            {
                ConfigurerContexteBD(contexteBD);
                var dateEffective = requete.DateEffective;
                if (!dateEffective.HasValue)
                {
                    // Read only when no date is given; an unknown policy then throws
                    // ServiceException.
                    var police = await contexteBD.Policies.AsNoTracking().FirstOrDefaultAsync(x => x.PolicyId == requete.PoliceId);
                    if (police == null)
                        throw new ServiceException(Resources.journal_0004);
                    dateEffective = police.EffectiveDate;
                }

                // A policy with no effective date falls back to the current time.
                var dateEffectiveNonNullable = dateEffective.HasValue ? dateEffective.Value : DateTimeIPA.Now;

                // One row per insured link on a main coverage, ordered by insured id, so an
                // insured on two coverages appears twice in the input to the assembler.
                var assuresEF = await contexteBD.IPAInsuredCoverageEx.AsNoTracking()
                    .Include(i => i.Insured.Participant)
                    .Where(w =>
                        w.Coverage.PolicyId == requete.PoliceId &&
                        w.Coverage.CoverageType == CoverageType.Coverage)
                    .OrderBy(x => x.InsuredId)
                    .ToListAsync();

                // The age method of the policy's first main coverage is used for every insured;
                // First throws when the policy has no main coverage.
                var premiereProtection = contexteBD.IPACoverageEx.First(x => x.PolicyId == requete.PoliceId && x.CoverageType == CoverageType.Coverage);
                var methodeCalculAge = _methodeCalculAge.ObtenirMethode(premiereProtection);
                var assuresBE = _assureAS.AssemblerAssure(assuresEF, methodeCalculAge, dateEffectiveNonNullable);
                // A null result from the assembler is reported as ServiceException.
                if (assuresBE == null)
                {
                    throw new ServiceException(Resources.journal_0004);
                }

                return new ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>
                {
                    EstSucces = true,
                    Donnees = assuresBE
                };
            }
        }

        /// <summary>
        /// Lists the policy's main coverages through the caller's context, optionally keeping only
        /// those with at least one insured of the requested type.
        /// </summary>
        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>> ObtenirProtections(ObtenirProtectionsRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            var policeId = requete.PoliceId;

            var requeteEF = contexteBD.IPACoverageEx.AsNoTracking()
                .Where(w =>
                    w.PolicyId == policeId &&
                    w.CoverageType == CoverageType.Coverage);

            if (requete.TypeAssure.HasValue)
            {
                var typeAssure = requete.TypeAssure.Value;
                // The extra filter is added to the query before it runs, so the database does the
                // filtering.
                requeteEF = requeteEF.Where(x => x.InsuredCoverages.Any(y => y.InsuredType == typeAssure));
            }

            var protectionsEF = await requeteEF.ToListAsync();

            // One age method per coverage id, passed to the assembler.
            var ageCalculationMethodByCoverageId = protectionsEF.ToDictionary(x => x.CoverageId, x => _methodeCalculAge.ObtenirMethode(x));
            // The effective date comes from the first coverage's policy, or the current time when
            // no coverage is found.
            var effectiveDate = protectionsEF.Any() ? protectionsEF.First().Policy.EffectiveDate : DateTimeIPA.Now;

            return new ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>
            {
                EstSucces = true,
                Donnees = _assembleurProtection.AssemblerProtections(protectionsEF, ageCalculationMethodByCoverageId, effectiveDate)
            };
        }

        /// <summary>
        /// Collects the non-validation option lists for each coverage, keyed by coverage id, one
        /// workflow call at a time.
        /// </summary>
        private async Task<Dictionary<int, ObtenirOptionsReponse>> ObtenirOptionsParProtection(IEnumerable<IPACoverageEx> protectionsEF)
        {
            Dictionary<int, ObtenirOptionsReponse> optionsParProtection = new Dictionary<int, ObtenirOptionsReponse>();
            foreach (var protection in protectionsEF)
            {
                var result = await _optionWF.ObtenirOptions(new ObtenirOptionsRequete
                {
                    EstEnValidation = false,
                    ProtectionId = protection.CoverageId
                });
                var reponse = result.Donnees;
                optionsParProtection.Add(protection.CoverageId, reponse);
            }
            return optionsParProtection;
        }

        /// <summary>
        /// Returns the coverage detached, or null for an unknown id; an entity of another runtime
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public IPACoverageEx ObtenirProtectionBD(int protectionId)
        {
            using (var contexteBD = _dbContextFactory.Get(SchemaName.Quanedor_UI_IPA))
            {
                return (IPACoverageEx)contexteBD.Coverages.AsNoTracking().FirstOrDefault(c => c.CoverageId == protectionId);
            }
        }
    

        /// <summary>
        /// Age of the policy's first main coverage: a single insured gives that insured's age at
        /// the policy effective date; several insureds give the equivalent age. A missing policy or
        /// a policy without coverages returns EstSucces false with age 0.
        /// </summary>
        public async Task<ReponseService<IObtenirAgePremiereProtectionReponse>> ObtenirAgePremiereProtection(IObtenirAgePremiereProtectionRequete requete)
        {
            var agePremiereProtection = 0;
            var estSucces = false;
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                var policy = contexteBD.Policies.Include(i => i.Coverages.Select(c => c.InsuredCoverages.Select(ic => ic.Insured.Participant))).FirstOrDefault(p => p.PolicyId == requete.PolicyId);
                if (policy != null && policy.Coverages.Any())
                {
                    // First throws when the policy has coverages but none of them is a
                    // Coverage.
                    var premiereProtection = policy.Coverages.First(x => x.CoverageType == CoverageType.Coverage);
                    // Single insured: age to the nearest birthday by months, at the policy's
                    // effective date; DateOfBirth and EffectiveDate must have values.
                    if (premiereProtection.InsuredCoverages.Count() == 1)
                    {
                        agePremiereProtection =
                            _dateTool.NearestByMonthsBirthdayAgeFromDob(
                                premiereProtection.InsuredCoverages.First().Insured.Participant.DateOfBirth.Value, policy.EffectiveDate.Value);

                        estSucces = true;
                    }
                    else
                    {
                        // Several insureds: equivalent age from CalculerAgeEquivalent, which opens
                        // its own context; Age.Value throws when no age came back.
                        ICalculAgeEquivResponse retourCalculAge = CalculerAgeEquivalent(premiereProtection.CoverageId);
                        agePremiereProtection = retourCalculAge.Age.Value;
                        estSucces = true;
                    }
                }

            }

            return new ReponseService<IObtenirAgePremiereProtectionReponse>
            {
                EstSucces = estSucces,
                Donnees = new ObtenirAgePremiereProtectionReponse
                {
                    AgePremiereProtection = agePremiereProtection
                }
            };
        }

        #region Public

        /// <summary>
        /// Marks a coverage and everything under it for deletion on the request's context: children
        /// first through this same method, then its case transactions and insured links, then the
        /// coverage. Nothing is saved here, and a null coverage is a no-op that still reports
        /// success.
        /// </summary>
        public ReponseService SupprimerCouverture(SupprimerCouvertureRequete requete)
        {
            if (requete.Couverture != null)
            {
                SupprimerCouverturesEnfant(requete.Couverture, requete.ContexteBD);
                SupprimerCaseTransaction(requete.Couverture, requete.ContexteBD);
                SupprimerInsuredCoverage(requete.Couverture, requete.ContexteBD);
                requete.ContexteBD.Coverages.Remove(requete.Couverture);
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        #endregion Public

        #region Validation

        /// <summary>
        /// Returns an error message when the policy id is missing and an empty list otherwise.
        /// </summary>
        public List<Message> ValiderParametres(int? policeId)
        {
            var listeAValider = new List<Message>();

            if (!policeId.HasValue)
            {
                listeAValider.Add(new Message
                {
                    Description = Ressources.journal_0004,
                    Severite = Message.SeveriteEnum.Erreur
                });
            }

            return listeAValider;
        }

        #endregion Validation

        #region Public

        /// <summary>
        /// Returns the ids of the policy's main coverages, or an empty list when it has none.
        /// </summary>
        public List<int> ObtenirProtectionIds(int policeId)
        {
            var listeProtection = new List<int>();
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // Only protections (Coverage) are listed, and no tracking is needed because only
                // the ids are read.
                var protections = contexteBD.Coverages.AsNoTracking().Where(protection => protection.PolicyId == policeId && protection.CoverageType == CoverageType.Coverage).Select(protection => protection.CoverageId);
                listeProtection.AddRange(protections);
            }

            return listeProtection;
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Each child goes through SupprimerCouverture, so grandchildren are removed before their
        /// parent; children are walked from the last to the first.
        /// </summary>
        private void SupprimerCouverturesEnfant(Coverage couverture, IIPAFendeVanDbContext contexteBD)
        {
            if (couverture.ChildCoverages != null && couverture.ChildCoverages.Any())
            {
                for (int index = couverture.ChildCoverages.Count() - 1; index >= 0; index--)
                {
                    SupprimerCouverture(new SupprimerCouvertureRequete
                    {
                        Couverture = couverture.ChildCoverages.ElementAt(index),
                        ContexteBD = contexteBD
                    });
                }
            }
        }

        /// <summary>
        /// Every insured link is removed from the context, from the last to the first.
        /// </summary>
        private void SupprimerInsuredCoverage(Coverage couverture, IIPAFendeVanDbContext contexteBD)
        {
            for (int index = couverture.InsuredCoverages.Count - 1; index >= 0; index--)
            {
                contexteBD.InsuredCoverages.Remove(couverture.InsuredCoverages.ElementAt(index));
            }
        }

        private void SupprimerCaseTransaction(Coverage couverture, IIPAFendeVanDbContext contexteBD)
        {
            if (couverture.CaseTransactions != null && couverture.CaseTransactions.Any())
            {
                // Every case transaction of the coverage is removed. The loop runs backwards
                // because Remove on the context can take the transaction out of CaseTransactions.
                for (int index = couverture.CaseTransactions.Count - 1; index >= 0; index--)
                {
                    contexteBD.CaseTransactions.Remove(couverture.CaseTransactions.ElementAt(index));
                }
            }
        }

        #endregion Private

        /// <summary>
        /// Switches a coverage to the product for the requested protection code and the current
        /// lives type. When no product exists for that lives type, the coverage is first reset to
        /// the configured lives type and amount and the product is looked up again.
        /// </summary>
        public async Task<ReponseService> ModifierProduitProtection(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, ContexteModifierProtection contexte, UpdateCoverageCommand command, List<CoverageFieldChangedNotification> notifications)
        {
            // For special quotes the command reports the change under "PolicyProductCode".
            if (((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
            {
                command.ModelFieldName = "PolicyProductCode";
            }

            // Looked up with the special-quote flag set to false.
            CoverageProduct coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, false).Donnees;

            if (coverageProduct == null)
            {
                // Secondary insureds are removed before the lives type changes; their
                // notifications are added to the caller's list.
                await SupprimerAssuresSecondaires(protection, contexte, command, notifications, contexteBD);
                protection.IPA_OffrePreferentielle = false;

                // All case transactions take the first configured default amount.
                var montantDefaut = contexte.CoverageConfiguration.CaseTransactions.First().Amount;
                foreach (var elem in protection.CaseTransactions)
                {
                    elem.Amount = montantDefaut;
                }

                protection.CoverageLivesType = contexte.CoverageConfiguration.CoverageLivesType;

                // Published at once, unlike the secondary-insured notifications collected in the
                // caller's list.
                await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                {
                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Edit,
                    EntityId = protection.CoverageId,
                    FieldName = "ProtectionSelectionnee",
                    FieldValue = ((int)protection.CoverageLivesType).ToString(),
                    ModelFieldName = "CoverageLivesType",
                    ConnectionId = contexte.Command.ConnectionId,
                    Coverage = protection,
                    PolicyId = protection.PolicyId,
                    AdjustmentMessages = null
                });

                coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, false).Donnees;
            }

            // Options are deleted only when the product code actually changes.
            if (protection.ProductCode != coverageProduct.ProductCode)
            {
                await SupprimerOptions(protection, true);
            }

            await MettreAJourProduit(protection, contexte, coverageProduct);

            return new ReponseService
            {
                EstSucces = true
            };
        }

        /// <summary>
        /// Updates the product for the new lives type, saves, then brings the insured count in
        /// line: single life keeps one insured, two-people coverages gain a second insured when
        /// they have one, and other types gain one or drop extras. Options are then deleted and,
        /// for regular quotes, admissibility is checked.
        /// </summary>
        public async Task<ReponseService> ModifierTypeProtection(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, ContexteModifierProtection contexte, UpdateCoverageCommand command, List<CoverageFieldChangedNotification> notifications, bool effectuerNotification = true)
        {
            CoverageProduct coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, false).Donnees;

            await MettreAJourProduit(protection, contexte, coverageProduct);

            // Saved before AjouterAssure, which loads the coverage through its own context and
            // would otherwise not see the product change.
            await contexteBD.SaveChangesAsync();

            // AjouterAssure also sets this shared command's ActionType to Add.
            var requete = new AjouterAssureRequete
            {
                PoliceId = protection.PolicyId,
                ProtectionId = protection.CoverageId,
                Command = command,
                DoitEffectuerNotifications = effectuerNotification,
                Protection = protection
            };

            var compteAssures = protection.InsuredCoverages.Count();
            switch (protection.CoverageLivesType)
            {
                case CoverageLivesType.Single:
                    // Single life with more than one insured: every non-primary insured is
                    // removed.
                    if (compteAssures > 1)
                    {
                        contexte.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete;
                        await SupprimerAssuresSecondaires(protection, contexte, command, notifications, contexteBD);
                    }
                    break;
                // Two-people coverage with one insured: the next unused insured of the policy is
                // added; a failed add is returned as is.
                case CoverageLivesType.TwoPeoples:
                    if (compteAssures == 1)
                    {
                        var reponseAjouterAssure = await AjouterAssure(requete);

                        if (!reponseAjouterAssure.EstSucces)
                        {
                            return reponseAjouterAssure;
                        }

                        contexte.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete;
                        // The command is then marked Delete, with the added insured's id as its
                        // value.
                        contexte.Command.FieldValue = reponseAjouterAssure.Donnees.InsuredId;
                    }
                    break;
                default:
                    if (compteAssures == 1)
                    {
                        var reponseAjouterAssure = await AjouterAssure(requete);

                        if (!reponseAjouterAssure.EstSucces)
                        {
                            return reponseAjouterAssure;
                        }

                        contexte.Command.ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete;
                        contexte.Command.FieldValue = reponseAjouterAssure.Donnees.InsuredId;
                    }
                    else if (compteAssures > 2)
                    {
                        var assuresASupprimer = protection.InsuredCoverages.Where(x => x.InsuredType != InsuredType.Primary).Skip(1).Select(s => s.Insured).ToArray();
                        for (int indexInsured = assuresASupprimer.Count() - 1; indexInsured >= 0; indexInsured--)
                        {
                            await SupprimerAssureSansValidation(protection, assuresASupprimer.ElementAt(indexInsured), command, contexteBD);

                            // Notifications are only added to the caller's list, not published
                            // here.
                            if (effectuerNotification)
                            {
                                notifications.Add(new CoverageFieldChangedNotification
                                {
                                    ActionType = FendeVan.Core.Infrastructure.Types.Enums.CommandActionType.Delete,
                                    EntityId = contexte.Command.Coverage.OldInsuredId ?? contexte.Command.EntityId,
                                    FieldName = contexte.Command.FieldName,
                                    FieldValue = assuresASupprimer.ElementAt(indexInsured).InsuredId,
                                    ModelFieldName = "SupprimerAssure",
                                    ConnectionId = contexte.Command.ConnectionId,
                                    Coverage = protection,
                                    PolicyId = contexte.Police.PolicyId,
                                    AdjustmentMessages = null
                                });
                            }
                        }
                    }
                    break;
            }

            // Options are deleted after the insured changes, with notifications.
            await SupprimerOptions(protection, true);

            // Special quotes skip the admissibility check.
            if (!((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
            {
                var reponseVerifierAdmissibilite = await VerifierAdmissibilite(protection);
                if (!reponseVerifierAdmissibilite.EstSucces)
                {
                    return reponseVerifierAdmissibilite;
                }
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        /// <summary>
        /// Sets every case transaction of the coverage to the requested amount, then validates the
        /// underwriting class. On a regular quote a validation failure restores the original amount
        /// and returns a failure; on a special quote the new amount stays and the messages remain
        /// as warnings.
        /// </summary>
        public async Task<ReponseService> ModifierMontantProtection(IPACoverageEx protection, ContexteModifierProtection contexte)
        {
            // The original amount is kept from the first transaction; First throws when the
            // coverage has none.
            var montantOriginal = protection.CaseTransactions.First().Amount;

            foreach (CaseTransaction caseTransaction in protection.CaseTransactions)
            {
                caseTransaction.Amount = contexte.Protection.Montant;
            }

            var validationMessages = ValiderAdmissibiliteUnderwritingClass(protection);
            // Messages are added to the context before their type is changed to Warning, and the
            // same objects are changed, so the context sees warnings.
            contexte.ValidationMessages.AddRange(validationMessages);
            if (validationMessages.Any())
            {
                foreach (var message in validationMessages)
                {
                    message.Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Warning;
                }

                if (!((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
                {
                    // The command's value is also reset, so it reports the amount actually kept.
                    contexte.Command.FieldValue = montantOriginal;

                    foreach (CaseTransaction caseTransaction in protection.CaseTransactions)
                    {
                        caseTransaction.Amount = montantOriginal;
                    }

                    return new ReponseService
                    {
                        EstSucces = false
                    };
                }
            }

            // These adjustments run only after the amount is accepted: the autonomy option follows
            // the new amount, and the monthly disability rent is rounded to its multiple.
            await AjusterOptionAutonomie(protection, contexte);
            await AjusterInvaliditeRenteMensuelle(protection, contexte);

            var reponseVerifierAdmissibilite = await VerifierAdmissibilite(protection);
            if (!reponseVerifierAdmissibilite.EstSucces)
            {
                return reponseVerifierAdmissibilite;
            }

            return new ReponseService { EstSucces = true };
        }

        /// <summary>
        /// Keeps the preferential offer only when it is requested and the coverage is eligible.
        /// Requested and not eligible turns it off with an error message and a failure; not
        /// requested leaves it off and succeeds.
        /// </summary>
        public ReponseService ModifierOffrePreferentielle(IPACoverageEx protectionEF, ContexteModifierProtection contexte)
        {
            // The "PreferentialOfferIsValid" rule set is added to the context's notification rule
            // sets.
            contexte.NotificationRuleSet.Add("PreferentialOfferIsValid");

            var offrePrefDemandee = protectionEF.IPA_OffrePreferentielle;
            var offrePrefEligible = _serviceOffrePreferentielle.EstAdmissible(protectionEF);

            protectionEF.IPA_OffrePreferentielle = protectionEF.IPA_OffrePreferentielle && offrePrefEligible;

            if (offrePrefDemandee && !offrePrefEligible)
            {
                // A null coverage number counts as 0, so EntityInfo is at least 1.
                contexte.ValidationMessages.Add(new ValidationMessage
                {
                    Key = "CoverageInsuredPreferentialOfferIsEligible",
                    EntityId = protectionEF.CoverageId,
                    EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protectionEF).Donnees ?? 0) + 1,
                    EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                    Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Error
                });

                return new ReponseService
                {
                    EstSucces = false,
                    Messages = new List<Message>()
                };
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        /// <summary>
        /// When the transformation flag is on, adds a warning whose key depends on the policy
        /// product; otherwise nothing is added. Success is always returned.
        /// </summary>
        public async Task<ReponseService> ModifierEstTransformation(IPACoverageEx protectionEF, ContexteModifierProtection contexte)
        {
            if (protectionEF.EstTransformation)
            {
                var validationMessage = new ValidationMessage
                {
                    EntityId = protectionEF.CoverageId,
                    EntityInfo = (_serviceUtilitaireIllustration.ObtenirNoCouverture(protectionEF).Donnees ?? 0) + 1,
                    EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                    Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Warning
                };

                // Products whose category is "CI" get the MG key.
                if (((IPAPolicyProductOLifEExtension)contexte.PolicyProduct.OLifEExtension).IPACategorie == "CI")
                {
                    validationMessage.Key = "EstTransformationModifieMG";
                }
                else if (contexte.PolicyProduct.ProductCode == "1037400003" && (((IPAPolicyEx)protectionEF.Policy).IPAParticipation.CodeOptionParticipation == FendeVan.Clients.Quanedor.Core.Types.Enums.CodeOptionParticipation.PC || 
                                                                                ((IPAPolicyEx)protectionEF.Policy).IPAParticipation.CodeOptionParticipation == FendeVan.Clients.Quanedor.Core.Types.Enums.CodeOptionParticipation.RB))
                {
                    // Policy product "1037400003" with participation option PC or RB gets the PAR
                    // key; IPAParticipation must be loaded on the policy.
                    validationMessage.Key = "EstTransformationModifiePAR";
                }
                else
                {
                    validationMessage.Key = "EstTransformationModifie";
                }

                contexte.ValidationMessages.Add(validationMessage);
            }
            return new ReponseService
            {
                EstSucces = true
            };
        }
    

		/// <summary>
		/// For a "CI" policy product whose coverage product makes the GRP option mandatory, adds
		/// that option for the coverage's first insured, using the product's default GRP code or,
		/// failing that, the first applicable option coded "GRP".
		/// </summary>
		public async Task CreerOptionGRPParDefaut(IPAPolicyEx police, CoverageProduct coverageProduct, IPAPolicyProductOLifEExtension policyProductOlifeExtension, IPACoverageEx protectionEF)
		{
			var coverageProductOlifeExtension = (IPACoverageProductOLifEExtension)coverageProduct.OLifEExtension;

			if (policyProductOlifeExtension.IPACategorie == "CI" && coverageProductOlifeExtension.IPAGRPObligatoire == true)
			{
				var codeProduit = coverageProductOlifeExtension.IPAGRPDefaut != null ? coverageProductOlifeExtension.IPAGRPDefaut : await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRP");

				// No code found means no option is added.
				if (codeProduit != null)
				{
					await _optionWF.AjouterOption(new AjouterOptionRequete { AssureId = protectionEF.InsuredCoverages.First().InsuredId, CodeProduit = (CoverageProductCode)codeProduit, PoliceId = police.PolicyId, ProtectionParentId = protectionEF.CoverageId, TypeProduit = CoverageType.Option });
				}
			}
		}

		/// <summary>
		/// Same as the GRP variant for GRPD, without a product default: the code always comes from
		/// the applicable options.
		/// </summary>
		public async Task CreerOptionGRPDParDefaut(IPAPolicyEx police, CoverageProduct coverageProduct, IPAPolicyProductOLifEExtension policyProductOlifeExtension, IPACoverageEx protectionEF)
		{
			var coverageProductOLifEExtension = (IPACoverageProductOLifEExtension)coverageProduct.OLifEExtension;

			if (policyProductOlifeExtension.IPACategorie == "CI" && coverageProductOLifEExtension.IPAGRPDObligatoire == true)
			{
				var codeProduit = await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRPD");

				if (codeProduit != null)
				{
					await _optionWF.AjouterOption(new AjouterOptionRequete { AssureId = protectionEF.InsuredCoverages.First().InsuredId, CodeProduit = (CoverageProductCode)codeProduit, PoliceId = police.PolicyId, ProtectionParentId = protectionEF.CoverageId, TypeProduit = CoverageType.Option });
				}
			}
		}

		/// <summary>
		/// Resets a coverage for a new product family: removes secondary insureds, clears the
		/// ratings of the remaining first link, deletes the options without notification and
		/// reloads the coverage's settings and supplementary product code from configuration.
		/// </summary>
		public async Task<ReponseService> ModifierFamilleProduit(IPACoverageEx protection, ContexteModifierProtection contexte, UpdateCoverageCommand command, List<CoverageFieldChangedNotification> notifications, IIPAFendeVanDbContext contexteBD)
		{
			await SupprimerAssuresSecondaires(protection, contexte, command, notifications, contexteBD);

			// After the secondary insureds are removed, only primary links remain, and the first
			// one is reset.
			var couvertureAssure = (IPAInsuredCoverageEx)protection.InsuredCoverages.First();
			couvertureAssure.IPA_InsuredHasRating = false;
			couvertureAssure.IPA_PermTableRating = 0;
			couvertureAssure.IPA_TempFlatExtra = 0.0M;
			couvertureAssure.IPA_TempFlatExtraDuration = 0;

			await SupprimerOptions(protection, false);

			InitialiserProtection(protection, contexte);
			InitialiserCodeProduitSupplementaire(protection);

			return new ReponseService { EstSucces = true };
		}
		/// <summary>
		/// Sets the supplementary product code to the policy product's default when its IPACPP
		/// value is 1, and clears it for any other value; IPACPP 0 gives null.
		/// </summary>
		private void InitialiserCodeProduitSupplementaire(IPACoverageEx protection)
		{
			var policyProductOlifeExtension = (IPAPolicyProductOLifEExtension)_serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees.OLifEExtension;
			protection.CodeProduitSupplementaire = policyProductOlifeExtension.IPACPP != 1 ? (CoverageProductCode?)null : policyProductOlifeExtension.IPACodeProduitSuppDefaut;
		}

		/// <summary>
		/// Copies the product code and the two premium periods from the product onto the coverage
		/// and returns the product used. When no product is given and the policy is a special
		/// quote, the special-quote product is looked up and the short name is set to its plan code
		/// at the product's sale expiration date.
		/// </summary>
		private async Task<CoverageProduct> MettreAJourProduit(IPACoverageEx protection, ContexteModifierProtection contexte, CoverageProduct coverageProduct)
		{
			// The short name is cleared first, so it stays null unless the special-quote branch
			// sets it.
			protection.ShortName = null;

			if (coverageProduct == null && ((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
			{
				coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protection.CoverageLivesType, true).Donnees;
				protection.EstCotationSpeciale = true;
				protection.ProductCode = coverageProduct.ProductCode;
				protection.ShortName = _determinationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete { Protection = protection, Date = coverageProduct.SaleExpirationDate }).Donnees.CodePlan;
			
			}
			protection.ProductCode = coverageProduct.ProductCode;
			protection.InitialGuaranteedPremiumPeriod = coverageProduct.GuarInitRenewYrs;
			protection.LevelTermPeriod = coverageProduct.InitialPremRenewYrs;
			return coverageProduct;
		}

		/// <summary>
		/// Runs only the "ValidationChangementProduitOuMontantContexte_5_3_5" rule set and turns
		/// each failure into a message keyed by its error text, reusing the failure's custom state
		/// when that is a ValidationMessage.
		/// </summary>
		public IEnumerable<ValidationMessage> ValiderAdmissibiliteUnderwritingClass(IPACoverageEx protection)
		{
			var ensembleValidations = new[] { "ValidationChangementProduitOuMontantContexte_5_3_5" };
			var validationResults = protection.ValidateEntity(_coverageValidators, new FluentValidation.Internal.RulesetValidatorSelector(ensembleValidations));

			var validationMessages = new List<ValidationMessage>();
			foreach (var validationFailure in validationResults.SelectMany(x => x.Errors))
			{
				var validationMessage = (validationFailure.CustomState as ValidationMessage) ?? new ValidationMessage();
				// The key is written onto the custom state object itself when one is reused.
				validationMessage.Key = validationFailure.ErrorMessage;
				validationMessages.Add(validationMessage);
			}

			return validationMessages;
		}

		/// <summary>
		/// Applies to coverages that have an autonomy option only. The coverage amount is first
		/// rounded to the required multiple; below the option's minimum the option is deleted,
		/// otherwise the option amount is set to 1% of the coverage amount, capped at the largest
		/// issue maximum.
		/// </summary>
		private async Task AjusterOptionAutonomie(IPACoverageEx protection, ContexteModifierProtection contexte)
		{
			if (protection.ChildCoverages != null && protection.ChildCoverages.Any(a => a.ProductCode == CoverageProductCode.OPT_AUTONOMIE))
			{
				var garantieAutonomie = _serviceProduitGarantie.ObtenirGarantie(protection.Policy.PolicyProductCode, CoverageProductCode.OPT_AUTONOMIE, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
				var garantieAutonomieIPA = _serviceProduitGarantie.ObtenirIPAGarantieComp(protection.Policy.PolicyProductCode, CoverageProductCode.OPT_AUTONOMIE, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees;
				// The adjustment is waited on synchronously through Result; its messages go into
				// the context.
				contexte.ValidationMessages.AddRange(_adjustmentHelper.AdjustEntityAsync(protection, EntityType.Protection, "OptionAutonomieMontantDoitEtreDuBonMultiple").Result);

				// Read after the adjustment, so the comparison uses the rounded amount.
				decimal? montantProtectionOptionAutonomie = protection.CaseTransactions.First().Amount;

				if (montantProtectionOptionAutonomie < (decimal)garantieAutonomieIPA.IPAMinMontantProtection)
				{
					await _optionWF.SupprimerOption(new SupprimerOptionRequete { ProtectionId = protection.ChildCoverages.First(f => f.ProductCode == CoverageProductCode.OPT_AUTONOMIE).CoverageId, EffectuerNotification = false });
					contexte.ValidationMessages.Add(new ValidationMessage
					{
						EntityId = protection.CoverageId,
						EntityType = EntityType.Protection,
						EntityInfo = _serviceUtilitaireIllustration.ObtenirNoCouverture(protection.ChildCoverages.First(f => f.ProductCode == CoverageProductCode.OPT_AUTONOMIE)).Donnees.GetValueOrDefault() + 1,
						Type = ValidationMessageType.Notification,
						Limits = new List<object> { garantieAutonomieIPA.IPAMinMontantProtection.ToString("C0", System.Globalization.CultureInfo.CurrentCulture) },
						Key = "SuppressionOptionSurChangementMontantProtection"
					});
				}
				else
				{
					var caseTransaction = protection.ChildCoverages.First(f => f.ProductCode == CoverageProductCode.OPT_AUTONOMIE).CaseTransactions.First();
					decimal montantOptionAutonomie = protection.CaseTransactions.First().Amount.Value * 0.01m;
					// A coverage of 250,000 gives an option amount of 2,500; with a maximum issue
					// amount of 2,000 it becomes 2,000.
					caseTransaction.Amount = (montantOptionAutonomie > garantieAutonomie.UnderwritingClassProductList.Max(m => m.MaxIssueAmt)) ? (decimal?)garantieAutonomie.UnderwritingClassProductList.Max(m => m.MaxIssueAmt) : (decimal?)montantOptionAutonomie;
				}
			}

		}

		/// <summary>
		/// Rounds the monthly disability rent to its required multiple through the adjustment
		/// helper, waited on synchronously, and keeps the messages.
		/// </summary>
		private async Task AjusterInvaliditeRenteMensuelle(IPACoverageEx protection, ContexteModifierProtection contexte)
		{
			contexte.ValidationMessages.AddRange(_adjustmentHelper.AdjustEntityAsync(protection, EntityType.Protection, "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple").Result);
		}

		/// <summary>
		/// Sets the coverage back to the configured product, lives type and periods, clears its
		/// flags and short name, and replaces the amount with the configured default when it falls
		/// outside the product's issue range.
		/// </summary>
		private void InitialiserProtection(IPACoverageEx protection, ContexteModifierProtection contexte)
		{
			protection.ProductCode = contexte.CoverageConfiguration.CoverageProductCode;
			protection.CoverageLivesType = contexte.CoverageConfiguration.CoverageLivesType;
			protection.InitialGuaranteedPremiumPeriod = contexte.CoverageConfiguration.InitialGuaranteedPremiumPeriod;
			protection.LevelTermPeriod = contexte.CoverageConfiguration.LevelTermPeriod;
			protection.RenewalProtectionBenefit = false;
			protection.EarlyCoverageTermination = false;
			protection.IPA_OffrePreferentielle = false;
			protection.EstTransformation = false;
			protection.ShortName = null;

			var underwritingClassProducts = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees.UnderwritingClassProductList;
			var (montantMinimal, montantMaximal) = ObtenirMontantMinMax(underwritingClassProducts);
			var montantActuel = protection.CaseTransactions.First().Amount ?? 0.00m;

			// With a range of 25,000 to 500,000, an amount of 10,000 is replaced by the configured
			// default, and 100,000 is kept. A null amount counts as 0.
			if (montantActuel < montantMinimal || montantActuel > montantMaximal)
			{
				decimal montantValide = contexte.CoverageConfiguration.CaseTransactions.First().Amount;
				foreach (var caseTransaction in protection.CaseTransactions)
				{
					caseTransaction.Amount = montantValide;
				}
			}
		}

		/// <summary>
		/// Returns the smallest minimum and the largest maximum issue amount of the class products.
		/// </summary>
		private (decimal montantMinimal, decimal montantMaximal) ObtenirMontantMinMax(IEnumerable<UnderwritingClassProduct> underwritingClassProducts)
		{
			// Min over nullable values skips nulls and gives null when all are null or the list is
			// empty, so an empty list gives (0, decimal.MaxValue).
			decimal montantMinimal = underwritingClassProducts.Min(x => x.MinIssueAmt) ?? 0.0m;
			decimal montantMaximal = underwritingClassProducts.Max(x => x.MaxIssueAmt) ?? decimal.MaxValue; // montant maximal non défini

			return (montantMinimal, montantMaximal);
		}

		/// <summary>
		/// Runs the admissibility check on every main coverage of the policy and saves the
		/// underwriting class changes it makes.
		/// </summary>
		public async Task<ReponseService> ReactualiserUnderwritingClass(ReactualiserIllustrationRequete requete)
		{
			using (var dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
			{
				var ipaPolice = await dbContext.IPAPolicyEx.Where(p => p.PolicyId == requete.Police.PolicyId)
																 .Include(p => p.Coverages.Select(co => co.InsuredCoverages))
																 .FirstOrDefaultAsync();

				// The results of the checks are not read; only their changes to the entities are
				// saved.
				foreach (var protection in ipaPolice.Coverages.Where(x => x.CoverageType == CoverageType.Coverage))
				{
					await VerifierAdmissibilite((IPACoverageEx)protection);
				}

				await dbContext.SaveChangesAsync();
			}

			return new ReponseService { EstSucces = true };
		}
	

        /// <summary>
        /// Checks only COI-family coverages: each insured's underwriting class is reset to the
        /// platform default when no preferential class fits, and the preferential offer is kept
        /// only when eligible. Other families are returned as success unchanged.
        /// </summary>
        private async Task<ReponseService> VerifierAdmissibilite(IPACoverageEx protectionEF)
        {
            var reponseObtenirFamilleProduit = _serviceProduitProtection.ObtenirFamille(protectionEF.ProductCode, ((IPAPolicyEx)protectionEF.Policy).EstCotationSpeciale);

            if (!reponseObtenirFamilleProduit.EstSucces)
                return reponseObtenirFamilleProduit;

            var famille = reponseObtenirFamilleProduit.Donnees;

            if (famille == PolicyProductType.COI)
            {
                // The platform configuration is taken for the current request's product code, not
                // for the policy's.
                var reponseObtenirConfig = _configurationProduitService.ObtenirConfigurationPlateforme(_currentInformationService.GetProductCode());
                if (!reponseObtenirConfig.EstSucces)
                {
                    return reponseObtenirConfig;
                }

                var policyProductConfiguration = reponseObtenirConfig.Donnees;
                IEnumerable<UnderwritingClassProduct> classesPreferentielles = _serviceProduitProtection.ObtenirClassesPreferentielle(protectionEF.ProductCode, ((IPAPolicyEx)protectionEF.Policy).EstCotationSpeciale).Donnees;
                VerifierAdmissibiliteClasse(protectionEF, classesPreferentielles, policyProductConfiguration);
                protectionEF.IPA_OffrePreferentielle = protectionEF.IPA_OffrePreferentielle && _serviceOffrePreferentielle.EstAdmissible(protectionEF);
            }

            return new ReponseService() { EstSucces = true };
        }
    

        /// <summary>
        /// For each insured link, looks for a class product matching the insured's class, tobacco
        /// basis, the coverage amount and the insured's age; with no match, the class is set to the
        /// platform's default underwriting class.
        /// </summary>
        private void VerifierAdmissibiliteClasse(IPACoverageEx protection, IEnumerable<UnderwritingClassProduct> underwritingClassProducts, PolicyProductConfiguration policyProductConfiguration)
        {
            // A null amount counts as 0.
            var montant = protection.CaseTransactions.First().Amount ?? 0.0M;
            var methode = _methodeCalculAge.ObtenirMethode(protection);

            foreach (IPAInsuredCoverageEx insuredCoverage in protection.InsuredCoverages)
            {
                // Age by the coverage's age method at the policy effective date; DateOfBirth and
                // EffectiveDate must have values.
                var age = _dateTool.GetAge(methode, insuredCoverage.Insured.Participant.DateOfBirth.Value, protection.Policy.EffectiveDate.Value);

                // A null class or tobacco basis on a class product matches any insured. Tobacco
                // users compare against "2" and others against "1", so a smoker fails against
                // products coded only "1".
                if (!underwritingClassProducts.Any(x => (x.UnderwritingClass.Attributes.tc == null || x.UnderwritingClass.Attributes.tc == insuredCoverage.IPA_UWClass.ToString()) &&
                    (x.TobaccoPremiumBasis.Attributes.tc == null || x.TobaccoPremiumBasis.Attributes.tc == (insuredCoverage.IPA_TobaccoUse ? 2 : 1).ToString()) &&
                    (montant >= x.MinIssueAmt && montant <= x.MaxIssueAmt) && (age >= x.MinIssueAge && age <= x.MaxIssueAge)))
                {
                    insuredCoverage.IPA_UWClass = Convert.ToInt32(policyProductConfiguration.InsuredConfiguration.UnderwritingClass);

                    // Every link of the same insured on this coverage gets the reset class.
                    var assures = protection.InsuredCoverages.Where(i => i.InsuredId == insuredCoverage.InsuredId && i.CoverageId == protection.CoverageId);

                    foreach (IPAInsuredCoverageEx assure in assures)
                    {
                        assure.IPA_UWClass = insuredCoverage.IPA_UWClass;
                    }
                }
            }
        }
    

        /// <summary>
        /// Permet d'obtenir les assurés d'une protection donnée.
        /// </summary>
        /// <param name="protectionId">Identifiant de la protection concernée</param>
        /// <returns>Réponse de service contenant les assurés</returns>
        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>> ObtenirAssuresProtection(int protectionId)
        {
            // No age method or reference date is passed, so the assembler receives nulls for both.
            var resultat = new ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>
            {
                EstSucces = true,
                Donnees = await ObtenirAssuresProtection(protectionId, null, null)
            };

            return resultat;
        }

        /// <summary>
        /// Assembles one business insured per link of the coverage, with the given age method and
        /// reference date.
        /// </summary>
        internal async Task<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>> ObtenirAssuresProtection(int protectionId, AgeCalculationMethod? methodeCalculAge, DateTime? dateReference)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.DesIPAWeb))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var assures = contexteBD.IPAInsuredCoverageEx
                                        .AsNoTracking()
                                        .Include(x => x.Insured.Participant)
                                        .Where(x => x.CoverageId == protectionId)
                                        .ToList();

                // A coverage with no linked insureds is reported the same way as an unknown
                // coverage.
                if (!assures.Any())
                {
                    throw new ServiceException(VALVIVIO.IPA.Service.Protection.Properties.Resources.journal_0007);
                }

                return assures.Select(x => _assureAS.AssemblerAssure(x, methodeCalculAge, dateReference))
                              .ToList();
            }
        }

        /// <summary>
        /// Removes every non-primary insured from the coverage, with their non-applicable
        /// guarantees, and adds one notification per removal to the caller's list; returns the
        /// removed guarantee ids.
        /// </summary>
        private async Task<List<int>> SupprimerAssuresSecondaires(Coverage protection, ContexteModifierProtection contexte, UpdateCoverageCommand command,
            List<CoverageFieldChangedNotification> notifications, IIPAFendeVanDbContext contexteBD)
        {
            var garantiesSupprimeesIds = new List<int>();
            for (int i = protection.InsuredCoverages.Count() - 1; i >= 0; i--)
            {
                if (protection.InsuredCoverages.ElementAt(i).InsuredType != InsuredType.Primary)
                {
                    // The id is read before the link is removed from the collection.
                    var deletedid = protection.InsuredCoverages.ElementAt(i).InsuredId;
                    var garantiesSupprimees = await SupprimerAssureSansValidation((IPACoverageEx)protection, protection.InsuredCoverages.ElementAt(i).Insured, command, contexteBD);
                    garantiesSupprimeesIds.AddRange(garantiesSupprimees);
                    // contexte.Command.Coverage must not be null, since its OldInsuredId is read.
                    notifications.Add(new CoverageFieldChangedNotification
                    {
                        ActionType = CommandActionType.UpdateEntity,
                        EntityId = contexte.Command.Coverage.OldInsuredId ?? contexte.Command.EntityId,
                        FieldName = contexte.Command.FieldName,
                        FieldValue = deletedid,
                        ModelFieldName = "SupprimerAssure",
                        ConnectionId = contexte.Command.ConnectionId,
                        Coverage = protection,
                        PolicyId = contexte.Police.PolicyId,
                        AdjustmentMessages = null
                    });
                }
            }

            return garantiesSupprimeesIds;
        }

        /// <summary>
        /// Créer les options obligatoires de la protection selon les paramètres du produit
        /// </summary>
        /// <param name="police">La police maître</param>
        /// <param name="protectionEF">La protection établie</param>
        /// <param name="policyProduct">Le produit de la police</param>
        /// <param name="coverageProduct">Le produit de la protection</param>
        public async Task CreerOptionsObligatoires(IPAPolicyEx police, IPACoverageEx protectionEF, PolicyProduct policyProduct, CoverageProduct coverageProduct)
        {
            // Mandatory options are created only for "CI" products: GRP first, then GRPD.
            var policyProductOlifeExtension = (IPAPolicyProductOLifEExtension)policyProduct.OLifEExtension;

            if (policyProductOlifeExtension.IPACategorie == "CI")
            {
                var coverageProductOlifeExtension = (IPACoverageProductOLifEExtension)coverageProduct.OLifEExtension;

                await CreerOptionGRPParDefaut(police, protectionEF, coverageProductOlifeExtension);
                await CreerOptionGRPDParDefaut(police, protectionEF, coverageProductOlifeExtension);
            }
        }

        /// <summary>
        /// Uses the product's default GRP code, or the first applicable option coded "GRP".
        /// </summary>
        private async Task CreerOptionGRPParDefaut(IPAPolicyEx police, IPACoverageEx protectionEF, IPACoverageProductOLifEExtension coverageProductOlifeExtension)
        {
            if (coverageProductOlifeExtension.IPAGRPObligatoire == true)
            {
                CoverageProductCode? codeProduit = coverageProductOlifeExtension.IPAGRPDefaut ?? await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRP");
                await CreerOption(police, protectionEF, codeProduit);
            }
        }

        /// <summary>
        /// The GRPD code always comes from the applicable options.
        /// </summary>
        private async Task CreerOptionGRPDParDefaut(IPAPolicyEx police, IPACoverageEx protectionEF, IPACoverageProductOLifEExtension coverageProductOlifeExtension)
        {
            if (coverageProductOlifeExtension.IPAGRPDObligatoire == true)
            {
                var codeProduit = await ObtenirCodeProduitOptionACreer(protectionEF.CoverageId, "GRPD");
                await CreerOption(police, protectionEF, codeProduit);
            }
        }

        /// <summary>
        /// A null code adds nothing; otherwise the option is attached to the coverage's first
        /// insured.
        /// </summary>
        private async Task CreerOption(IPAPolicyEx police, IPACoverageEx protectionEF, CoverageProductCode? codeProduit)
        {
            if (codeProduit.HasValue)
            {
                await _optionWF.AjouterOption(new AjouterOptionRequete
                {
                    AssureId = protectionEF.InsuredCoverages.First().InsuredId,
                    CodeProduit = codeProduit.Value,
                    PoliceId = police.PolicyId,
                    ProtectionParentId = protectionEF.CoverageId,
                    TypeProduit = CoverageType.Option
                });
            }
        }

        /// <summary>
        /// Réinitialiser la durée d'un projet
        /// </summary>
        public async Task<ReponseService<IReinitialiserDureeReponse>> ReinitialiserDuree(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, int? duree)
        {
            // Only for current product "1037400002": sets the coverage duration to the given value
            // or the default, then aligns the savings projection duration. Other products get
            // success with Duree left at its default of 0.
            var resultat = new ReponseService<IReinitialiserDureeReponse>()
            {
                Donnees = new ReinitialiserDureeReponse(),
                EstSucces = true
            };

            if (_currentInformationService.GetProductCode() != "1037400002")
            {
               return resultat;
            }
            
            // A null coverage is checked only after the product check.
            if(protection == null)
            {
                throw new ServiceException(VALVIVIO.IPA.Service.Protection.Properties.Resources.journal_0007);
            }

            // Writes the chosen duration into the response.
            var nouvelleDuree = SelectionnerLaDuree(duree, resultat, protection);

            // The coverage is updated, notified and saved only when its duration differs.
            if (protection.CoverageDuration != nouvelleDuree)
            {
                await GererChangementDureeProjection(contexteBD, protection, nouvelleDuree);
            }

            // The default projection duration is recomputed for the policy after any duration
            // change.
            var reponseDureeProjection = _bcEpargne.CalculerDureeProjectionParDefaut(new CalculerDureeProjectionParDefautRequete
            {
                PoliceId = protection.PolicyId
            });

            var epargne = contexteBD.IPAEpargne.FirstOrDefault(e => e.IdEpargne == ((IPAPolicyEx)protection.Policy).IdEpargne);

            // Without a savings record for the policy the savings updates are skipped.
            if (epargne != null)
            {
                await MettreAJourEpargne(protection, epargne, reponseDureeProjection);
            }

            return resultat;
        }

        /// <summary>
        /// Uses the given duration, or the default from ObtenirDureeParDefautProtection, and
        /// records it in the response: null with a default of 35 gives 35.
        /// </summary>
        private int SelectionnerLaDuree(int? duree, ReponseService<IReinitialiserDureeReponse> resultat, IPACoverageEx protection)
        {
            int dureeApply = duree ?? ObtenirDureeParDefautProtection(protection);
            resultat.Donnees.Duree = dureeApply;

            return dureeApply;
        }
       
        /// <summary>
        /// Deposit duration, then rate duration, then lump-sum removal, each using the recomputed
        /// projection duration.
        /// </summary>
        private async Task MettreAJourEpargne(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            await MettreAJourDureeDepot(protection, epargne, reponseDureeProjection);
            await MettreAJourDureeTaux(protection, epargne, reponseDureeProjection);
            await SupprimerVersementsEtRetraits(protection, epargne, reponseDureeProjection);
        }

        private async Task SupprimerVersementsEtRetraits(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            if (epargne != null)
            {
                // Removes lump sums for the policy, passing the projection duration to the savings
                // component.
                await _bcEpargne.SupprimerVersementsForfaitaires(new SupprimerVersementsForfaitairesRequete
                {
                    PoliceId = protection.PolicyId,
                    Duree = reponseDureeProjection.Donnees.Duree
                });
            }
        }

        private async Task MettreAJourDureeTaux(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            // Updated only when the rate duration differs from the projection duration.
            if (epargne.TauxRendementDuree != reponseDureeProjection.Donnees.Duree)
            {
                await _bcEpargne.MettreAJourEpargneTauxRendementInitialDuree(new MettreAJourEpargneRequete()
                {
                    Champs = new List<MettreAJourEpargneNomValeur>()
                    {
                        new MettreAJourEpargneNomValeur()
                        {
                            NomChamps = ChampMiseAJourEpargne.TauxRendementDuree,
                            Valeur = reponseDureeProjection.Donnees.Duree
                        }
                    },
                    PoliceId = protection.PolicyId
                });
            }
        }

        private async Task MettreAJourDureeDepot(IPACoverageEx protection, IPAEpargne epargne, ReponseService<VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.ICalculerDureeProjectionParDefautReponse> reponseDureeProjection)
        {
            // Not updated for deposit mode PAD, even when the durations differ.
            if (epargne.DureeDepot != reponseDureeProjection.Donnees.Duree && epargne.ModeDepot != ModeDepot.PAD)
            {
                await _bcEpargne.MettreAJourEpargne(new MettreAJourEpargneRequete()
                {
                    Champs = new List<MettreAJourEpargneNomValeur>()
                    {
                        new MettreAJourEpargneNomValeur()
                        {
                            NomChamps = ChampMiseAJourEpargne.DureeDepot,
                            Valeur = reponseDureeProjection.Donnees.Duree
                        }
                    },
                    PoliceId = protection.PolicyId
                });
            }
        }

        /// <summary>
        /// Sets the new duration, publishes the change with the messages of the "CoverageDuration"
        /// adjustment, then saves.
        /// </summary>
        private async Task GererChangementDureeProjection(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, int nouvelleDuree)
        {
            protection.CoverageDuration = nouvelleDuree;
            // The connection id is the fixed "0", and the adjustment is waited on synchronously
            // inside the initializer.
            await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
            {
                ActionType = CommandActionType.UpdateEntity,
                EntityId = protection.CoverageId,
                FieldName = "Duree",
                FieldValue = nouvelleDuree,
                ModelFieldName = "Duree",
                ConnectionId = "0",
                Coverage = protection,
                PolicyId = protection.PolicyId,
                AdjustmentMessages = _adjustmentHelper.AdjustEntityAsync(protection, EntityType.Coverage, "CoverageDuration").Result,
            });

            // Saved after the notification is published.
            await contexteBD.SaveChangesAsync();
        }

        /// <summary>
        /// Effectue les validations unitaires
        /// </summary>
        /// <param name="policeEntite">police actuelle</param>
        public void EffectuerValidationsUnitaires(IPAPolicyEx policeEntite)
        {
            if (policeEntite == null)
            {
                throw new ServiceException(VALVIVIO.IPA.Service.Protection.Properties.Resources.journal_0004);
            }

            var reponseConfigProduit = _configurationProduitService.ObtenirLimites(policeEntite.PolicyProductCode);
            if (!reponseConfigProduit.EstSucces)
            {
                throw new ServiceException(reponseConfigProduit);
            }


            // IPA_0029 - Vous devez faire une cotation spéciale pour dépasser le nombre maximal de protections sur l’estimation.
            if (policeEntite.CoveragesCounter > reponseConfigProduit.Donnees.MaxNbOfCoverages && !policeEntite.EstCotationSpeciale)
            {
                Message erreurInvalidite = new Message
                {
                    Description = VALVIVIO.IPA.Service.Protection.Properties.Resources.message_IPA0029,
                    Severite = Message.SeveriteEnum.ErreurValidation
                };

                throw new ServiceException(erreurInvalidite);
            }

        }

        /// <summary>
        /// Obtenir la famille de produit à utilisée (selon à la demande ou la configuration produit)
        /// </summary>
        /// <param name="requete">requete de création de protection</param>
        /// <param name="policyProductCode">code du produit de la police</param>
        public PolicyProductType ObtenirFamille(ICreerProtectionRequete requete, string policyProductCode)
        {
            // A family given in the request wins; otherwise the product configuration's default
            // family is used, and a failed lookup throws.
            if (requete.Famille == null)
            {
                var reponseFamilleConfigProduit = _configurationProduitService.ObtenirFamilleParDefaut(policyProductCode);
                if (!reponseFamilleConfigProduit.EstSucces)
                {
                    throw new ServiceException(reponseFamilleConfigProduit);
                }

                return reponseFamilleConfigProduit.Donnees;
            }

            return requete.Famille.Value;
        }

        /// <summary>
        /// Obtenir le produit de protection voulu
        /// </summary>
        /// <param name="policeEntite">police actuelle</param>
        /// <param name="productCode">code du produit à utilisé</param>
        public CoverageProduct ObtenirCouverture(IPAPolicyEx policeEntite, string productCode)
        {
            // An empty or null code returns null. The code is parsed as an integer product code,
            // so a non-numeric code throws FormatException.
            if (!string.IsNullOrEmpty(productCode))
            {
                var reponseProduit = _serviceProduitProtection.ObtenirProduit((CoverageProductCode)Int32.Parse(productCode), policeEntite.EstCotationSpeciale);
                if (!reponseProduit.EstSucces)
                {
                    throw new ServiceException(reponseProduit);
                }

                return reponseProduit.Donnees;
            }

            return null;
        }

        /// <summary>
        /// Créer la protection selon la requete demandée
        /// </summary>
        /// <param name="requete">requete de création de protection</param>
        public IPACoverageEx CreerProtection(CreerProtectionRequete requete)
        {
            // Both configuration lookups throw ServiceException on failure, before any entity is
            // created.
            var coverageConfigProduit = ObtenirConfigurationProtection(requete.PoliceEntite, requete.TypeProduit);
            var configSpec = ObtenirConfigurationPlateforme(requete.PoliceEntite);

            // The product code comes from the given product when there is one, otherwise from
            // configuration; the special-quote adjustment values come from the platform
            // configuration.
            IPACoverageEx protectionEntite = new IPACoverageEx
            {
                PolicyId = requete.PoliceEntite.PolicyId,
                Policy = requete.PoliceEntite,
                ProductCode = requete.CoverageProduct?.ProductCode ?? coverageConfigProduit.CoverageProductCode,
                CoverageType = coverageConfigProduit.CoverageType,
                CoverageLivesType = coverageConfigProduit.CoverageLivesType,
                LevelTermPeriod = coverageConfigProduit.LevelTermPeriod,
                InitialGuaranteedPremiumPeriod = coverageConfigProduit.InitialGuaranteedPremiumPeriod,
                RenewalProtectionBenefit = coverageConfigProduit.RenewalProtectionBenefit,
                EarlyCoverageTermination = false,
                IPA_OffrePreferentielle = false,
                PoucentageAjustementCommission = configSpec.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementCommission,
                DureeAjustementPrime = configSpec.IPAConfiguration.IPACotationSpeciale.IPADureeAjustementPrime,
                PourcentageAjustementPrime = configSpec.IPAConfiguration.IPACotationSpeciale.IPAPourcentageAjustementPrime
            };
            InitialiserChampsInvalidite(requete, protectionEntite);
            InitialiserCodeProduitSupplementaire(protectionEntite);
            // The coverage is added to the policy's collection only; it is written when the caller
            // saves.
            requete.PoliceEntite.Coverages.Add(protectionEntite);

            return protectionEntite;
        }
    

        /// <summary>
        /// For policy product "1037400004" only, sets the waiting period to the requested value or
        /// the default "A" entry, and the indemnity period to the default "I" entry. First throws
        /// when no matching entry is marked default.
        /// </summary>
        private void InitialiserChampsInvalidite(CreerProtectionRequete requete, IPACoverageEx protection)
        {
            if (requete.PoliceEntite.PolicyProductCode == "1037400004")
            {
                //recuperation de valeur par defaut
                var produitPrincipal = _serviceProduitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees;
                IPAPolicyProductOLifEExtension olifeExtension = (IPAPolicyProductOLifEExtension)produitPrincipal.OLifEExtension;
                IPAInvalidite ipaInvalidite = olifeExtension.IPAInvalidite;
                string periodeAttente =
                    string.IsNullOrEmpty(requete.PeriodeAttente) ?
                    ipaInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "A").IPAListeIPACodeCIA
                    .First(f=>f.Attributes.IPAEstDefaut.HasValue && f.Attributes.IPAEstDefaut.Value).Attributes.IPACodeCapsil
                    : requete.PeriodeAttente;
                string periodeIndemnisation = ipaInvalidite.IPAListeIPADefinitionCIA.First(d => d.Attributes.IPATypeCIA == "I")
                    .IPAListeIPACodeCIA.First(f => f.Attributes.IPAEstDefaut.HasValue && f.Attributes.IPAEstDefaut.Value).Attributes.IPACodeCapsil;
                protection.PeriodeAttente = periodeAttente;
                protection.PeriodeIndemnisation = periodeIndemnisation;
            }
        }

        /// <summary>
        /// Adds one case transaction built from the transaction configuration; the given amount
        /// overrides the configured one. Not saved here.
        /// </summary>
        public void AjouterTransactionProtection(IPACoverageEx protection,
            string plateforme, PolicyProductType typeProduit, decimal? amount)
        {
            var configurationTransaction = _configurationProduitService
                .ObtenirConfigurationTransaction(plateforme, typeProduit);

            if (!configurationTransaction.EstSucces)
            {
                throw new ServiceException(configurationTransaction);
            }

            var transaction = new CaseTransaction()
            {
                Amount = amount ?? configurationTransaction.Donnees.Amount,
                MnemonicStartAge = configurationTransaction.Donnees.MnemonicStartAge,
                MnemonicEndAge = configurationTransaction.Donnees.MnemonicEndAge,
                TransactionType = (CaseTransactionType)configurationTransaction.Donnees.TransactionType,
                SubType = (CaseTransactionSubType)configurationTransaction.Donnees.SubType == CaseTransactionSubType.Undefined ? null as CaseTransactionSubType? : (CaseTransactionSubType)configurationTransaction.Donnees.SubType
            };
        protection.CaseTransactions.Add(transaction);
    }

        public async Task Notifier(ICreerProtectionRequete requete, IPAPolicyEx policeEntite, IPACoverageEx protectionAjout)
        {
            // No notification when the connection id is "-1" or the request turns notification
            // off.
            if (requete.ConnectionId != "-1" && requete.DoitEffectuerNotification)
            {
                await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification
                {
                    ActionType = CommandActionType.NotifyAdd,
                    EntityType = EntityType.CoverageOption,
                    ConnectionId = requete.ConnectionId,
                    PortfolioId = policeEntite.PortfolioId,
                    EntityId = protectionAjout.CoverageId,
                    EntityAddRemoveType = EntityAddRemoveType.Added,
                    PolicyId = policeEntite.PolicyId
                });
            }
        }

        /// <summary>
        /// Throws ServiceException when the lookup fails.
        /// </summary>
        private CoverageConfiguration ObtenirConfigurationProtection(IPAPolicyEx policeEntite, PolicyProductType typeProduit)
        {
            var reponseCoverageConfiguration = _configurationProduitService
                .ObtenirConfigurationProtection(policeEntite.PolicyProductCode, typeProduit);

            if (!reponseCoverageConfiguration.EstSucces)
            {
                throw new ServiceException(reponseCoverageConfiguration);
            }

            return reponseCoverageConfiguration.Donnees;
        }

        /// <summary>
        /// Throws ServiceException when the lookup fails.
        /// </summary>
        private IPAPolicyProductConfiguration ObtenirConfigurationPlateforme(IPAPolicyEx policeEntite)
        {
            var reponseConfigurationPlateforme = _configurationProduitService
                .ObtenirConfigurationPlateforme(policeEntite.PolicyProductCode);

            if (!reponseConfigurationPlateforme.EstSucces)
            {
                throw new ServiceException(reponseConfigurationPlateforme);
            }

            return reponseConfigurationPlateforme.Donnees;
        }
    

        /// <summary>
        /// Deletes a coverage with its direct options, its insured links and those insureds'
        /// non-applicable guarantees, and its case transactions; then decrements the policy's
        /// coverage counter, resets participation, invalidates and saves. Returns option ids, then
        /// guarantee ids, then the coverage's own id.
        /// </summary>
        public async Task<ReponseService<SupprimerProtectionReponse>> SupprimerProtection(SupprimerProtectionRequete requete)
        {

            var doublonsSupprimes = new List<int>();

            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {

                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                // Loads the policy's coverages with their links and transactions because the
                // guarantee adjustment walks them.
                var protectionEF = await dbContext.IPACoverageEx
                                                .Include(c => c.InsuredCoverages.Select(s => s.Insured.Participant))
                                                .Include(c => c.Policy.Coverages.Select(s => s.InsuredCoverages))
                                                .Include(c => c.Policy.Coverages.Select(s => s.CaseTransactions))
                                                .Include(c => c.ChildCoverages)
                                                .FirstOrDefaultAsync(c => c.CoverageId == requete.ProtectionId);

                if (protectionEF == null)
                    throw new ServiceException(Resources.journal_0007);

                var policePanier = protectionEF.Policy as IPAPolicyEx;

                // Supprimer les options de premier niveau
                doublonsSupprimes.AddRange(await SupprimerOptions(protectionEF, requete.EffectuerNotifications));

                // Supprimer les assurés
                for (var iAssure = protectionEF.InsuredCoverages.Count - 1; iAssure >= 0; iAssure--)
                    doublonsSupprimes.AddRange(await SupprimerAssureSansValidation(protectionEF, protectionEF.InsuredCoverages.ElementAt(iAssure).Insured, requete.command, dbContext));

                // DeleteAsync runs a DELETE statement in the database at once, outside the change
                // tracker and SaveChanges.
                await dbContext.CaseTransactions.Where(ct => ct.CoverageId == protectionEF.CoverageId).DeleteAsync();

                // The counter change is written by InvaliderCalculsEtSauvegarder below.
                policePanier.CoveragesCounter--;
                doublonsSupprimes.Add(protectionEF.CoverageId);
                // The coverage row is also deleted directly in the database.
                await dbContext.Coverages.Where(w => w.CoverageId == protectionEF.CoverageId).DeleteAsync();

                // Participation is reset only for policy product "1037400003".
                await ReinitialiserParticipation(policePanier);

                _policeWF.RendrePlateformeObsolete(policePanier, dbContext);

                // Notifications from saving follow the request's flag.
                await _policeWF.InvaliderCalculsEtSauvegarder(policePanier, dbContext, requete.EffectuerNotifications);

                if (requete.EffectuerNotifications)
                    await _mediateur.NotifyAsync(new EntityAddedOrRemovedNotification()
                    {
                        EntityType = EntityType.Protection,
                        ConnectionId = requete.command.ConnectionId,
                        PortfolioId = policePanier.PortfolioId,
                        PolicyId = policePanier.PolicyId,
                        ActionType = CommandActionType.Supprimer,
                        EntityId = requete.ProtectionId,
                        EntityAddRemoveType = EntityAddRemoveType.Remove
                    });
            }

            var reponse = new ReponseService<SupprimerProtectionReponse>()
            {
                EstSucces = true,
                Donnees = new SupprimerProtectionReponse()
                {
                    ProtectionsSupprimeesIds = doublonsSupprimes
                }
            };

            return reponse;
        }
        /// <summary>
        /// Loads one coverage with its insureds, participants and case transactions, and assembles
        /// it with its age method and the policy's effective date.
        /// </summary>
        public async Task<ReponseService<Interface.BusinessEntity.Protection>> ObtenirProtection(int protectionId)
        {

            using (var dbContext = _dbContextFactory.Get(SchemaName.IPA))
            {
                var protectionEF = (IPACoverageEx)await dbContext.Coverages
                    .Include(ic => ic.InsuredCoverages.Select(i => i.Insured).Select(p => p.Participant))
                    .Include(ct => ct.CaseTransactions).FirstOrDefaultAsync(c => c.CoverageId == protectionId).ConfigureAwait(false);

                // Unknown coverage id: ServiceException.
                if (protectionEF == null)
                    throw new ServiceException(Resources.journal_0007);

                var dateEffetPolice = await dbContext.Policies.Where(p => p.PolicyId == protectionEF.PolicyId).Select(p => p.EffectiveDate).FirstOrDefaultAsync();
                var methodeCalculAge = _methodeCalculAge.ObtenirMethode(protectionEF);

                var reponse = new ReponseService<Interface.BusinessEntity.Protection>()
                {
                    EstSucces = true,
                    Donnees = _assembleurProtection.AssemblerProtection(protectionEF, methodeCalculAge, dateEffetPolice)
                };

                return reponse;
            }
        }
    

        /// <summary>
        /// Returns the product code of the first applicable option whose guarantee protection code
        /// equals codeRecherche, for example "GRP", or null when there is none or the coverage has
        /// no options.
        /// </summary>
        public async Task<CoverageProductCode?> ObtenirCodeProduitOptionACreer(int protectionId, string codeRecherche)
        {
            var options = await _optionWF.ObtenirOptions(new ObtenirOptionsRequete { EstEnValidation = false, ProtectionId = protectionId });

            if (!(options.Donnees?.Options?.Any() ?? false))
                return null;
            
            // The protection code is read through a dynamic access on each applicable option
            // product's extension.
            var optionsApplicablesAvecCodeRecherche = new HashSet<CoverageProductCode>(options.Donnees.OptionsApplicables
                .Where(x => ((IPAGarantieComp)((dynamic)((FendeVan.Core.Models.ACORD2.CovOptionProduct)x).OLifEExtension).IPAGarantieComp).IPACodeProtection == codeRecherche)
                .Select(x => ((FendeVan.Core.Models.ACORD2.CovOptionProduct)x).ProductCode));

            // An option must be both marked applicable and in the matching set; the first in list
            // order wins.
            return options.Donnees.Options.FirstOrDefault(x => x.IsApplicable && optionsApplicablesAvecCodeRecherche.Contains(x.ProductCode))?.ProductCode;
        }
    
    }
}
