/*
 * Reads, creates, updates and deletes the participation settings of an insurance policy, and keeps
 * the policy's base coverage amount, supplement amount and total in step with one another. Each
 * public entry point that opens its own database context turns off proxy creation and lazy
 * loading, so only the navigation properties loaded with Include are available afterwards.
 * LancerSiIntrantsChangementInvalide rejects bad enum-valued input by throwing, and
 * MettreAJourParticipation sends each changed field to a setter that mutates the already loaded
 * policy. Amount-related setters go through CalculerMontantsSupplementAssurance, which gets a rate
 * from the insured's tariff parameters, splits or caps the amounts, and writes the base and
 * supplement back onto the policy. Only InitialiserParticipation and SupprimerParticipation
 * persist anything, through the police service or the context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Participation.Properties;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Insureds.Extensions;
using Ninject;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using AutoMapper;
using IParticipation = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IParticipation;
using IPolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;
using IPAParticipation = FendeVan.Clients.Quanedor.Core.Models.IPAParticipation;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    /// <summary>
    /// Holds no per-request state of its own. Every field except the lazily resolved protection
    /// service is set once in the constructor, and updates act on the policy object the caller
    /// passes in.
    /// </summary>
    public class Participation : IParticipation
    {

        #region Attributs et constructeur de la classe
        /// <summary>
        /// Not readonly because the ServiceProtection property fills it on first use or replaces it
        /// through its setter.
        /// </summary>
        private IProtection _serviceProtection;
        private readonly IPolice _servicePolice;

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IFendeVanValidatorFactory _validatorFactory;
        private readonly IDateTool _dateTool;
        /// <summary>
        /// Used only by the ServiceProtection getter to resolve the protection service on demand.
        /// </summary>
        private readonly IKernel _kernel;
        private readonly ITauxAmelioreSupplementAssurance _serviceTauxAmeliore;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IDeterminationCodePlan _serviceDeterminationCodePlan;

        /// <summary>
        /// Fetched once in the constructor. It is null when no validator factory was given, because
        /// of the null-conditional call.
        /// </summary>
        private readonly IEnumerable<IValidator<IPACoverageEx>> _coverageValidators;
        /// <summary>
        /// Duration codes accepted by ValiderCodeDureeSupplementIntrant. The comparison is an
        /// exact, case-sensitive string match, so "v" or " 10" is rejected.
        /// </summary>
        public List<string> ValeursPermisesCodeDureeSupplement = new List<string> { "10", "V" };

        /// <summary>
        /// Replaces the policy's participation with one built from the product configuration, then
        /// hands the policy and context to the police service to clear its obsolete state,
        /// invalidate calculations, save and notify. It throws a ServiceException when no policy
        /// has the requested id.
        /// </summary>
        public async Task<ReponseService<InitialiserParticipationReponse>> InitialiserParticipation(InitialiserParticipationRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Current))
            {
                ConfigurerContexteBD(contexteBD);
                // The Include is required: with lazy loading off, IPAParticipation would otherwise
                // stay null even when a row exists.
                var police = await contexteBD.IPAPolicyEx.Include(i => i.IPAParticipation).FirstOrDefaultAsync(c => c.PolicyId == requete.IdPolice);

                ValiderPresencePolice(police);

                // Any existing participation is replaced rather than merged, so earlier choices
                // are lost. MontantSupplement starts as null, which the amount code treats as 0.
                police.IPAParticipation = CreerParticipationParDefault(police.PolicyProductCode);
                await _servicePolice.RendrePlateformeNonObsolete(police, contexteBD);
                await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD, doitEffectuerNotification: true);

                return new ReponseService<InitialiserParticipationReponse>
                {
                    EstSucces = true,
                    Donnees = new InitialiserParticipationReponse { IdParticipation = police.IPAParticipation.IdParticipation }
                };
            }
        }

        /// <summary>
        /// Builds a participation purely from the platform configuration of the given product code.
        /// The integer defaults for the option and payment code are cast straight to their enums,
        /// with no check that they are defined.
        /// </summary>
        private IPAParticipation CreerParticipationParDefault(string productCode)
        {
            var participationConfiguration = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(productCode).Donnees.IPAConfiguration.IPAParticipation;
            return new IPAParticipation
            {
                CodeOptionParticipation = (CodeOptionParticipation)participationConfiguration.IPAOptionParticipationDefaut,
                TauxImpot = participationConfiguration.IPATauxImpotDefaut,
                CodeDureeSupplement = participationConfiguration.IPASupplementDureeDefaut,
                MontantSupplement = null,
                EstMontantMaxSupplement = participationConfiguration.IPASupplementIndMaximum,
                CodePaiementAbrege = (CodePaiementAbrege)participationConfiguration.IPAPaiementAbregeDefaut
            };
        }

        /// <summary>
        /// Read-only lookup. It throws when the policy does not exist and returns amounts only for
        /// one hard-coded product code. For that product it fails without data when the policy has
        /// no participation.
        /// </summary>
        public ReponseService<ObtenirParticipationReponse> ObtenirParticipation(ObtenirParticipationRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Current))
            {
                ConfigurerContexteBD(contexteBD);
                // AsNoTracking loads detached entities, so nothing returned here is saved even if
                // a caller changes it. The coverages and their case transactions are included
                // because the amounts are read from them.
                var police = contexteBD.IPAPolicyEx
                                       .AsNoTracking()
                                       .Include(i => i.IPAParticipation)
                                       .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                                       .FirstOrDefault(w => w.PolicyId == requete.IdPolice);

                ValiderPresencePolice(police);

                // The base amount is computed before the participation null check, but only used
                // when a participation exists.
                if (police.PolicyProductCode == "1037400003")
                {
                    var montantProtectionPrincipale = ObtenirMontantProtectionPrincipale(police);

                    if (police.IPAParticipation == null)
                    {
                        return new ReponseService<ObtenirParticipationReponse> { EstSucces = false };
                    }

                    return new ReponseService<ObtenirParticipationReponse>
                    {
                        EstSucces = true,
                        Donnees = new ObtenirParticipationReponse
                        {
                            Participation = police.IPAParticipation,
                            MontantAssuranceBase = montantProtectionPrincipale,
                            MontantAssuranceTotal = CalculerMontantTotal(police, montantProtectionPrincipale)
                        }
                    };
                }

                // Any other product gets a success carrying an empty response, with no
                // participation and zero amounts.
                return new ReponseService<ObtenirParticipationReponse>
                {
                    EstSucces = true,
                    Donnees = new ObtenirParticipationReponse()
                };
            }
        }

        /// <summary>
        /// Total equals base plus supplement, with a missing supplement counted as 0 and any
        /// fraction dropped by the int cast. For example, a base of 100000 and a supplement of
        /// 25000 give 125000.
        /// </summary>
        private int CalculerMontantTotal(IPAPolicyEx police, int montantProtectionPrincipale)
        {
            var montantSupplement = police.IPAParticipation?.MontantSupplement != null ? (int)police.IPAParticipation.MontantSupplement.Value : 0;
            return montantProtectionPrincipale + montantSupplement;
        }

        /// <summary>
        /// Takes the first coverage of type Coverage and the amount of its first case transaction.
        /// It returns 0 when there is no such coverage, no transactions or a null amount, and the
        /// cast drops any fraction.
        /// </summary>
        private static int ObtenirMontantProtectionPrincipale(IPAPolicyEx police)
        {
            var protectionPrincipale = police.Coverages.FirstOrDefault(f => f.CoverageType == CoverageType.Coverage);
            return (int)(protectionPrincipale?.CaseTransactions?.FirstOrDefault()?.Amount ?? 0.0m);
        }

        /// <summary>
        /// Applies one field change to the given policy in memory. Only the protection amount path
        /// can return validation messages; every other field returns an empty list. Two setters
        /// append rule-set names to adjustorRuleSet for the caller to run, and field names with no
        /// case are ignored silently.
        /// </summary>
        public async Task<List<ValidationMessage>> MettreAJourParticipation(IPAPolicyEx police, MettreAJourParticipationRequete requete, List<string> adjustorRuleSet)
        {
            var retour = new List<ValidationMessage>();

            switch (requete.NomChamps)
            {
                case ChampMiseAJourParticipation.OptionParticipation:
                    await MettreAjourOptionParticipationAsync(police, requete);
                    break;
                case ChampMiseAJourParticipation.PaiementAbrege:
                    MettreAjourPaiementAbrege(police, requete);
                    break;
                case ChampMiseAJourParticipation.TypePaiementAbregeSpecifie:
                    MettreAjourTypePaiementAbregeSpecifie(police.IPAParticipation, requete, adjustorRuleSet);
                    break;
                case ChampMiseAJourParticipation.DureePaiementAbregeSpecifie:
                    MettreAjourDureePaiementAbregeSpecifie(police.IPAParticipation, requete);
                    break;
                case ChampMiseAJourParticipation.CodePaiementAbregeSpecifie:
                    MettreAjourCodePaiementAbregeSpecifie(police, requete);
                    break;
                case ChampMiseAJourParticipation.TauxImpot:
                    MettreAjourTauxImpot(police, requete, adjustorRuleSet);
                    break;
                case ChampMiseAJourParticipation.CodeDureeSupplement:
                    await MettreAjourCodeDureeSupplement(police, requete);
                    break;
                case ChampMiseAJourParticipation.MontantAssuranceProtection:
                    // Messages from the coverage validators are passed back. A non-empty list may
                    // still mean the change was kept; see MettreAjourMontantAssuranceProtection.
                    retour.AddRange(await MettreAjourMontantAssuranceProtection(police, requete));
                    break;
                case ChampMiseAJourParticipation.MontantAssuranceSupplementaire:
                    await MettreAjourMontantAssuranceSupplementaire(police, requete);
                    break;
                case ChampMiseAJourParticipation.IndicateurMontantAssuranceSupplementaireMax:
                    await MettreAjourIndicateurMontantAssuranceSupplementaireMax(police, requete);
                    break;
                case ChampMiseAJourParticipation.MontantTotalAssurance:
                    await MettreAjourMontantTotalAssurance(police, requete);
                    break;
            }

            return retour;
        }
        #endregion

        #region Validation du nouvelles valeurs de la requete

        /// <summary>
        /// Throws a ServiceException for a missing policy or for a bad option, payment or
        /// payment-type code. The field EchecTentativeMajParticipation always throws. Every other
        /// field passes without checks here.
        /// </summary>
        public void LancerSiIntrantsChangementInvalide(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            if (police == null)
            {
                throw new ServiceException(Resources.journal_0004);
            }

            switch (requete.NomChamps)
            {
                case ChampMiseAJourParticipation.EchecTentativeMajParticipation:
                    throw new ServiceException(Resources.journal_0043);
                case ChampMiseAJourParticipation.OptionParticipation:
                    // Enum.IsDefined with a string argument matches member names only,
                    // case-sensitively, so a numeric string such as "1" is rejected.
                    ValiderCodeOptionParticipation(requete.Valeur.ToString());
                    break;
                case ChampMiseAJourParticipation.PaiementAbrege:
                    ValiderCodePaiementAbrege(requete.Valeur.ToString());
                    break;
                case ChampMiseAJourParticipation.TypePaiementAbregeSpecifie:
                    ValiderCodePaiementAbregeSpecifie(requete.Valeur.ToString());
                    break;
                default:
                    break;
            }
        }

        public async Task RecalculerMontants(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            // First throws InvalidOperationException when the policy has no Coverage-type coverage
            // or transaction, unlike ObtenirMontantProtectionPrincipale, which falls back to 0.
            var montantProtectionPrincipale = (int)police.Coverages.First(f => f.CoverageType == CoverageType.Coverage).CaseTransactions.First().Amount;
            // Recomputes through the total path so the current total, base plus supplement, is
            // kept while the base and supplement are split again at the new rate. A null
            // MontantSupplement counts as 0.
            await CalculerMontantsSupplementAssurance(new CalculerMontantsSupplementAssuranceRequete { Police = police, Valeur = montantProtectionPrincipale + (int)(police.IPAParticipation.MontantSupplement ?? 0), NomChamps = ChampMiseAJourParticipation.MontantTotalAssurance });
        }

        /// <summary>
        /// Validates and stores the supplement duration code. The amounts are recalculated only
        /// when the request asks for notification; otherwise they keep their old values until a
        /// later recalculation.
        /// </summary>
        private async Task MettreAjourCodeDureeSupplement(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            ValiderCodeDureeSupplementIntrant(requete.Valeur);
            police.IPAParticipation.CodeDureeSupplement = requete.Valeur.ToString();

            if (requete.DoitEffectuerNotification)
            {
                await RecalculerMontants(police, requete);
            }
        }

        /// <summary>
        /// int.Parse throws a FormatException for text that is not a whole number, such as
        /// "125000.50", before any amount changes.
        /// </summary>
        private async Task MettreAjourMontantTotalAssurance(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            await CalculerMontantsSupplementAssurance(new CalculerMontantsSupplementAssuranceRequete { Police = police, Valeur = int.Parse(requete.Valeur.ToString()), NomChamps = ChampMiseAJourParticipation.MontantTotalAssurance });
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any case. Turning the flag off leaves the
        /// amounts as they are; turning it on resets the supplement to the floor of the base times
        /// the rate.
        /// </summary>
        private async Task MettreAjourIndicateurMontantAssuranceSupplementaireMax(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            police.IPAParticipation.EstMontantMaxSupplement = bool.Parse(requete.Valeur.ToString());

            if (police.IPAParticipation.EstMontantMaxSupplement.Value)
            {
                // The raw boolean is passed as Valeur. CalculerMontants skips parsing it for this
                // field and keeps the current base.
                await CalculerMontantsSupplementAssurance(new CalculerMontantsSupplementAssuranceRequete { Police = police, Valeur = requete.Valeur, NomChamps = ChampMiseAJourParticipation.IndicateurMontantAssuranceSupplementaireMax });
            }
        }

        /// <summary>
        /// With the maximum flag off, the base may be raised so that the supplement fits the rate.
        /// With the flag on, the entered value is ignored and the supplement is recomputed from the
        /// base.
        /// </summary>
        private async Task MettreAjourMontantAssuranceSupplementaire(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            await CalculerMontantsSupplementAssurance(new CalculerMontantsSupplementAssuranceRequete { Police = police, Valeur = int.Parse(requete.Valeur.ToString()), NomChamps = ChampMiseAJourParticipation.MontantAssuranceSupplementaire });
        }

        /// <summary>
        /// Tries a new base amount, validates the coverage, and either rolls the amount back or
        /// recalculates the supplement and total from it.
        /// </summary>
        private async Task<List<ValidationMessage>> MettreAjourMontantAssuranceProtection(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            var protection = (IPACoverageEx)police.Coverages.First(f => f.CoverageType == CoverageType.Coverage);

            var montantOriginal = protection.CaseTransactions.First().Amount;

            // Written onto the coverage before validation because the validators read the amount
            // from the entity itself, and montantOriginal allows the rollback.
            protection.CaseTransactions.First().Amount = int.Parse(requete.Valeur.ToString());

            // Restricts the coverage validators to the rule set with this name; the other rule
            // sets are not run.
            var validateur = new RulesetValidatorSelector("ValidationChangementProduitOuMontantContexte_5_3_5");
            var messagesValidation = new List<ValidationMessage>();

            var validationFailures = protection.ValidateEntity(_coverageValidators, validateur).SelectMany(x => x.Errors);
            foreach (var elem in validationFailures)
            {
                // CustomState may already hold this namespace's ValidationMessage. Otherwise
                // AutoMapper converts the Core workflow ValidationMessage, and the result is then
                // forced to Error with the failure text as its key.
                var validationMessage = (elem.CustomState as ValidationMessage) ?? Mapper.Map<FendeVan.Core.Workflows.Validation.Common.ValidationMessage, ValidationMessage>(elem.CustomState as FendeVan.Core.Workflows.Validation.Common.ValidationMessage);
                validationMessage.Type = ValidationMessageType.Error;
                validationMessage.Key = elem.ErrorMessage;
                messagesValidation.Add(validationMessage);
            }

            // For a special quote the errors are returned but the new amount is kept and
            // recalculated. In all other cases any error restores the original amount and adds one
            // more error keyed "Empty".
            if (messagesValidation.Any() && !((IPAPolicyEx)protection.Policy).EstCotationSpeciale)
            {
                protection.CaseTransactions.First().Amount = montantOriginal;
                messagesValidation.Add(new ValidationMessage { Type = ValidationMessageType.Error, Key = "Empty" });
            }
            else
            {
                // The amount is the value just written from an int, so its decimal text has no
                // fractional part and int.Parse in CalculerMontants accepts it.
                await CalculerMontantsSupplementAssurance(new CalculerMontantsSupplementAssuranceRequete { Police = police, Valeur = police.Coverages.First(f => f.CoverageType == CoverageType.Coverage).CaseTransactions.First().Amount, NomChamps = ChampMiseAJourParticipation.MontantAssuranceProtection });
            }

            return messagesValidation;
        }

        /// <summary>
        /// Throws a ServiceException, with the rejected value in the message, unless the text is
        /// exactly one of ValeursPermisesCodeDureeSupplement.
        /// </summary>
        private void ValiderCodeDureeSupplementIntrant(object valeur)
        {
            if (string.IsNullOrEmpty(valeur.ToString()) || !ValeursPermisesCodeDureeSupplement.Contains(valeur.ToString()))
            {
                throw new ServiceException(string.Format(Resources.journal_0091, valeur));
            }
        }

        /// <summary>
        /// Stores the tax rate and asks the caller to run the "ParticipationTauxImpot" adjustment
        /// rule set. The amounts are not recalculated.
        /// </summary>
        private void MettreAjourTauxImpot(IPAPolicyEx police, MettreAJourParticipationRequete requete, List<string> adjustorRuleSet)
        {
            police.IPAParticipation.TauxImpot = ObtenirValeurDecimal(requete.Valeur);
            adjustorRuleSet.Add("ParticipationTauxImpot");
        }

        /// <summary>
        /// Only a change to the abridged payment duration is validated here; every other field
        /// yields an empty sequence. The duration must already be set on the participation when
        /// this runs.
        /// </summary>
        public IEnumerable<ValidationResult> ValiderChangement(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            switch (requete.NomChamps)
            {
                case ChampMiseAJourParticipation.DureePaiementAbregeSpecifie:
                    return ValiderDureePaiementAbregeSpecifie(police.IPAParticipation);
                default:
                    break;
            }

            return Enumerable.Empty<ValidationResult>();
        }

        /// <summary>
        /// Runs every registered IPAParticipation validator, restricted to the single named rule
        /// set.
        /// </summary>
        private IEnumerable<ValidationResult> ValiderParticipation(IPAParticipation participation, string ruleSetType)
        {
            var participationValidators = _validatorFactory.GetValidators<IPAParticipation>();
            var validateurIPA = new RulesetValidatorSelector(ruleSetType);
            return participation.ValidateEntity(participationValidators, validateurIPA);
        }

        private IEnumerable<ValidationResult> ValiderDureePaiementAbregeSpecifie(IPAParticipation participation)
        {
            // Union removes results that compare equal, and ToList runs both validations at once
            // rather than deferring them.
            return ValiderParticipation(participation, "ParticipationPaiementAbregeSpecifie").Union(ValiderParticipation(participation, "ParticipationDureeInvalidePourPaiementAbrege")).ToList();
        }

        /// <summary>
        /// Same name-only check as ValiderCodeOptionParticipation, against TypeDureePaiementAbrege,
        /// with its own error text.
        /// </summary>
        private static void ValiderCodePaiementAbregeSpecifie(string codePaiementAbregeSpecifie)
        {
            if (!Enum.IsDefined(typeof(TypeDureePaiementAbrege), codePaiementAbregeSpecifie))
            {
                throw new ServiceException(string.Format(Resources.journal_0088, codePaiementAbregeSpecifie));
            }
        }

        /// <summary>
        /// Same name-only check, against CodePaiementAbrege.
        /// </summary>
        private static void ValiderCodePaiementAbrege(string codePaiementAbrege)
        {
            if (!Enum.IsDefined(typeof(CodePaiementAbrege), codePaiementAbrege))
            {
                throw new ServiceException(string.Format(Resources.journal_0087, codePaiementAbrege));
            }
        }

        #endregion

        #region Mise à jour des nouvelles valeurs de la requete

        /// <summary>
        /// A name that is not a CodeOptionParticipation member throws the generic journal_0043
        /// error rather than a message naming the value.
        /// </summary>
        private static void ValiderCodeOptionParticipation(string codeParticipation)
        {
            if (!Enum.IsDefined(typeof(CodeOptionParticipation), codeParticipation))
            {
                throw new ServiceException(Resources.journal_0043);
            }
        }

        /// <summary>
        /// The cast unboxes Valeur directly, so it must hold an enum or int value rather than text.
        /// Choosing Specifie loads the configured default payment type; any other code clears it.
        /// Either way, the duration is reset.
        /// </summary>
        private void MettreAjourPaiementAbrege(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            police.IPAParticipation.CodePaiementAbrege = (CodePaiementAbrege)requete.Valeur;
            if (police.IPAParticipation.CodePaiementAbrege == CodePaiementAbrege.Specifie)
            {
                var configParticipation = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(police.PolicyProductCode).Donnees.IPAConfiguration.IPAParticipation;
                police.IPAParticipation.TypeDureePaiementAbrege = (TypeDureePaiementAbrege)configParticipation.IPAPaiementAbregeSpecifieDefaut;
            }
            else
            {

                police.IPAParticipation.TypeDureePaiementAbrege = null;
            }

            police.IPAParticipation.DureePaiementAbrege = null;
        }

        /// <summary>
        /// Enum.Parse accepts a member name or a numeric string. The follow-up method then resets
        /// the dependent fields for the new option.
        /// </summary>
        private async Task MettreAjourOptionParticipationAsync(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            police.IPAParticipation.CodeOptionParticipation = (CodeOptionParticipation)Enum.Parse(typeof(CodeOptionParticipation), requete.Valeur.ToString());
            await MettreAJourParticipationSurChangementOptionParticipationAsync(police.PolicyProductCode, police.IPAParticipation);
        }

        /// <summary>
        /// Resets fields that depend on the chosen option. The supplement option restores
        /// configured defaults and recalculates amounts; every other option clears the supplement,
        /// and Abrege also resets the payment fields.
        /// </summary>
        private async Task MettreAJourParticipationSurChangementOptionParticipationAsync(string productCode, IPAParticipation participation)
        {
            if (participation.CodeOptionParticipation == CodeOptionParticipation.SupplementAssurance)
            {
                var configParticipation = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(productCode).Donnees.IPAConfiguration.IPAParticipation;
                participation.CodeDureeSupplement = configParticipation.IPASupplementDureeDefaut;
                // Starts the supplement at the configured minimum. With the maximum flag off, the
                // protection-path recalculation keeps whichever is lower: this minimum or the base
                // times the rate.
                participation.MontantSupplement = configParticipation.IPASupplementMntMin;
                participation.EstMontantMaxSupplement = configParticipation.IPASupplementIndMaximum;
                // Reaches the policy through the participation's IPAPolicyEx collection, so that
                // navigation must already be loaded. For example, a base of 100000, a rate of 0.25
                // and a minimum of 10000 give a supplement of 10000 when the flag is off and 25000
                // when it is on.
                await CalculerMontantsSupplementAssurance(new CalculerMontantsSupplementAssuranceRequete
                {
                    Police = participation.IPAPolicyEx.First(),
                    Valeur = (int)participation.IPAPolicyEx.First().Coverages.First(f => f.CoverageType == CoverageType.Coverage).CaseTransactions.First().Amount,
                    NomChamps = ChampMiseAJourParticipation.MontantAssuranceProtection
                });
            }
            else
            {
                // Any other option clears the supplement fields; a later amount recalculation
                // takes them as no supplement and no maximum.
                participation.CodeDureeSupplement = null;
                participation.MontantSupplement = null;
                participation.EstMontantMaxSupplement = null;
            }

            // Abrege always starts with no payment, and no payment type or duration.
            if (participation.CodeOptionParticipation == CodeOptionParticipation.Abrege)
            {
                participation.CodePaiementAbrege = CodePaiementAbrege.AucunPaiement;
                participation.TypeDureePaiementAbrege = null;
                participation.DureePaiementAbrege = null;
            }
        }

        /// <summary>
        /// Sets the payment type, drops any duration chosen for the previous type, and asks the
        /// caller to run the matching adjustment rule set.
        /// </summary>
        private static void MettreAjourTypePaiementAbregeSpecifie(IPAParticipation participation, MettreAJourParticipationRequete requete, ICollection<string> adjustorRuleSet)
        {
            participation.TypeDureePaiementAbrege = (TypeDureePaiementAbrege)requete.Valeur;
            participation.DureePaiementAbrege = null;

            adjustorRuleSet.Add("ParticipationTypePaiementAbregeSpecifie");
        }

        /// <summary>
        /// A null value clears the duration. Non-numeric text throws a ServiceException.
        /// </summary>
        private void MettreAjourDureePaiementAbregeSpecifie(IPAParticipation participation, MettreAJourParticipationRequete requete)
        {
            participation.DureePaiementAbrege = ObtenirValeurInt(requete.Valeur);
        }

        /// <summary>
        /// Same effect as MettreAjourPaiementAbrege, but it parses Valeur with Enum.Parse, so a
        /// name or number in text form is accepted.
        /// </summary>
        private void MettreAjourCodePaiementAbregeSpecifie(IPAPolicyEx police, MettreAJourParticipationRequete requete)
        {
            var participation = police.IPAParticipation;
            participation.CodePaiementAbrege = (CodePaiementAbrege)Enum.Parse(typeof(CodePaiementAbrege), requete.Valeur.ToString());
            switch (participation.CodePaiementAbrege)
            {
                case CodePaiementAbrege.Specifie:
                    var configParticipation = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(police.PolicyProductCode).Donnees.IPAConfiguration.IPAParticipation;
                    participation.TypeDureePaiementAbrege = (TypeDureePaiementAbrege)configParticipation.IPAPaiementAbregeSpecifieDefaut;
                    break;
                default:
                    participation.TypeDureePaiementAbrege = null;
                    break;
            }

            participation.DureePaiementAbrege = null;
        }
        #endregion

        #region Suppression de la participation

        /// <summary>
        /// Deletes the policy's participation if it has one. A policy without a participation still
        /// gets a success response, and nothing is saved.
        /// </summary>
        public async Task<ReponseService<SupprimerParticipationReponse>> SupprimerParticipation(SupprimerParticipationRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Current))
            {
                ConfigurerContexteBD(contexteBD);
                var police = await contexteBD.IPAPolicyEx.Include(i => i.IPAParticipation).FirstOrDefaultAsync(c => c.PolicyId == requete.IdPolice);

                ValiderPresencePolice(police);

                if (police.IPAParticipation != null)
                {
                    // Marks the participation for deletion in this context. The row goes away only
                    // when the context is saved.
                    contexteBD.IPAParticipation.Remove(police.IPAParticipation);

                    await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD, doitEffectuerNotification: true);
                    await _servicePolice.RendrePlateformeNonObsolete(police, contexteBD);

                    // Saves whatever is still pending after the two police-service calls, so
                    // changes made by RendrePlateformeNonObsolete are persisted.
                    contexteBD.SaveChanges();
                }

                return new ReponseService<SupprimerParticipationReponse> { EstSucces = true, Donnees = new SupprimerParticipationReponse() };
            }
        }
        #endregion

        #region Calcul des montants pour supplément
        /// <summary>
        /// Validates the field name, gets the enhanced rate for the policy, computes the base,
        /// supplement and total for the changed field, and writes the base and supplement onto the
        /// policy in memory without saving.
        /// </summary>
        public async Task<ReponseService<CalculerMontantsSupplementAssuranceReponse>> CalculerMontantsSupplementAssurance(CalculerMontantsSupplementAssuranceRequete requete)
        {
            ValiderIntrants(requete);
            var retour = new CalculerMontantsSupplementAssuranceReponse();
            // The rate is 0 when no plan code can be found, which makes every rate-based
            // supplement 0.
            var reponseTauxENH = await DeterminerTauxENH(new DeterminerTauxENHRequete { Police = requete.Police });
            var montantDeBase = (int)requete.Police.Coverages.First(f => f.CoverageType == CoverageType.Coverage).CaseTransactions.First().Amount.Value;
            // A null MontantSupplement (none set yet since the initialisation, or cleared by an
            // option other than Multiple) counts as 0, as in CalculerMontantTotal.
            var montantSupp = (int) (requete.Police.IPAParticipation.MontantSupplement ?? 0); 

            CalculerMontants(requete, retour, reponseTauxENH, montantDeBase, montantSupp);

            // Runs after the computation, so the policy's old supplement is the one
            // CalculerMontants used as its cap.
            AffecterValeursMontants(requete, retour);

            return new ReponseService<CalculerMontantsSupplementAssuranceReponse> { EstSucces = true, Donnees = retour };
        }

        /// <summary>
        /// Only the base and supplement are stored on the policy; the total stays in the response
        /// alone.
        /// </summary>
        private static void AffecterValeursMontants(CalculerMontantsSupplementAssuranceRequete requete, CalculerMontantsSupplementAssuranceReponse retour)
        {
            requete.Police.IPAParticipation.MontantSupplement = retour.MontantSupplementAssurance;
            requete.Police.IPAParticipation.MontantSupplement = retour.MontantSupplementAssurance;
            requete.Police.Coverages.First(f => f.CoverageType == CoverageType.Coverage).CaseTransactions.FirstOrDefault().Amount = retour.MontantAssuranceProtection;
        }

        /// <summary>
        /// Works out base, supplement and total from the field that changed. Each NomChamps not
        /// handled in the active branch leaves the response at its zero defaults, which
        /// AffecterValeursMontants then writes to the policy, so base and supplement both become 0.
        /// </summary>
        private static void CalculerMontants(CalculerMontantsSupplementAssuranceRequete requete, CalculerMontantsSupplementAssuranceReponse retour, ReponseService<TauxAmeliorerSupplementAssuranceReponse> reponseTauxENH, int montantDeBase, int montantSupp)
        {
            // Stays 0 for the maximum-flag field, whose Valeur is a boolean and not an amount.
            var nouveauMontant = 0;
            if (requete.NomChamps != ChampMiseAJourParticipation.IndicateurMontantAssuranceSupplementaireMax)
            {
                nouveauMontant = int.Parse(requete.Valeur.ToString());
            }

            // The Multiple option and the default creation set EstMontantMaxSupplement from the
            // configuration; a null flag (cleared by any other option) counts as false.
            if (requete.Police.IPAParticipation.EstMontantMaxSupplement == true)
            {
                switch (requete.NomChamps)
                {
                    case ChampMiseAJourParticipation.MontantAssuranceProtection:
                        retour.MontantAssuranceProtection = nouveauMontant;
                        // Base 100000 at rate 0.25 gives a supplement of floor(25000) = 25000 and
                        // a total of 125000.
                        retour.MontantSupplementAssurance = (int)Math.Floor(retour.MontantAssuranceProtection * reponseTauxENH.Donnees.Taux);
                        retour.MontantTotalAssurance = retour.MontantAssuranceProtection + retour.MontantSupplementAssurance;
                        break;
                    case ChampMiseAJourParticipation.MontantTotalAssurance:
                        // Total 125001 at rate 0.25 gives a base of ceiling(100000.8) = 100001 and
                        // a supplement of 25000. Rounding the base up keeps the supplement no
                        // larger than the rate allows.
                        retour.MontantAssuranceProtection = (int)Math.Ceiling(nouveauMontant / (1 + reponseTauxENH.Donnees.Taux));
                        retour.MontantSupplementAssurance = nouveauMontant - retour.MontantAssuranceProtection;
                        retour.MontantTotalAssurance = nouveauMontant;
                        break;
                    // A supplement entry (as a term change sends) cannot move the supplement off
                    // base times rate, so it keeps the current base, as turning the flag on does.
                    case ChampMiseAJourParticipation.MontantAssuranceSupplementaire:
                    case ChampMiseAJourParticipation.IndicateurMontantAssuranceSupplementaireMax:
                        retour.MontantAssuranceProtection = montantDeBase;
                        retour.MontantSupplementAssurance = (int)Math.Floor(retour.MontantAssuranceProtection * reponseTauxENH.Donnees.Taux);
                        retour.MontantTotalAssurance = retour.MontantAssuranceProtection + retour.MontantSupplementAssurance;
                        break;
                }
            }
            else
            {
                switch (requete.NomChamps)
                {
                    case ChampMiseAJourParticipation.MontantAssuranceProtection:
                        retour.MontantAssuranceProtection = nouveauMontant;
                        // The supplement is capped by base times rate but otherwise kept. At base
                        // 100000 and rate 0.25, a current 10000 stays 10000, while a current 40000
                        // drops to 25000.
                        retour.MontantSupplementAssurance = (int)Math.Floor(new List<decimal>() { nouveauMontant * reponseTauxENH.Donnees.Taux, montantSupp }.Min());
                        retour.MontantTotalAssurance = retour.MontantAssuranceProtection + retour.MontantSupplementAssurance;
                        break;
                    case ChampMiseAJourParticipation.MontantAssuranceSupplementaire:
                        // Raises the base until the supplement fits the rate but never lowers it.
                        // A supplement of 30000 at rate 0.25 gives a base of max(120000, 100000) =
                        // 120000 and a total of 150000. A rate of 0 keeps the current base.
                        retour.MontantAssuranceProtection = (int)Math.Ceiling(new List<decimal>() { reponseTauxENH.Donnees.Taux == 0 ? 0 : ((decimal)nouveauMontant / reponseTauxENH.Donnees.Taux), montantDeBase }.Max());
                        retour.MontantSupplementAssurance = nouveauMontant;
                        retour.MontantTotalAssurance = retour.MontantAssuranceProtection + retour.MontantSupplementAssurance;
                        break;
                    case ChampMiseAJourParticipation.MontantTotalAssurance:
                        // Total 150000, base 100000, rate 0.25: min(50000, 30000) gives a
                        // supplement of 30000 and a base of 120000. Total 90000 with base 100000:
                        // the negative difference clamps the supplement to 0, so the base becomes
                        // 90000.
                        retour.MontantSupplementAssurance = (int)Math.Floor(new List<decimal>() { 0, new List<decimal>() { nouveauMontant - montantDeBase, nouveauMontant * reponseTauxENH.Donnees.Taux / (1 + reponseTauxENH.Donnees.Taux) }.Min() }.Max());
                        retour.MontantAssuranceProtection = nouveauMontant - retour.MontantSupplementAssurance;
                        retour.MontantTotalAssurance = nouveauMontant;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the four amount-related fields can drive the calculation; any other field throws a
        /// ServiceException before the rate lookup.
        /// </summary>
        private void ValiderIntrants(CalculerMontantsSupplementAssuranceRequete requete)
        {
            if (requete.NomChamps != ChampMiseAJourParticipation.MontantAssuranceProtection &&
                requete.NomChamps != ChampMiseAJourParticipation.MontantAssuranceSupplementaire &&
                requete.NomChamps != ChampMiseAJourParticipation.IndicateurMontantAssuranceSupplementaireMax &&
                requete.NomChamps != ChampMiseAJourParticipation.MontantTotalAssurance)
            {
                throw new ServiceException(Resources.journal_0096);
            }
        }

        /// <summary>
        /// Builds tariff parameters from the policy's main coverage and asks the rate service for
        /// the supplement rate. It always reports success, and falls back to a rate of 0 when no
        /// plan code is determined.
        /// </summary>
        public async Task<ReponseService<TauxAmeliorerSupplementAssuranceReponse>> DeterminerTauxENH(DeterminerTauxENHRequete requete)
        {
            var retourObtenirParamTarif = await ObtenirParametreTarification(requete.Police);
            if (retourObtenirParamTarif.CodeProduit == null)
            {
                return new ReponseService<TauxAmeliorerSupplementAssuranceReponse>() { EstSucces = true, Donnees = new TauxAmeliorerSupplementAssuranceReponse { Taux = 0 } };
            }

            var retour = _serviceTauxAmeliore.ObtenirTauxAmelioreSupplementAssurance(retourObtenirParamTarif);
            return new ReponseService<TauxAmeliorerSupplementAssuranceReponse>() { EstSucces = true, Donnees = retour };
        }

        /// <summary>
        /// Collects sex, age, smoker status, plan code and dates for the rate lookup from the first
        /// Coverage-type coverage. Single-life coverage reads the first insured directly; other
        /// coverage asks the protection service for equivalent values.
        /// </summary>
        private async Task<TauxAmeliorerSupplementAssuranceRequete> ObtenirParametreTarification(IPAPolicyEx police)
        {
            var retour = new TauxAmeliorerSupplementAssuranceRequete();
            var protection = (IPACoverageEx)police.Coverages.FirstOrDefault(f => f.CoverageType == CoverageType.Coverage);
            // Codes used here: sex 1 for a gender of exactly "M" and 2 otherwise; smoker status 2
            // when tobacco use is set and 1 otherwise. Age is taken at the policy inception date.
            if (protection.CoverageLivesType == CoverageLivesType.Single)
            {
                var assure = protection.InsuredCoverages.First().Insured;

                // établir le sex de l'assuré
                retour.Sexe = assure.Participant.Gender == "M" ? 1 : 2;

                // calculer son âge actuel
                retour.Age = assure.CalculatedAge(this._dateTool, AgeCalculationMethod.AgeOnPolicyInceptionDate);

                // déterminer le statut de l'assuré
                retour.StatutFumeur = ((IPAInsuredCoverageEx)protection.InsuredCoverages.First()).IPA_TobaccoUse ? 2 : 1;
            }
            else
            {
                // Resolves the protection service through the lazy ServiceProtection property, on
                // the first joint-coverage lookup if not set earlier.
                var reponse = ServiceProtection.ObtenirAgeEquivalent(new ObtenirAgeEquivalentRequete() { ProtectionId = protection.CoverageId, ProducCode = protection.ProductCode, CoverageLivesType = protection.CoverageLivesType, ProtectionEstCotationSpeciale = protection.EstCotationSpeciale });

                retour.Sexe = !reponse.Donnees.SexeEquivalent.HasValue ? 0 : (int)reponse.Donnees.SexeEquivalent;
                retour.Age = !reponse.Donnees.AgeEquivalent.HasValue ? 0 : reponse.Donnees.AgeEquivalent.Value;
                // A missing equivalent status is coded 2, the same as a smoker; a missing sex or
                // age is coded 0.
                retour.StatutFumeur = !reponse.Donnees.StatutEquivalent.HasValue ? 2 : reponse.Donnees.StatutEquivalent.Value ? 2 : 1;
            }

            // A null plan code here makes DeterminerTauxENH return a rate of 0 without calling the
            // rate service.
            retour.CodeProduit = _serviceDeterminationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete { Protection = protection }).Donnees.CodePlan;
            retour.DateEffectiveCouverture = police.EffectiveDate.Value;
            // Without a stored rating date the current time is used, so the rate may change from
            // one call to the next.
            retour.DateTarificationCouverture = protection.IPA_DateTarification.HasValue ? protection.IPA_DateTarification.Value : DateTimeIPA.Now;
            return retour;
        }

        #endregion

        /// <summary>
        /// Resolves IProtection from the kernel on the first get and caches it. A value assigned
        /// through the setter is used instead, and is never replaced by the kernel while it is
        /// non-null.
        /// </summary>
        public IProtection ServiceProtection
        {
            get
            {
                if (_serviceProtection == null)
                {
                    _serviceProtection = _kernel.Get<IProtection>();
                }

                return _serviceProtection;
            }
            set => _serviceProtection = value;
        }

        /// <summary>
        /// Stores the injected services. The protection service is not injected; it is resolved
        /// later through the kernel.
        /// </summary>
        public Participation(IFendeVanDbContextFactory dbContextFactory, IPolice servicePolice, IAdjustmentHelper adjustmentHelper, IDateTool dateTool, IFendeVanValidatorFactory validatorFactory, IKernel kernel, ITauxAmelioreSupplementAssurance serviceTauxAmeliore, IProduitPolice serviceProduitPolice, IConfigurationProduit serviceConfigurationProduit, IProduitProtection serviceProduitProtection, IDeterminationCodePlan serviceDeterminationCodePlan)
        {
            _dbContextFactory = dbContextFactory;
            _servicePolice = servicePolice;
            _adjustmentHelper = adjustmentHelper;
            _dateTool = dateTool;
            _validatorFactory = validatorFactory;
            _serviceTauxAmeliore = serviceTauxAmeliore;
            _serviceProduitPolice = serviceProduitPolice;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;

            _kernel = kernel;

            // Coverage validators are fetched once here and reused for every protection-amount
            // change.
            _coverageValidators = validatorFactory?.GetValidators<IPACoverageEx>();
        }

        #region Méthodes liées datacontext
        /// <summary>
        /// Modification du context courant pour changer l'autogeneration des id
        /// </summary>
        /// <param name="contexteBD">Contexte à modifier</param>
        public void ConfigurerContexteBD(IIPAFendeVanDbContext contexteBD)
        {
            // With proxies and lazy loading off, entities are plain objects, and related data is
            // present only when a query includes it.
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Validation de la présence d'une police
        /// </summary>
        /// <param name="police">Police à valider</param>
        private void ValiderPresencePolice(Policy police)
        {
            if (police == null)
            {
                throw new ServiceException(Resources.journal_0004);
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Parses with the current culture, so "0.3" and "0,3" can be read differently. Text that
        /// cannot be parsed throws the generic journal_0043 error.
        /// </summary>
        private static decimal ObtenirValeurDecimal(object valeurAConvertir)
        {
            var valeur = decimal.TryParse(valeurAConvertir.ToString(), out decimal result);

            if (!valeur)
            {
                throw new ServiceException(Resources.journal_0043);
            }

            return result;
        }

        /// <summary>
        /// Null maps to null, used to clear a value; any text that is not a whole number throws the
        /// generic journal_0043 error.
        /// </summary>
        private static int? ObtenirValeurInt(object valeurAConvertir)
        {
            int? result = null;

            if (valeurAConvertir != null)
            {
                var valeur = int.TryParse(valeurAConvertir.ToString(), out var resultTryParse);

                if (!valeur)
                {
                    throw new ServiceException(Resources.journal_0043);
                }

                result = resultTryParse;
            }

            return result;
        }
        #endregion
    }
}
