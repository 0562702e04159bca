/*
 * Translates validation results into what the web UI shows: a message type and severity from a
 * ValidationMessageType, an entity description from an entity type plus an info object, and, from
 * a validation key string, a field title, a message text, an inline model field name or a message
 * code. GetValidationFieldTag, GetValidationMessage and GetValidationMessageCode first cut any
 * suffix after '#', rewriting the key to its prefix plus "{0}" so it matches the placeholder
 * cases. GetValidationMessage also cuts a suffix after '@'. Texts come from Properties.Labels,
 * with ResourceHelper.GetLabel as a fallback for unlisted keys. Every method is static and keeps
 * no state, and unmapped input throws, returns an empty string or falls back, depending on the
 * method.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;  // ToLocalizedString, which the core spreadsheets share
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using System;
using System.Linq;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Constants;
using Castle.Core.Internal;
using MessageSeverity = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageSeverity;
using MessageType = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageType;
using PlanDesignEntity = FendeVan.Clients.Quanedor.Web.Types.UIEnums.PlanDesignEntity;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping
{
    /// <summary>
    /// Regroupe le mapping entre les validations C#
    /// </summary>
    public static class ValidationMapping
    {
        /// <summary>
        /// Converts an entity type to IPAEntityType by handing it to GlobalMapping. The EntityType
        /// overload of GetEntityDescriptionFromValidationMessage calls it before choosing a
        /// description.
        /// </summary>
        public static IPAEntityType GetIPAEntityFromValidationMessage(EntityType entityType)
        {
            return GlobalMapping.GetnIllustrationEntityTypeFromEntityType(entityType);
        }

        /// <summary>
        /// Variant that takes the entity type as an int.
        /// GetIPAEntityDescriptionFromValidationMessage relies on it.
        /// </summary>
        public static IPAEntityType GetIPAEntityFromValidationMessageByInt(int entityType)
        {
            // The cast to the core EntityType enum does no range check, so an int with no named
            // member still reaches GlobalMapping, and the result then depends on that mapping. The
            // global:: qualified name selects the core infrastructure EntityType explicitly rather
            // than the imported one.
            return GlobalMapping.GetnIllustrationEntityTypeFromEntityType((global::FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType)entityType);
        }

        /// <summary>
        /// Converti le message type de la couche BD en enum pour l'affichage
        /// </summary>
        /// <param name="source">l'enum à convertir</param>
        /// <returns>l'enum pour affichage web</returns>
        public static MessageType GetMessageTypeFromValidationMessageType(ValidationMessageType source)
        {
            // The special-quotation error value is tested before the switch, so it becomes
            // ValidationError whatever the switch cases below would do with it.
            if (source == ValidationMessageTypes.ErreurCotationSpeciale)
            {
                // GetMessageSeverityFromValidationMessageType pairs this same value with
                // MessageSeverity.Error, so the two methods agree for it.
                return MessageType.ValidationError;
            }

            // Only Information, Notification and Invalide are mapped; any other value throws, so a
            // new ValidationMessageType needs a case here.
            switch (source)
            {
                // An informative message (the validators', the calculation's warnings) is shown as a notification.
                case ValidationMessageType.Information:
                // Notification falls through with Information, and both become a Notification-type
                // message. The severity mapping gives these same two values Warning.
                case ValidationMessageType.Notification:
                    return MessageType.Notification;
                // Error is the only switch value shown as a validation error. It also gets
                // MessageSeverity.Error in the severity mapping.
                case ValidationMessageType.Error:
                    return MessageType.ValidationError;
                default:
                    throw new Exception("Unmapped ValidationMessageType");
            }
        }

        /// <summary>
        /// Resolves the EntityType to an IPAEntityType first and then reuses the IPAEntityType
        /// overload, so both entry points return the same text for the same entity.
        /// </summary>
        public static string GetEntityDescriptionFromValidationMessage(EntityType entityType, object entityInfo)
        {
            return GetEntityDescriptionFromValidationMessage(GetIPAEntityFromValidationMessage(entityType), entityInfo);
        }

        /// <summary>
        /// Same chain for an int entity type: a cast, the GlobalMapping conversion, then the
        /// description switch. An IPAEntityType the switch lacks still throws there.
        /// </summary>
        public static string GetIPAEntityDescriptionFromValidationMessage(int entityType, object entityInfo)
        {
            return GetEntityDescriptionFromValidationMessage(GetIPAEntityFromValidationMessageByInt(entityType), entityInfo);
        }

        /// <summary>
        /// Retourne la description de l'entité fendevan.
        /// </summary>
        /// <param name="entityType">Le type de l'entité.</param>
        /// <param name="entityInfo">Le nom de l'entité.</param>
        /// <returns>La description.</returns>
        public static string GetEntityDescriptionFromValidationMessage(IPAEntityType entityType, object entityInfo)
        {
            // Each IPAEntityType yields a fixed label, the entity info's own text, or an empty
            // string. Any value not listed throws.
            switch (entityType)
            {
                case IPAEntityType.Coverage:
                    // Puts the coverage label in front of the entity info, separated by a space.
                    // With label L and info "T20" the result is "L T20". string.Format renders a
                    // null info as empty, which gives "L " with a trailing space.
                    return string.Format("{0} {1}", Properties.Labels.produits_protection, entityInfo);
                case IPAEntityType.Illustration:
                    // A null, empty or whitespace-only info falls back to the
                    // illustration_onglet_clients label. Otherwise the info's ToString is returned
                    // unchanged. The null-conditional operator keeps a null info from throwing
                    // before the check.
                    return string.IsNullOrWhiteSpace(entityInfo?.ToString()) ? Properties.Labels.illustration_onglet_clients : entityInfo.ToString();
                case IPAEntityType.Entreprise:
                    // Same fallback rule as Illustration, with preneur_raison_sociale_defaut as
                    // the default when no name is given.
                    return string.IsNullOrWhiteSpace(entityInfo?.ToString()) ? Properties.Labels.preneur_raison_sociale_defaut : entityInfo.ToString();
                case IPAEntityType.GarantieComplementaire:
                    // Ignores entityInfo, so every complementary guarantee gets the same title
                    // label.
                    return Properties.Labels.garantie_complementaire_titre;
                case IPAEntityType.Insured:
                    // Unlike Illustration and Entreprise, a blank insured name has no default
                    // label, and the result is an empty string.
                    return string.IsNullOrWhiteSpace(entityInfo?.ToString()) ? string.Empty : entityInfo.ToString();
                case IPAEntityType.OptionalBenefit:
                case IPAEntityType.Placement:
                case IPAEntityType.Participation:
                case IPAEntityType.RenseignementProfessionnel:
                case IPAEntityType.Payor:
                case IPAEntityType.Lapp:
                    // These six entity types give an empty description whatever entityInfo holds.
                    return string.Empty;
                case IPAEntityType.OwnerWaiver:
                    // Takes its text from the ToLocalizedString extension on the PlanDesignEntity
                    // UI enum rather than from Properties.Labels.
                    return PlanDesignEntity.OwnerWaiver.ToLocalizedString();
                case IPAEntityType.Policy:
                    // Policy, like GroupementContrat further down, maps to an empty description.
                    return string.Empty;
                case IPAEntityType.Depot:
                    // Depot, StrategiePlacement, Fiscalite and Participation_PaiementAbrege each
                    // map to a fixed section label and ignore entityInfo.
                    return Properties.Labels.depot_titre_depot;
                case IPAEntityType.StrategiePlacement:
                    return Properties.Labels.placements_titre_placements;
                case IPAEntityType.Fiscalite:
                    return Properties.Labels.depot_fiscalite;
                case IPAEntityType.Participation_PaiementAbrege:
                    return Properties.Labels.paiement_abrege_titre;
                case IPAEntityType.GroupementContrat:
                    return string.Empty;
                default:
                    // An IPAEntityType with no case here throws a plain Exception. Its message
                    // names EntityDescriptionValueResolver, not this method.
                    throw new Exception("Unmapped result in EntityDescriptionValueResolver");
            }
        }

        /// <summary>
        /// Converti le type message en enum pour l'affichage
        /// </summary>
        /// <param name="source">l'enum à convertir</param>
        /// <returns>l'enum pour affichage dans la zone de message</returns>
        public static MessageSeverity GetMessageSeverityFromValidationMessageType(ValidationMessageType source)
        {
            if (source == ValidationMessageTypes.ErreurCotationSpeciale)
            {
                // As in GetMessageTypeFromValidationMessageType, the special-quotation value is
                // decided before the switch and always shows as an error.
                return MessageSeverity.Error;
            }

            // Information and Notification are shown as a warning and Invalide as an error; any other
            // value throws.
            // Keep these cases in line with GetMessageTypeFromValidationMessageType.
            switch (source)
            {
                case ValidationMessageType.Information:
                case ValidationMessageType.Notification:
                    return MessageSeverity.Warning;
                case ValidationMessageType.Error:
                    return MessageSeverity.Error;
                default:
                    throw new Exception("Unmapped ValidationMessageType");
            }
        }

        /// <summary>
        /// Obtient le nom du champ dans le modèle permettant de l'identifier
        /// </summary>
        /// <param name="validationMessageKey">la clé de la validation</param>
        /// <returns>le nom du champ</returns>
        public static string GetValidationInlineField(string validationMessageKey)
        {
            // Maps a validation key to the model property name its inline message is attached to.
            // Only the seven keys below are known. Keys are matched exactly and no '#' suffix is
            // stripped, so "CaseTransactionGuaranteedIncomeStartAge#x" falls to the throwing
            // default.
            switch (validationMessageKey)
            {
                case "CaseTransactionGuaranteedIncomeAmountMonthMustMinimum":
                case "CaseTransactionGuaranteedIncomeAmountMonthMustMaximum":
                case "CaseTransactionGuaranteedIncomeAmountYearMustMinimum":
                case "CaseTransactionGuaranteedIncomeAmountYearMustMaximum":
                case "CaseTransactionGuaranteedIncomeAmountYearMustMonth":
                    // All five guaranteed-income amount checks (monthly or yearly, minimum,
                    // maximum or month) point at the same Amount property.
                    return "Amount";
                case "CaseTransactionGuaranteedIncomeStartAge":
                    // The property name is a plain string literal, so nothing at compile time
                    // links it to the model. Renaming the property needs the same change here.
                    return "GuarantedIncomeStartAge";
                case "CaseTransactionDepositStrategyAmountBetweenLimits":
                    // The deposit-strategy limit check is the only key outside the
                    // guaranteed-income group. It maps to FirstYearDeposit.
                    return "FirstYearDeposit";
                default:
                    // Any other key throws, so callers must only pass keys that have an inline
                    // field.
                    throw new Exception("Unmapped field inline message");
            }
        }

        /// <summary>
        /// Retourne le code du message d'un message de validation
        /// </summary>
        /// <param name="validationMessageKey">Le code du message de validation.</param>
        /// <returns>La clé de validation.</returns>
        public static string GetValidationFieldTag(string validationMessageKey)
        {
            //Extraction des codes globaux GT et Case
            if (validationMessageKey.Contains("#"))
            {
                // Because the key contains '#', Split always yields at least two parts here. Only
                // the part before the first '#' is kept. "AdjustGarantieFromInsuredAge#GT" becomes
                // "AdjustGarantieFromInsuredAge{0}". A null key already throws at the Contains
                // check above.
                var messageParts = validationMessageKey.Split('#');
                // The literal "{0}" is appended only so that the rewritten key equals the
                // placeholder case labels, and it is never formatted in this method.
                // GetValidationMessage and GetValidationMessageCode use the same rewrite, so one
                // raw key reaches the matching cases in all three. A '#' key whose prefix has no
                // "{0}" case goes to the default branch.
                validationMessageKey = messageParts[0] + "{0}";
            }
            // Returns the title label for the field or rule a key refers to. Matches are exact and
            // case-sensitive, many keys share one label, and unmatched keys reach the default
            // branch at the end.
            switch (validationMessageKey)
            {
                case "AdjustFirstNameCannotBeEmpty":
                    // The first-name and last-name keys get different field labels here, although
                    // GetValidationMessage gives both the same text, IPA0002.
                    return Properties.Labels.client_prenom;
                case "AdjustLastNameCannotBeEmpty":
                    return Properties.Labels.client_nom;
                case "AdjustEntrepriseRaisonSocialeCannotBeEmpty":
                    // The company-name key is titled with preneur_raison_sociale.
                    // GetEntityDescriptionFromValidationMessage uses preneur_raison_sociale_defaut
                    // only as the fallback name.
                    return Properties.Labels.preneur_raison_sociale;
                case "AdjustBirthDateFutureDate":
                case "AdjustBirthDateNullDate":
                case "AdjustBirthDateMinimumDBDate":
                case "AdjustGarantieFromInsuredAge{0}":
                case "AdjustCoverageNonAdmissibleInvalidite":
                case "AdmissibiliteAvenantSoinsSante":
                    // Six keys share the birth-date label, among them
                    // "AdjustGarantieFromInsuredAge{0}", which is reached only through the '#'
                    // rewrite.
                    return Properties.Labels.client_date_naissance;
                case "AdjustGarantieFromRemovePreneur{0}":
                    // Reached from keys such as "AdjustGarantieFromRemovePreneur#..." after the
                    // rewrite above.
                    return Properties.Labels.preneur_titre_preneur;
                case "AdjustCoverageDuration":
                    // AdjustCoverageDuration shares protection_duree with DureeInferieureDureeMax
                    // further down.
                    return Properties.Labels.protection_duree;
                case "AdjustCoverageAmountMinMax":
                case "CoverageHasAmountMinMax":
                case "CoverageHasAmountMinMaxMaladieGrave":
                    // The three amount checks share the protection_montant field label. The
                    // Invalidite variant and the age-limit keys that follow get message titles
                    // instead.
                    return Properties.Labels.protection_montant;
                case "CoverageHasAmountMinMaxInvalidite":
                    // CoverageHasAmountMinMaxInvalidite takes the IPA0229 message title rather
                    // than the field label its sibling amount keys use.
                    return Properties.Labels.message_IPA0229_titre;
                case "LimiteAgeGRP_T65":
                case "LimiteAgeGRP_T75":
                case "LimiteAgeGRP_T75CPP":
                    // The three LimiteAgeGRP keys share the IPA0178 title, while
                    // GetValidationMessage gives them three different texts: IPA0178, IPA0180 and
                    // IPA0181.
                    return Properties.Labels.message_IPA0178_titre;
                case "JointCoverageWithSameInsured":
                    // JointCoverageWithSameInsured is titled with the protection_assure field
                    // label, and its text is IPA0025.
                    return Properties.Labels.protection_assure;
                case "AdjustEffectiveDateNullDate":
                    // AdjustEffectiveDateNullDate, the five keys right after it and several later
                    // date keys all resolve to produits_date_etablissement, so the title alone
                    // does not tell them apart.
                    return Properties.Labels.produits_date_etablissement;
                case "AdjustEffectiveDatePresentDayMinusSixMonth":
                case "PolicyHasEffectiveDatePresentDayMinusSixMonth":
                case "PolicyHasEffectiveDateNotProhibitedDays":
                case "AjustPolicyHasEffectiveDateNotProhibitedDays":
                case "PolicyDateEtablissementInvalideVU":
                    return Properties.Labels.produits_date_etablissement;
                case "PolicyHasMaxOwner":
                case "PolicyHasMaxOwner_ValiderPreneurSoloProprioUneEntreprise":
                case "PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielMaxPreneur":
                case "PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielPreneurEstAssure":
                    // The four PolicyHasMaxOwner keys share the IPA0019 title, whereas
                    // GetValidationMessage gives the three suffixed ones distinct texts: IPA0244,
                    // IPA0246 and IPA0247.
                    return Properties.Labels.message_IPA0019_titre;
                case "LimiteAgeCPP":
                    // LimiteAgeCPP and MaxPrestationsInvalidite map to the titles of their own
                    // texts, IPA0199 and IPA0204.
                    return Properties.Labels.message_IPA0199_titre;
                case "MaxPrestationsInvalidite":
                    return Properties.Labels.message_IPA0204_titre;
                case "ValiderIntegriteAvenants":
                    // ValiderIntegriteAvenants has a message text, IPA0208, but an empty title.
                    return string.Empty;
                // From here on, most keys map to the _titre label with the same IPA number as the
                // text GetValidationMessage returns for them. For example,
                // ValiderDuplicatsPeriodes gives message_IPA0212_titre here and message_IPA0212
                // there.
                case "ValiderNombreHeureTravailleesAssuranceSalaire":
                    return Properties.Labels.message_IPA0209_titre;
                case "ValiderNombreHeureTravailleesProprio":
                    return Properties.Labels.message_IPA0210_titre;
                case "ValiderDuplicatsPeriodes":
                    return Properties.Labels.message_IPA0212_titre;
                case "ValiderClasseProfessionX":
                    return Properties.Labels.message_IPA0217_titre;
                case "ValiderClasseProfessionCIProprio":
                    return Properties.Labels.message_IPA0218_titre;
                case "ValiderClasseProfessionCIAssSalaire":
                    return Properties.Labels.message_IPA0233_titre;
                case "ProfessionSelectionnee":
                    return Properties.Labels.message_IPA0219_titre;
                case "SoloProprioAvenantIPHeuresTravaillees":
                    return Properties.Labels.message_IPA0224_titre;
                case "SoloAssSalaireAvenantIPHeuresTravaillees":
                    return Properties.Labels.message_IPA0225_titre;
                case "InsuredJuvenilUwRiskClassChanged":
                    // InsuredJuvenilUwRiskClassChanged and InsuredRateChanged both use the
                    // client_statut field label.
                    return Properties.Labels.client_statut;
                case "AdjustEffectiveDateTooOld":
                    return Properties.Labels.produits_date_etablissement;
                case "AdjustDateEffectiveMAJ":
                    return Properties.Labels.produits_date_etablissement;
                case "DateEffectiveDifferenteDateDuJour":
                    return Properties.Labels.produits_date_etablissement;
                case "InsuredRateChanged":
                    return Properties.Labels.client_statut;
                case "PolicyHasDateEtablissementValidePourPropo":
                    return Properties.Labels.produits_date_etablissement;
                case "PolicyHasClientsValidesPourPropo":
                    return Properties.Labels.message_IPA0091_titre;
                case "PolicyHasEntreprisesValidesPourPropo":
                    // PolicyHasEntreprisesValidesPourPropo uses the IPA0290 title, separate from
                    // IPA0091 used for PolicyHasClientsValidesPourPropo.
                    return Properties.Labels.message_IPA0290_titre;
                case "PoliceNeContientPasDeProjectionPerso":
                    // PoliceNeContientPasDeProjectionPerso has a title. Its Rapport variant has no
                    // case here and gets the empty default, although its text is IPA0192.
                    return Properties.Labels.message_IPA0194_titre;
                case "CoverageHasInsuredUnderWritingClassValidePourPropo":
                    return Properties.Labels.message_IPA0136_titre;
                case "HorsLimitesMontantDepotVU":
                    // The VU deposit keys are titled with depot_* field labels rather than message
                    // titles. The two Coherence keys reuse the period and mode labels of the
                    // HorsLimites and Incoherence keys.
                    return Properties.Labels.depot_montant_depot;
                case "HorsLimitesDureeDepotVU":
                    return Properties.Labels.depot_periode_depot;
                case "HorsLimitesTauxImpotVU":
                    return Properties.Labels.depot_taux_impot;
                case "IncoherenceModeDepotVU":
                    return Properties.Labels.depot_mode_depot;
                case "CoherenceDureeDepotNbPeriodeDepotPersonnalise":
                    return Properties.Labels.depot_periode_depot;
                case "CoherenceModeDepotEtDepotPersonnalise":
                    return Properties.Labels.depot_mode_depot;
                case "ReductionAnnuelleAvecFrequenceDePaiementMensuelle":
                    return Properties.Labels.message_IPA0045_titre;
                case "CodePaiementAbregeInvalide":
                    return Properties.Labels.message_IPA0162_titre;
                case "TypeProtectionInvalidePourPaiementAbrege":
                case "AgeInvalidePaiementAbregeSpecifie":
                case "DureeInvalidePourPaiementAbrege":
                    // These three PaiementAbrege keys share the IPA0163 title, while
                    // GetValidationMessage gives them IPA0163, IPA0164 and IPA0165 respectively.
                    return Properties.Labels.message_IPA0163_titre;
                case "ParticipationMontantAssuranceTotalInvalide":
                    // ParticipationMontantAssuranceTotalInvalide uses title IPA0168, the same
                    // number as its text.
                    return Properties.Labels.message_IPA0168_titre;
                case "BesoinsDeProtectionCPPInvalide":
                    return Properties.Labels.message_IPA0200_titre;
                case "ProtectionsInvaliditeInvalide":
                    // ProtectionsInvaliditeInvalide shares the IPA0204 title with
                    // MaxPrestationsInvalidite above.
                    return Properties.Labels.message_IPA0204_titre;
                case "SurprimePermananteProtectionInvaliditeInvalide":
                    return Properties.Labels.message_IPA0206_titre;
                case "ValiderPeriodeAttenteCongeParentalProprio":
                    return Properties.Labels.message_IPA0220_titre;
                case "ValiderPeriodeAttenteFemmeEnceinte":
                    return Properties.Labels.message_IPA0221_titre;
                case "InvaliditeValiderPeriodeIndemnisation":
                    return Properties.Labels.message_IPA0215_titre;
                case "ValidationRegleIndemnisation2":
                    return Properties.Labels.message_IPA0214_titre;
                case "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple":
                case "AdjustInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple":
                    // The Adjust variant of this monthly-multiple rule has the same title as the
                    // plain check, and both also share the text IPA0213.
                    return Properties.Labels.message_IPA0213_titre;
                case "ValiderPeriodePPPH":
                    return Properties.Labels.message_IPA0222_titre;
                case "ValiderClasseProfesionnellePPPH":
                    return Properties.Labels.message_IPA0223_titre;
                case "PeriodeAttenteChoixHeuresSemaine2":
                    return Properties.Labels.message_IPA0227_titre;
                case "PeriodeAttenteChoixHeuresSemaine3":
                    return Properties.Labels.message_IPA0228_titre;
                case "ValiderSommeRenteMaximaleSansOAF":
                    return Properties.Labels.message_IPA0231_titre;
                case "ValiderSommeRenteMaximaleAvecOAF":
                    return Properties.Labels.message_IPA0232_titre;
                case "CombinaisonAvenantInvalidite":
                    return Properties.Labels.message_IPA0234_titre;
                case "RevenuMinMaxAssuranceSalaire":
                    return Properties.Labels.message_IPA0235_titre;
                case "RevenuMinMaxEssentiel":
                    return Properties.Labels.message_IPA0236_titre;
                case "Accident24hRegimeIndemnisation":
                    // Accident24hRegimeIndemnisation and ClasseProfessionnelleRegimeIndemnisation
                    // use titles IPA0141 and IPA0167, the same numbers as their texts.
                    return Properties.Labels.message_IPA0141_titre;
                case "ClasseProfessionnelleRegimeIndemnisation":
                    return Properties.Labels.message_IPA0167_titre;
                case "ValiderSommeRenteMaximaleSelonRevenu":
                    return Properties.Labels.message_IPA0237_titre;
                case "ValiderSommeRenteMoinsDe120jours":
                    return Properties.Labels.message_IPA0238_titre;
                case "PeriodeIndemnisationAssureEnceinte":
                    return Properties.Labels.message_IPA0243_titre;
                case "PreneurEntreprisePeriodeIndemnisation":
                    return Properties.Labels.message_IPA0248_titre;
                case "PolicyHasMaxOwner_ValiderPreneurEntrepriseGRP":
                    // PolicyHasMaxOwner_ValiderPreneurEntrepriseGRP has its own IPA0249 title,
                    // unlike the four PolicyHasMaxOwner keys grouped under IPA0019.
                    return Properties.Labels.message_IPA0249_titre;
                case "ValiderSommeRenteSoloEssentiel":
                    return Properties.Labels.message_IPA0251_titre;
                case "ValiderSommeRenteMinimale":
                    return Properties.Labels.message_IPA0252_titre;
                case "InvaliditeSoloEssentielValiderPeriodeIndemnisation":
                    return Properties.Labels.message_IPA0253_titre;
                case "InvaliditeSoloEssentielAccident24H":
                    return Properties.Labels.message_IPA0254_titre;
                case "InvaliditeGrpRegroupementContrat":
                    return Properties.Labels.message_IPA0255_titre;
                case "MMAProfessionsARisque":
                    return Properties.Labels.message_IPA0256_titre;
                case "PeriodeAttenteSoloEssentiel":
                    return Properties.Labels.message_IPA0257_titre;
                case "PeriodeIndemnisationSoloEssentiel":
                    return Properties.Labels.message_IPA0258_titre;
                case "RenteMensuelleSoloEssentiel":
                    return Properties.Labels.message_IPA0259_titre;
                case "PeriodeIndemnisationClasseProfessionnelle":
                    return Properties.Labels.message_IPA0260_titre;
                case "PeriodeIndemnisationAgeAssureAccident":
                    return Properties.Labels.message_IPA0261_titre;
                case "PeriodeIndemnisationAgeAssureMaladie":
                    return Properties.Labels.message_IPA0262_titre;
                case "ValiderAvenantsTravailDomicileSOLOSalaire":
                    return Properties.Labels.message_IPA0275_titre;
                case "ValiderAvenantsTravailDomicileSOLOProprio":
                    return Properties.Labels.message_IPA0278_titre;
                case "SoinsSanteAssureDoublon":
                    // Title and text numbers match for every key from SoinsSanteAssureDoublon
                    // through CriteresAdmissibilite, even where the numbers run out of order, such
                    // as IPA0268 after IPA0271.
                    return Properties.Labels.message_IPA0265_titre;
                case "SituationFamilialePresenceEnfant":
                    return Properties.Labels.message_IPA0266_titre;
                case "EnfantsTousAssures":
                    return Properties.Labels.message_IPA0267_titre;
                case "SoinsSanteRegimeEtenduAvenantMedicament":
                    return Properties.Labels.message_IPA0270_titre;
                case "SoinsSanteHorsQuebecRegimeAvenantIdentique":
                    return Properties.Labels.message_IPA0271_titre;
                case "AgeEnfantsCotationSpeciale":
                    return Properties.Labels.message_IPA0268_titre;
                case "AdmissibiliteAssurePrincipalSoinsSante":
                    return Properties.Labels.message_IPA0272_titre;
                case "AdmissibiliteAssureConjointSoinsSante":
                    // The principal and conjoint eligibility keys share the IPA0272 title, and
                    // they also share that text in GetValidationMessage.
                    return Properties.Labels.message_IPA0272_titre;
                case "CriteresAdmissibilite":
                    return Properties.Labels.message_IPA0276_titre;
                case "NouvellePropoExiste":
                    // NouvellePropoExiste gets the plain IPA0289 title. Only its text is formatted
                    // with the app setting and the '@' value.
                    return Properties.Labels.message_IPA0289_titre;
                case "InsuredCovOptionCombinaisonNotValid":
                    return Properties.Labels.message_IPA0031_titre;
                case "CoverageSolveOnlyOneCoverage":
                case "CoverageDurationMaximum":
                case "Police_A_GAE_ET_EPI":
                    // Three keys share the IPA0154 title. In GetValidationMessage only
                    // Police_A_GAE_ET_EPI returns IPA0154, while the other two return fixed
                    // literal texts.
                    return Properties.Labels.message_IPA0154_titre;
                case "UneSeule_AC_OU_FR_ParAssure":
                    return Properties.Labels.message_IPA0158_titre;
                case "Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR":
                    return Properties.Labels.message_IPA0166_titre;
                case "SurprimeAvecOAF":
                    return Properties.Labels.message_IPA0226_titre;
                case "ValiderMontantOAF":
                    return Properties.Labels.message_IPA0230_titre;
                case "JuvenileInsuredCoveragesTotalAmount":
                    // From JuvenileInsuredCoveragesTotalAmount down, many checks return an empty
                    // title even though GetValidationMessage gives each of them a text. For
                    // example, JuvenileInsuredCoveragesTotalAmount has IPA0046.
                    return string.Empty;
                case "CotationSpecialeCodeDePlanValide":
                    // CotationSpecialeCodeDePlanValide is titled with IPA0094, the number of its
                    // text.
                    return Properties.Labels.message_IPA0094_titre;
                case "CoverageHasMinMaxInsuredCount":
                case "JointCoverageHasUniqueInsured":
                case "PolicyHasChildrenNotInCovOption":
                    // CoverageHasMinMaxInsuredCount, JointCoverageHasUniqueInsured and
                    // PolicyHasChildrenNotInCovOption fall through to one empty title. Their texts
                    // are IPA0049, IPA0025 and IPA0053.
                    return string.Empty;
                case "CoverageInsuredAgeIsEligible":
                    return string.Empty;
                case "CoverageInsuredPreferentialOfferIsEligible":
                    return string.Empty;
                case "PreferentialOfferIsValid":
                    return string.Empty;
                case "CoverageProducCodeIsValid":
                case "InsuredCoverageClassPrefIsValid":
                    // CoverageProducCodeIsValid and InsuredCoverageClassPrefIsValid share an empty
                    // title, and both return message_IPA0051 in GetValidationMessage.
                    return string.Empty;
                case "CoverageUnderWritingClassIsValid":
                    return string.Empty;
                case "PourcentageSurprimeEntreMinEtMax":
                    return string.Empty;
                case "MontantSurprimeEntreMinEtMax":
                    return string.Empty;
                case "DureeSurprimeEntreMinEtMax":
                    return string.Empty;
                case "CoherenceDureeMontant":
                    return string.Empty;
                case "TypeProtectionCoherence":
                    return string.Empty;
                case "CoherenceClassPref":
                    return string.Empty;
                case "SurprimeClassePreferentielle":
                    return string.Empty;
                case "SurprimeExoDernierDeces":
                    return string.Empty;
                case "MontantProduitSpecifiqueTropPetit":
                    return string.Empty;
                case "InsuredCoverageHasIsEligibleForCovProducts":
                case "InsuredCoverageHasValidAgeForCovProducts":
                case "InsuredCoverageHasValidGenderForCovProducts":
                case "InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts":
                    // The four InsuredCoverageHas keys return an empty title, while their texts
                    // differ: IPA0061, IPA0017, IPA0057 and IPA0058.
                    return string.Empty;
                case "OptionSantePourcentageSurprimeEntreMinEtMax":
                    return string.Empty;
                case "OptionAutonomieMontantDoitEtreDuBonMultiple":
                case "AdjustOptionAutonomieMontantDoitEtreDuBonMultiple":
                    // The Adjust variant of the OptionAutonomie multiple rule shares the plain
                    // key's IPA0125 title.
                    return Properties.Labels.message_IPA0125_titre;
                case "OptionAutonomieMontantMinMax":
                    return Properties.Labels.message_IPA0126_titre;
                case "OptionAutonomieMontantMinProtection":
                    return Properties.Labels.message_IPA0127_titre;
                case "OptionAutonomieSurprimeProtection":
                    return Properties.Labels.message_IPA0128_titre;
                case "OptionAutonomieMontantTotal":
                    return Properties.Labels.message_IPA0135_titre;
                case "MaladieGraveUneSeuleOptionGAVouGRPD":
                    // The two MaladieGrave option keys get IPA0185 and IPA0197 titles, matching
                    // their texts.
                    return Properties.Labels.message_IPA0185_titre;
                case "MaladieGraveUneSeuleOptionAutonomieOuSante":
                    return Properties.Labels.message_IPA0197_titre;
                case "CottationSpecialePourcentageAjustementPrimeMinMax":
                    // The three CottationSpeciale ajustement keys return an empty title.
                    // GetValidationMessage maps them to IPA0081, IPA0082 and IPA0083.
                    return string.Empty;
                case "CottationSpecialeDureeAjustementPrimeMinMax":
                    return string.Empty;
                case "CottationSpecialePoucentageAjustementCommissionMinMax":
                    return string.Empty;
                case "EstTransformationModifie":
                    // The three EstTransformationModifie keys use titles IPA0085, IPA0195 and
                    // IPA0203, matching their texts.
                    return Properties.Labels.message_IPA0085_titre;
                case "EstTransformationModifieMG":
                    return Properties.Labels.message_IPA0195_titre;
                case "EstTransformationModifiePAR":
                    return Properties.Labels.message_IPA0203_titre;
                case "OptionalBenefitAmountNotInLimits":
                    // OptionalBenefitAmountNotInLimits is titled with the guarantee amount-column
                    // label. Its text is IPA0159, the same text AdjustAccidentalDeathAmountMinimum
                    // gets, although that key is titled IPA0159_titre.
                    return Properties.Labels.garantie_complementaire_colonne_montant;
                case "AdjustAccidentalDeathAmountMinimum":
                    return Properties.Labels.message_IPA0159_titre;
                case "Validation402MinPlusGrandQueMax":
                    // Validation402MinPlusGrandQueMax uses IPA0193 for both its title and its
                    // text.
                    return Properties.Labels.message_IPA0193_titre;
                case "OptionalBenefitAmountNotValid":
                    // OptionalBenefitAmountNotValid has no title. Its text is IPA0054, which it
                    // shares with ValiderIntegriteMontantOAF.
                    return string.Empty;
                case "AssureNeContientPasSurprimeEtGarantiAssurabilite":
                    // Every key from AssureNeContientPasSurprimeEtGarantiAssurabilite through
                    // GAE_Preneur_Entreprise uses a title with the same number as its text.
                    return Properties.Labels.message_IPA0062_titre;
                case "GarantieNonAdmissibleSelonProtections":
                    return Properties.Labels.message_IPA0202_titre;
                case "AssureContient_OA_ET_GAE":
                    return Properties.Labels.message_IPA0155_titre;
                case "AssureContient_OS_ET_GAE":
                    return Properties.Labels.message_IPA0156_titre;
                case "LimiteMaxGarantieAC":
                    return Properties.Labels.message_IPA0160_titre;
                case "LimiteMinGarantieAC":
                    return Properties.Labels.message_IPA0161_titre;
                case "UneSeule_GA_OU_GAE_ParAssure_NON_Valide":
                    return Properties.Labels.message_IPA0042_titre;
                case "GAE_Preneur_Entreprise":
                    return Properties.Labels.message_IPA0157_titre;
                case "CoverageTypeIsInvalid":
                    // CoverageTypeIsInvalid has an empty title. Its text is IPA0071, the same text
                    // SurprimeExoDernierDeces gets.
                    return string.Empty;
                case "OptionSanteMontantParAssureMinMax":
                    return string.Empty;
                case "CoverageOptionSanteMontantParProtectionMinMax":
                    return string.Empty;
                case "OptionAdmissibiliteAssure":
                    return string.Empty;
                case "AdjustDepotCompteTransitoire":
                case "DepotCompteTransitoire":
                    // AdjustDepotCompteTransitoire and DepotCompteTransitoire share the
                    // placements_taux_compte_transitoire label, and they also share text IPA0119.
                    return Properties.Labels.placements_taux_compte_transitoire;
                case "AdjustHorsLimitesMontantDepotVU":
                    // The Adjust variants of the HorsLimites deposit keys take the same depot_*
                    // labels as the plain keys above.
                    return Properties.Labels.depot_montant_depot;
                case "AdjustHorsLimitesDureeDepotVU":
                    return Properties.Labels.depot_periode_depot;
                case "AdjustDepotMinMaxTauxImpotFinal":
                    return Properties.Labels.depot_taux_impot;
                case "AdjustDepotRendementInitial":
                case "DepotRendementInitial":
                    // AdjustDepotRendementInitial and DepotRendementInitial share this title and
                    // the text IPA0120. The two DureeRendement keys below likewise share a title
                    // and IPA0121.
                    return Properties.Labels.placements_taux_rendement_initial;
                case "AdjustDepotDureeRendement":
                case "DepotDureeRendement":
                    return Properties.Labels.placements_taux_rendement_initial_duree;
                case "AdjustDepotMinMaxTauxRendementFinal":
                case "AdjustDepotRendementFinal":
                case "DepotMinMaxTauxRendementFinal":
                case "DepotRendementFinal":
                    // These four keys share one title, while GetValidationMessage splits them: the
                    // two MinMaxTauxRendementFinal keys get IPA0122 and the two RendementFinal
                    // keys get IPA0123.
                    return Properties.Labels.placements_taux_rendement_final;
                case "CoherenceDureesVFDureesProjection":
                    // CoherenceDureesVFDureesProjection uses the modal title label, and its text
                    // is IPA0132.
                    return Properties.Labels.depot_titre_modale_versement_forf_retrait;
                case "MontantVersementForfaitaire":
                    return Properties.Labels.depot_versement_forfaitaire;
                case "MontantVersementRetrait":
                    return Properties.Labels.depot_colonne_montant_retrait;
                case "RepartitionPlacementIdentiqueParDefaut":
                    // The seven RepartitionPlacement keys each map to the title with the same
                    // number as their text, from IPA0137 to IPA0149.
                    return Properties.Labels.message_IPA0137_titre;
                case "RepartitionPlacementTotal":
                    return Properties.Labels.message_IPA0138_titre;
                case "RepartitionPlacementFondDouble":
                    return Properties.Labels.message_IPA0139_titre;
                case "RepartitionPlacementAucunFond":
                    return Properties.Labels.message_IPA0140_titre;
                case "RepartitionPlacementPlacementAZero":
                    return Properties.Labels.message_IPA0142_titre;
                case "RepartitionPlacementLimitePlacementMax":
                    return Properties.Labels.message_IPA0146_titre;
                case "RepartitionPlacementPresenceFondIndiciel":
                    return Properties.Labels.message_IPA0149_titre;
                case "DureeInferieureDureeMax":
                    // DureeInferieureDureeMax reuses the protection_duree field label, as
                    // AdjustCoverageDuration does, though its text is IPA0153.
                    return Properties.Labels.protection_duree;
                case "InvalidAssuresVieUniverselle":
                    // InvalidAssuresVieUniverselle uses IPA0115 for both its title and its text.
                    return Properties.Labels.message_IPA0115_titre;
                case "CalculRetourneMontantEXOTropGrand":
                    // CalculRetourneMontantEXOTropGrand uses IPA0169 for both its title and its
                    // text.
                    return Properties.Labels.message_IPA0169_titre;
                case "MontantTotalMGAgeMineur":
                case "MontantTotalMGAgeAdulte":
                    // The minor and adult total-amount keys share IPA0188 for both title and text.
                    return Properties.Labels.message_IPA0188_titre;
                case "UneSeuleProtectionEnStandalone":
                    return Properties.Labels.message_IPA0190_titre;
                case "NombrePreneursCPP":
                    // NombrePreneursCPP uses IPA0191 for both its title and its text.
                    return Properties.Labels.message_IPA0191_titre;
                case "ValiderSituationEmploiVSAssuranceEmploi":
                    // The last three keys, ValiderSituationEmploiVSAssuranceEmploi,
                    // ValiderSituationEmploi and AdmissibiliteSoloEssentiel, match their texts
                    // IPA0241, IPA0242 and IPA0250.
                    return Properties.Labels.message_IPA0241_titre;
                case "ValiderSituationEmploi":
                    return Properties.Labels.message_IPA0242_titre;
                case "AdmissibiliteSoloEssentiel":
                    return Properties.Labels.message_IPA0250_titre;
                default:
                    // An unlisted key gets a title only if it contains "message.IPA". The key plus
                    // ".titre" is looked up, and an empty string is returned when the lookup gives
                    // null or equals that requested name itself. For "message.IPA0300" the name
                    // looked up is "message.IPA0300.titre". Keys without "message.IPA" always get
                    // an empty string. GetLabel is called up to three times with the same name.
                    return validationMessageKey.Contains("message.IPA") ? ResourceHelper.GetLabel(validationMessageKey + ".titre") == null || ResourceHelper.GetLabel(validationMessageKey + ".titre") == validationMessageKey + ".titre" ? "" : ResourceHelper.GetLabel(validationMessageKey + ".titre") : string.Empty;
            }
        }

        /// <summary>
        /// Permet de mapper le code du message de validation à son message explicatif
        /// </summary>
        /// <param name="validationMessageKey">le code du message de validation</param>
        /// <returns>message explicatif de la validation (description)</returns>
        public static string GetValidationMessage(string validationMessageKey)
        {
            // Holds the text after the first '#' and stays empty for keys without '#'. Only the
            // two "{0}" guarantee cases below insert it into their message.
            string montantRenteErrone = "";

            //Extraction des codes globaux GT, Case et montant erroné pour rente de soins de santé
            if (validationMessageKey.Contains("#"))
            {
                // For "AdjustGarantieFromInsuredAge#250" the parts are
                // "AdjustGarantieFromInsuredAge" and "250", so the amount is kept and the key
                // becomes "AdjustGarantieFromInsuredAge{0}". Text after a second '#' is dropped,
                // and a trailing '#' leaves the amount empty.
                var messageParts = validationMessageKey.Split('#');
                montantRenteErrone = messageParts[1];
                // This is the same rewrite used by GetValidationFieldTag and
                // GetValidationMessageCode, so one raw key reaches the corresponding cases in all
                // three methods.
                validationMessageKey = messageParts[0] + "{0}";
            }

            // Holds the text after the first '@'. Only NouvellePropoExiste uses it, and it stays
            // empty when the key has no '@'.
            string mail = "";

            // Runs after the '#' handling and works on the key that step produced. Anything after
            // a second '@' is dropped.
            if (validationMessageKey.Contains("@"))
            {
                var messageParts = validationMessageKey.Split('@');
                mail = messageParts[1];
                validationMessageKey = messageParts[0];
            }

            // Matches the stripped key exactly and returns localized text. Several keys share one
            // label, so the returned text does not identify the key.
            switch (validationMessageKey)
            {
                case "AdjustFirstNameCannotBeEmpty":
                case "AdjustLastNameCannotBeEmpty":
                    // The first-name and last-name keys share IPA0002, which
                    // InsuredMustHaveLastName and InsuredMustHaveFirstName also return further
                    // down.
                    return Properties.Labels.message_IPA0002;
                case "AdjustEntrepriseRaisonSocialeCannotBeEmpty":
                    // The company-name key returns IPA0009, also returned for
                    // EntrepriseRaisonSocialeNomCannotBeEmpty.
                    return Properties.Labels.message_IPA0009;
                case "AdjustBirthDateFutureDate":
                    // AdjustBirthDateFutureDate and InsuredBirthDateMinimumDBDate both return
                    // IPA0010, while AdjustBirthDateMinimumDBDate returns IPA0014.
                    return Properties.Labels.message_IPA0010;
                case "AdjustBirthDateNullDate":
                case "AdjustBirthDateMinimumDBDate":
                    return Properties.Labels.message_IPA0014;
                case "AdjustCoverageAmountMinMax":
                    return Properties.Labels.message_IPA0018;
                case "AdjustCoverageAmountMinMaxMaladieGrave":
                    // AdjustCoverageAmountMinMaxMaladieGrave shares IPA0184 with
                    // CoverageHasAmountMinMaxMaladieGrave. GetValidationFieldTag has no case for
                    // the Adjust key, so its title is empty.
                    return Properties.Labels.message_IPA0184;
                case "AdjustCoverageDuration":
                    return Properties.Labels.message_IPA0097;
                case "AdjustCoverageOptionSanteNonAdmissible":
                // AdjustOptionFromInsuredAge{0}, reached through the '#' rewrite, returns IPA0075
                // unformatted, so the value after '#' is not shown for it.
                case "AdjustOptionFromInsuredAge{0}":
                    return Properties.Labels.message_IPA0075;
                case "AdjustCoverageNonAdmissibleInvalidite":
                case "AdmissibiliteAvenantSoinsSante":
                    return Properties.Labels.message_IPA0030;
                case "AdjustEffectiveDatePresentDayMinusSixMonth":
                    return Properties.Labels.message_IPA0012;
                case "AdjustGarantieFromInsuredAge{0}":
                case "AdjustGarantieFromRemovePreneur{0}":
                    // Inserts the value taken after '#' into the {0} placeholder of the IPA0030
                    // text, so "AdjustGarantieFromRemovePreneur#X" gives that text with X in place
                    // of {0}. A key given without '#' never matches these placeholder cases. If
                    // the label held a placeholder beyond {0}, string.Format would throw a
                    // FormatException.
                    return string.Format(Properties.Labels.message_IPA0030, montantRenteErrone);
                case "AjustPolicyHasEffectiveDateNotProhibitedDays":
                    // AjustPolicyHasEffectiveDateNotProhibitedDays and
                    // PolicyHasEffectiveDateNotProhibitedDays share IPA0044.
                    return Properties.Labels.message_IPA0044;
                case "InsuredJuvenilUwRiskClassChanged":
                    return Properties.Labels.message_IPA0055;
                case "AdjustEffectiveDateTooOld":
                    return Properties.Labels.message_IPA0093;
                case "AdjustProtectionPlusDisponible":
                    return Properties.Labels.message_IPA0101;
                case "AdjustProtectionRemplacee":
                    // AdjustProtectionPlusDisponible and AdjustProtectionRemplacee return IPA0101
                    // and IPA0100. Neither has a case in GetValidationFieldTag, so their titles
                    // are empty.
                    return Properties.Labels.message_IPA0100;
                case "AdjustOptionAutonomieMontantDoitEtreDuBonMultiple":
                    return Properties.Labels.message_IPA0125;
                case "AdjustOptionAutonomieMontantMinMax":
                    return Properties.Labels.message_IPA0126;
                case "SuppressionOptionSurChangementMontantProtection":
                    return Properties.Labels.message_IPA0147;
                case "AdjustDateEffectiveMAJ":
                    return Properties.Labels.message_IPA0099;
                case "AdjustMAJFondPlacement":
                    return Properties.Labels.message_IPA0148;
                case "AdjustSupprimerFond":
                    return Properties.Labels.message_IPA0143;
                case "AdjustHorsLimitesMontantDepotVU":
                    // The Adjust and plain HorsLimites deposit keys share their texts: IPA0113 for
                    // the amount and IPA0110 for the duration.
                    return Properties.Labels.message_IPA0113;
                case "AdjustHorsLimitesDureeDepotVU":
                    return Properties.Labels.message_IPA0110;
                case "CaseNameIsEmpty":
                    // Returns a fixed French literal instead of a Properties.Labels entry, so this
                    // text does not follow the resource culture.
                    return "Validation, le nom du portefolio n'est pas valide.";
                case "PoliceMontantDepasseMaximum":
                    return Properties.Labels.message_IPA0098;
                case "InvalidAssuresVieUniverselle":
                    return Properties.Labels.message_IPA0115;
                case "HorsLimitesMontantDepotVU":
                    return Properties.Labels.message_IPA0113;
                case "HorsLimitesDureeDepotVU":
                    return Properties.Labels.message_IPA0110;
                case "HorsLimitesTauxImpotVU":
                    return Properties.Labels.message_IPA0112;
                case "IncoherenceModeDepotVU":
                    return Properties.Labels.message_IPA0116;
                case "CoherenceDureeDepotNbPeriodeDepotPersonnalise":
                    return Properties.Labels.message_IPA0117;
                case "CoherenceModeDepotEtDepotPersonnalise":
                    return Properties.Labels.message_IPA0118;
                case "ReductionAnnuelleAvecFrequenceDePaiementMensuelle":
                    return Properties.Labels.message_IPA0045;
                case "CodePaiementAbregeInvalide":
                    return Properties.Labels.message_IPA0162;
                case "TypeProtectionInvalidePourPaiementAbrege":
                    return Properties.Labels.message_IPA0163;
                case "AgeInvalidePaiementAbregeSpecifie":
                    return Properties.Labels.message_IPA0164;
                case "DureeInvalidePourPaiementAbrege":
                    return Properties.Labels.message_IPA0165;
                case "ParticipationMontantAssuranceTotalInvalide":
                    return Properties.Labels.message_IPA0168;
                case "PolicyHasEffectiveDatePresentDayMinusSixMonth":
                    return Properties.Labels.message_IPA0012;
                case "PolicyHasEffectiveDateNotProhibitedDays":
                    return Properties.Labels.message_IPA0044;
                case "PolicyHasDateEtablissementValidePourPropo":
                    return Properties.Labels.message_IPA0090;
                case "PolicyHasClientsValidesPourPropo":
                    return Properties.Labels.message_IPA0091;
                case "PolicyHasEntreprisesValidesPourPropo":
                    return Properties.Labels.message_IPA0290;
                case "PoliceNeContientPasDeProjectionPersoRapport":
                    return Properties.Labels.message_IPA0192;
                case "PoliceNeContientPasDeProjectionPerso":
                    return Properties.Labels.message_IPA0194;
                case "CoverageHasInsuredUnderWritingClassValidePourPropo":
                    return Properties.Labels.message_IPA0136;
                case "DateEffectiveDifferenteDateDuJour":
                    return Properties.Labels.message_IPA0043;
                case "OptionAutonomieMontantTotal":
                    return Properties.Labels.message_IPA0135;
                case "PolicyEffectiveDateAgeMinimumDate":
                    // This text is also a fixed literal rather than a label.
                    return "Validation de la police: Date effective";
                case "RetourCalculEnErreur":
                    return Properties.Labels.message_IPA0087;
                case "PolicyHasMinPremiumAmountYearly":
                    return Properties.Labels.message_IPA0039;
                case "PolicyHasMinPremiumAmountModale":
                    return Properties.Labels.message_IPA0040;
                case "CalculRetourneMontantEXOTropGrand":
                    return Properties.Labels.message_IPA0169;
                case "PolicyHasMinInsured":
                    return Properties.Labels.message_IPA0056;
                case "PolicyHasMaxInsured":
                    return Properties.Labels.message_IPA0050;
                case "PolicyHasMaxEntreprise":
                    return Properties.Labels.message_IPA0034;
                case "PolicyHasMaxInsuredEntreprise":
                    return Properties.Labels.message_IPA0033;
                case "PolicyHasMinCoverages":
                    return Properties.Labels.message_IPA0028;
                case "PolicyHasMaxCoverages":
                    return Properties.Labels.message_IPA0035;
                case "PolicyHasMaxOwner":
                    return Properties.Labels.message_IPA0019;
                case "PolicyHasMaxOwner_ValiderPreneurSoloProprioUneEntreprise":
                    return Properties.Labels.message_IPA0244;
                case "PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielMaxPreneur":
                    return Properties.Labels.message_IPA0246;
                case "PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielPreneurEstAssure":
                    return Properties.Labels.message_IPA0247;
                case "NombrePreneursCPP":
                    return Properties.Labels.message_IPA0191;
                case "PolicyHasMinOwner":
                    return Properties.Labels.message_IPA0020;
                case "PolicyHasMinChildCoveragesOnChildCovOption":
                    return Properties.Labels.message_IPA0047;
                case "PolicyHasMaxChildCoveragesOnChildCovOption":
                    return Properties.Labels.message_IPA0052;
                case "PolicyHasChildrenNotInCovOption":
                    return Properties.Labels.message_IPA0053;
                case "PolicyOwnerAreLigit":
                    // PolicyOwnerAreLigit gives an empty message. GetValidationFieldTag has no
                    // case for it either, and its default returns an empty title.
                    return string.Empty;
                case "CoherenceDureesVFDureesProjection":
                    return Properties.Labels.message_IPA0132;
                case "MontantVersementForfaitaire":
                    return Properties.Labels.message_IPA0133;
                case "MontantVersementRetrait":
                    return Properties.Labels.message_IPA0134;
                case "RepartitionPlacementIdentiqueParDefaut":
                    return Properties.Labels.message_IPA0137;
                case "RepartitionPlacementTotal":
                    return Properties.Labels.message_IPA0138;
                case "RepartitionPlacementFondDouble":
                    return Properties.Labels.message_IPA0139;
                case "RepartitionPlacementAucunFond":
                    return Properties.Labels.message_IPA0140;
                case "RepartitionPlacementPlacementAZero":
                    return Properties.Labels.message_IPA0142;
                case "RepartitionPlacementLimitePlacementMax":
                    return Properties.Labels.message_IPA0146;
                case "RepartitionPlacementPresenceFondIndiciel":
                    return Properties.Labels.message_IPA0149;
                case "DureeInferieureDureeMax":
                    return Properties.Labels.message_IPA0153;
                case "PolicyDateEtablissementInvalideVU":
                    // PolicyDateEtablissementInvalideVU shares IPA0012 with the two
                    // PresentDayMinusSixMonth keys.
                    return Properties.Labels.message_IPA0012;
                case "PresenceProduitCPP":
                    return Properties.Labels.message_IPA0189;
                case "LimiteAgeCPP":
                    return Properties.Labels.message_IPA0199;
                case "MaxPrestationsInvalidite":
                    return Properties.Labels.message_IPA0204;
                case "ValiderIntegriteAvenants":
                    return Properties.Labels.message_IPA0208;
                case "ValiderNombreHeureTravailleesAssuranceSalaire":
                    return Properties.Labels.message_IPA0209;
                case "ValiderNombreHeureTravailleesProprio":
                    return Properties.Labels.message_IPA0210;
                case "ValiderDuplicatsPeriodes":
                    return Properties.Labels.message_IPA0212;
                case "ValiderClasseProfessionX":
                    return Properties.Labels.message_IPA0217;
                case "ValiderClasseProfessionCIProprio":
                    return Properties.Labels.message_IPA0218;
                case "ValiderClasseProfessionCIAssSalaire":
                    return Properties.Labels.message_IPA0233;
                case "ProfessionSelectionnee":
                    return Properties.Labels.message_IPA0219;
                case "EnPlateformeInvalidite":
                    // EnPlateformeInvalidite has a text, IPA0216, but no case in
                    // GetValidationFieldTag.
                    return Properties.Labels.message_IPA0216;
                case "ValiderPeriodeAttenteCongeParentalProprio":
                    return Properties.Labels.message_IPA0220;
                case "ValiderPeriodeAttenteFemmeEnceinte":
                    return Properties.Labels.message_IPA0221;
                case "SoloProprioAvenantIPHeuresTravaillees":
                    return Properties.Labels.message_IPA0224;
                case "SoloAssSalaireAvenantIPHeuresTravaillees":
                    return Properties.Labels.message_IPA0225;
                case "InvaliditeValiderPeriodeIndemnisation":
                    return Properties.Labels.message_IPA0215;
                case "ValidationRegleIndemnisation2":
                    return Properties.Labels.message_IPA0214;
                case "InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple":
                case "AdjustInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple":
                    return Properties.Labels.message_IPA0213;
                case "ValiderPeriodePPPH":
                    return Properties.Labels.message_IPA0222;
                case "ValiderClasseProfesionnellePPPH":
                    return Properties.Labels.message_IPA0223;
                case "PeriodeAttenteChoixHeuresSemaine2":
                    return Properties.Labels.message_IPA0227;
                case "PeriodeAttenteChoixHeuresSemaine3":
                    return Properties.Labels.message_IPA0228;
                case "ValiderSommeRenteMaximaleSansOAF":
                    return Properties.Labels.message_IPA0231;
                case "ValiderSommeRenteMaximaleAvecOAF":
                    return Properties.Labels.message_IPA0232;
                case "CombinaisonAvenantInvalidite":
                    return Properties.Labels.message_IPA0234;
                case "RevenuMinMaxAssuranceSalaire":
                    return Properties.Labels.message_IPA0235;
                case "RevenuMinMaxEssentiel":
                    return Properties.Labels.message_IPA0236;
                case "Accident24hRegimeIndemnisation":
                    return Properties.Labels.message_IPA0141;
                case "ClasseProfessionnelleRegimeIndemnisation":
                    return Properties.Labels.message_IPA0167;
                case "ValiderSommeRenteMaximaleSelonRevenu":
                    return Properties.Labels.message_IPA0237;
                case "ValiderSommeRenteMoinsDe120jours":
                    return Properties.Labels.message_IPA0238;
                case "PeriodeIndemnisationAssureEnceinte":
                    return Properties.Labels.message_IPA0243;
                case "PreneurEntreprisePeriodeIndemnisation":
                    return Properties.Labels.message_IPA0248;
                case "PolicyHasMaxOwner_ValiderPreneurEntrepriseGRP":
                    return Properties.Labels.message_IPA0249;
                case "ValiderSommeRenteSoloEssentiel":
                    return Properties.Labels.message_IPA0251;
                case "ValiderSommeRenteMinimale":
                    return Properties.Labels.message_IPA0252;
                case "InvaliditeSoloEssentielValiderPeriodeIndemnisation":
                    return Properties.Labels.message_IPA0253;
                case "InvaliditeSoloEssentielAccident24H":
                    return Properties.Labels.message_IPA0254;
                case "InvaliditeGrpRegroupementContrat":
                    return Properties.Labels.message_IPA0255;
                case "ValiderIntegriteMontantOAF":
                    return Properties.Labels.message_IPA0054;
                case "MMAProfessionsARisque":
                    return Properties.Labels.message_IPA0256;
                case "PeriodeAttenteSoloEssentiel":
                    return Properties.Labels.message_IPA0257;
                case "PeriodeIndemnisationSoloEssentiel":
                    return Properties.Labels.message_IPA0258;
                case "RenteMensuelleSoloEssentiel":
                    return Properties.Labels.message_IPA0259;
                case "PeriodeIndemnisationClasseProfessionnelle":
                    return Properties.Labels.message_IPA0260;
                case "PeriodeIndemnisationAgeAssureAccident":
                    return Properties.Labels.message_IPA0261;
                case "PeriodeIndemnisationAgeAssureMaladie":
                    return Properties.Labels.message_IPA0262;
                case "ValiderAvenantsTravailDomicileSOLOSalaire":
                    return Properties.Labels.message_IPA0275;
                case "ValiderAvenantsTravailDomicileSOLOProprio":
                    return Properties.Labels.message_IPA0278;
                case "ValiderIntegritePeriodeIndemnisation":
                    // The ValiderIntegritePeriodeIndemnisation and ValiderIntegritePeriodeAttente
                    // keys map to IPA0037 and IPA0245, and neither has a title case.
                    return Properties.Labels.message_IPA0037;
                case "ValiderIntegritePeriodeAttente":
                    return Properties.Labels.message_IPA0245;
                case "SoinsSanteAssureDoublon":
                    return Properties.Labels.message_IPA0265;
                case "SituationFamilialePresenceEnfant":
                    return Properties.Labels.message_IPA0266;
                case "EnfantsTousAssures":
                    return Properties.Labels.message_IPA0267;
                case "SoinsSanteRegimeEtenduAvenantMedicament":
                    return Properties.Labels.message_IPA0270;
                case "SoinsSanteHorsQuebecRegimeAvenantIdentique":
                    return Properties.Labels.message_IPA0271;
                case "AgeEnfantsCotationSpeciale":
                    return Properties.Labels.message_IPA0268;
                case "AdmissibiliteAssurePrincipalSoinsSante":
                    return Properties.Labels.message_IPA0272;
                case "AdmissibiliteAssureConjointSoinsSante":
                    return Properties.Labels.message_IPA0272;
                case "CriteresAdmissibilite":
                    return Properties.Labels.message_IPA0276;
                case "NouvellePropoExiste":
                    // Fills {0} in the IPA0289 text with the Url_Nouvelle_Propo app setting and
                    // {1} with the text after '@'. A missing setting reads as null and is
                    // formatted as empty. A key sent without '@' leaves {1} empty.
                    return string.Format(Properties.Labels.message_IPA0289, System.Configuration.ConfigurationManager.AppSettings["Url_Nouvelle_Propo"], mail);
                case "InsuredMustHaveLastName":
                    return Properties.Labels.message_IPA0002;
                case "InsuredMustHaveFirstName":
                    return Properties.Labels.message_IPA0002;
                case "InsuredMustHaveBirthDate":
                    return Properties.Labels.message_IPA0038;
                case "InsuredBirthDateMinimumDBDate":
                    return Properties.Labels.message_IPA0010;
                case "InsuredGenderNotNull":
                    return Properties.Labels.message_IPA0048;
                case "CoverageCategoryIsInvalid":
                    return Properties.Labels.message_IPA0051;
                case "CoverageTypeIsInvalid":
                    return Properties.Labels.message_IPA0071;
                case "InsuredGenderValueIsValid":
                    // InsuredGenderValueIsValid, InsuredUnderwritingClassTypeIsValid,
                    // EntrepriseTypeRaisonSocialeIsValid, PolicyFrequenceIsValid,
                    // PolicyFamilleIsValid, CoverageProducCodeIsValid,
                    // CoverageUnderWritingClassIsValid and InsuredCoverageClassPrefIsValid all
                    // share IPA0051 with CoverageCategoryIsInvalid.
                    return Properties.Labels.message_IPA0051;
                case "InsuredUnderwritingClassTypeIsValid":
                    return Properties.Labels.message_IPA0051;
                case "InsuredCovOptionCombinaisonNotValid":
                    return Properties.Labels.message_IPA0031;
                case "Police_A_GAE_ET_EPI":
                    return Properties.Labels.message_IPA0154;
                case "UneSeule_AC_OU_FR_ParAssure":
                    return Properties.Labels.message_IPA0158;
                case "Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR":
                    return Properties.Labels.message_IPA0166;
                case "SurprimeAvecOAF":
                    return Properties.Labels.message_IPA0226;
                case "ValiderMontantOAF":
                    return Properties.Labels.message_IPA0230;
                case "GAE_Preneur_Entreprise":
                    return Properties.Labels.message_IPA0157;
                case "UneSeule_GA_OU_GAE_ParAssure_NON_Valide":
                    return Properties.Labels.message_IPA0042;
                case "JuvenileInsuredCoveragesTotalAmount":
                    return Properties.Labels.message_IPA0046;
                case "InsuredRateChanged":
                    return Properties.Labels.message_IPA0069;
                case "NomPrenomInsuredNonValide":
                    // NomPrenomInsuredNonValide and NomEntrepriseNonValide reuse IPA0091, the text
                    // of PolicyHasClientsValidesPourPropo.
                    return Properties.Labels.message_IPA0091;
                case "EntrepriseRaisonSocialeNomCannotBeEmpty":
                    return Properties.Labels.message_IPA0009;
                case "EntrepriseTypeRaisonSocialeIsValid":
                    return Properties.Labels.message_IPA0051;
                case "NomEntrepriseNonValide":
                    return Properties.Labels.message_IPA0091;
                case "BesoinsDeProtectionCPPInvalide":
                    return Properties.Labels.message_IPA0200;
                case "ProtectionsInvaliditeInvalide":
                    return Properties.Labels.message_IPA0204;
                case "SurprimePermananteProtectionInvaliditeInvalide":
                    return Properties.Labels.message_IPA0206;
                case "ProtectionInvaliditeIntegriteInvalide":
                    // ProtectionInvaliditeIntegriteInvalide returns IPA0207 and has no title case.
                    return Properties.Labels.message_IPA0207;
                case "CoverageSolveOnlyOneCoverage":
                    // CoverageSolveOnlyOneCoverage and CoverageDurationMaximum return literals
                    // that name the key rather than localized labels.
                    return "Validation CoverageSolveOnlyOneCoverage";
                case "CoverageDurationMaximum":
                    return "Validation CoverageDurationMaximum";
                case "JointCoverageWithSameInsured":
                    // JointCoverageWithSameInsured and JointCoverageHasUniqueInsured share
                    // IPA0025.
                    return Properties.Labels.message_IPA0025;
                case "CoverageHasMinMaxInsuredCount":
                    return Properties.Labels.message_IPA0049;
                case "JointCoverageHasUniqueInsured":
                    return Properties.Labels.message_IPA0025;
                case "CoverageInsuredAgeIsEligible":
                    // CoverageInsuredAgeIsEligible and InsuredCoverageHasValidAgeForCovProducts
                    // share IPA0017.
                    return Properties.Labels.message_IPA0017;
                case "CoverageHasAmountMinMax":
                    // CoverageHasAmountMinMax shares IPA0018 with AdjustCoverageAmountMinMax.
                    return Properties.Labels.message_IPA0018;
                case "CoverageHasAmountMinMaxInvalidite":
                    return Properties.Labels.message_IPA0229;
                case "LimiteAgeGRP_T65":
                    return Properties.Labels.message_IPA0178;
                case "LimiteAgeGRP_T75":
                    return Properties.Labels.message_IPA0180;
                case "LimiteAgeGRP_T75CPP":
                    return Properties.Labels.message_IPA0181;
                case "CoverageHasAmountMinMaxMaladieGrave":
                    return Properties.Labels.message_IPA0184;
                case "CoverageDuration":
                    return Properties.Labels.message_IPA0097;
                case "CoverageInsuredPreferentialOfferIsEligible":
                    return Properties.Labels.message_IPA0041;
                case "PolicyFrequenceIsValid":
                    return Properties.Labels.message_IPA0051;
                case "PreferentialOfferIsValid":
                    return Properties.Labels.message_IPA0104;
                case "PolicyFamilleIsValid":
                    return Properties.Labels.message_IPA0051;
                case "CoverageProducCodeIsValid":
                    return Properties.Labels.message_IPA0051;
                case "CoverageUnderWritingClassIsValid":
                    return Properties.Labels.message_IPA0051;
                case "PourcentageSurprimeEntreMinEtMax":
                    return Properties.Labels.message_IPA0063;
                case "MontantSurprimeEntreMinEtMax":
                    return Properties.Labels.message_IPA0064;
                case "DureeSurprimeEntreMinEtMax":
                    return Properties.Labels.message_IPA0065;
                case "CoherenceDureeMontant":
                    return Properties.Labels.message_IPA0066;
                case "TypeProtectionCoherence":
                    return Properties.Labels.message_IPA0067;
                case "CoherenceClassPref":
                    return Properties.Labels.message_IPA0068;
                case "SurprimeClassePreferentielle":
                    return Properties.Labels.message_IPA0070;
                case "SurprimeExoDernierDeces":
                    return Properties.Labels.message_IPA0071;
                case "MontantProduitSpecifiqueTropPetit":
                    return Properties.Labels.message_IPA0080;
                case "InsuredCoverageHasIsEligibleForCovProducts":
                    return Properties.Labels.message_IPA0061;
                case "InsuredCoverageHasValidAgeForCovProducts":
                    return Properties.Labels.message_IPA0017;
                case "InsuredCoverageHasValidGenderForCovProducts":
                    return Properties.Labels.message_IPA0057;
                case "InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts":
                    return Properties.Labels.message_IPA0058;
                case "OptionSantePourcentageSurprimeEntreMinEtMax":
                    return Properties.Labels.message_IPA0088;
                case "CottationSpecialePourcentageAjustementPrimeMinMax":
                    return Properties.Labels.message_IPA0081;
                case "CottationSpecialeDureeAjustementPrimeMinMax":
                    return Properties.Labels.message_IPA0082;
                case "CottationSpecialePoucentageAjustementCommissionMinMax":
                    return Properties.Labels.message_IPA0083;
                case "EstTransformationModifie":
                    return Properties.Labels.message_IPA0085;
                case "EstTransformationModifieMG":
                    return Properties.Labels.message_IPA0195;
                case "EstTransformationModifiePAR":
                    return Properties.Labels.message_IPA0203;
                case "OptionAutonomieMontantDoitEtreDuBonMultiple":
                    return Properties.Labels.message_IPA0125;
                case "OptionAutonomieMontantMinMax":
                    return Properties.Labels.message_IPA0126;
                case "OptionAutonomieMontantMinProtection":
                    return Properties.Labels.message_IPA0127;
                case "OptionAutonomieSurprimeProtection":
                    return Properties.Labels.message_IPA0128;
                case "MaladieGraveUneSeuleOptionGAVouGRPD":
                    return Properties.Labels.message_IPA0185;
                case "MaladieGraveUneSeuleOptionAutonomieOuSante":
                    return Properties.Labels.message_IPA0197;
                case "AdjustDepotDuree":
                    // AdjustDepotDuree reuses IPA0097, the same text as AdjustCoverageDuration and
                    // CoverageDuration.
                    return Properties.Labels.message_IPA0097;
                case "AdjustDepotRendementInitial":
                case "DepotRendementInitial":
                    return Properties.Labels.message_IPA0120;
                case "AdjustDepotMinMaxTauxImpotFinal":
                    return Properties.Labels.message_IPA0112;
                case "AdjustDepotDureeRendement":
                case "DepotDureeRendement":
                    return Properties.Labels.message_IPA0121;
                case "AdjustDepotMinMaxTauxRendementFinal":
                case "DepotMinMaxTauxRendementFinal":
                    return Properties.Labels.message_IPA0122;
                case "AdjustDepotRendementFinal":
                case "DepotRendementFinal":
                    return Properties.Labels.message_IPA0123;
                case "AdjustDepotCompteTransitoire":
                case "DepotCompteTransitoire":
                    return Properties.Labels.message_IPA0119;
                case "AdjustParticipationTauxImpot":
                case "ParticipationTauxImpot":
                    // The ParticipationTauxImpot keys reuse IPA0112, also returned for
                    // HorsLimitesTauxImpotVU and AdjustDepotMinMaxTauxImpotFinal.
                    return Properties.Labels.message_IPA0112;
                case "InsuredCoverageClassPrefIsValid":
                    return Properties.Labels.message_IPA0051;
                case "AdjustEffectiveDateNullDate":
                    return Properties.Labels.message_IPA0016;
                case "Validation402MinPlusGrandQueMax":
                    return Properties.Labels.message_IPA0193;
                case "AdjustAccidentalDeathAmountMinimum":
                case "OptionalBenefitAmountNotInLimits":
                    return Properties.Labels.message_IPA0159;
                case "OptionalBenefitAmountNotValid":
                    return Properties.Labels.message_IPA0054;
                case "AssureNeContientPasSurprimeEtGarantiAssurabilite":
                    return Properties.Labels.message_IPA0062;
                case "GarantieNonAdmissibleSelonProtections":
                    return Properties.Labels.message_IPA0202;
                case "AssureContient_OA_ET_GAE":
                    return Properties.Labels.message_IPA0155;
                case "AssureContient_OS_ET_GAE":
                    return Properties.Labels.message_IPA0156;
                case "LimiteMaxGarantieAC":
                    return Properties.Labels.message_IPA0160;
                case "LimiteMinGarantieAC":
                    return Properties.Labels.message_IPA0161;
                case "OptionSanteMontantParAssureMinMax":
                    return Properties.Labels.message_IPA0076;
                case "CoverageOptionSanteMontantParProtectionMinMax":
                    return Properties.Labels.message_IPA0078;
                case "OptionAdmissibiliteAssure":
                    return Properties.Labels.message_IPA0086;
                case "CotationSpecialeCodeDePlanValide":
                    return Properties.Labels.message_IPA0094;
                case "MontantTotalMGAgeMineur":
                case "MontantTotalMGAgeAdulte":
                    return Properties.Labels.message_IPA0188;
                case "UneSeuleProtectionEnStandalone":
                    return Properties.Labels.message_IPA0190;
                case "ValiderSituationEmploiVSAssuranceEmploi":
                    return Properties.Labels.message_IPA0241;
                case "ValiderSituationEmploi":
                    return Properties.Labels.message_IPA0242;
                case "AdmissibiliteSoloEssentiel":
                    return Properties.Labels.message_IPA0250;
                case "ValiderIntegriteClasseReleve":
                    // ValiderIntegriteClasseReleve is the last explicit key, and its text is
                    // IPA0211.
                    return Properties.Labels.message_IPA0211;
                default:
                    // Any key not listed is passed to ResourceHelper.GetLabel after stripping, so
                    // a key that is itself a resource name, such as "message.IPA0300", can still
                    // produce text. What is returned for an unknown name is decided by GetLabel.
                    return ResourceHelper.GetLabel(validationMessageKey);
            }
        }

        /// <summary>
        /// Permet de mapper le code du message de validation au code de son message explicatif
        /// </summary>
        /// <param name="validationMessageKey">le code du message de validation</param>
        /// <returns>le code du message explicatif de la validation</returns>
        public static string GetValidationMessageCode(string validationMessageKey)
        {
            //Extraction des codes globaux GT et Case
            if (validationMessageKey.Contains("#"))
            {
                // The same '#' rewrite as the other key methods, so
                // "AdjustGarantieFromInsuredAge#250" is looked up as
                // "AdjustGarantieFromInsuredAge{0}". The value after '#' is not used here.
                var messageParts = validationMessageKey.Split('#');
                validationMessageKey = messageParts[0] + "{0}";
            }
            // Covers only a few adjustment keys. Each code here matches the label
            // GetValidationMessage returns for the same key. For example,
            // AdjustBirthDateFutureDate gives "message.IPA0010" here and message_IPA0010 there.
            switch (validationMessageKey)
            {
                case "AdjustFirstNameCannotBeEmpty":
                case "AdjustLastNameCannotBeEmpty":
                    // The codes have the "message.IPA" form that the default branch of
                    // GetValidationFieldTag recognizes when it looks up a ".titre" label.
                    return "message.IPA0002";
                case "AdjustBirthDateFutureDate":
                    return "message.IPA0010";
                case "AdjustBirthDateNullDate":
                case "AdjustBirthDateMinimumDBDate":
                    return "message.IPA0014";
                case "AdjustCoverageAmountMinMax":
                    return "message.IPA0018";
                case "AdjustCoverageAmountMinMaxMaladieGrave":
                    return "message.IPA0184";
                case "AdjustCoverageDuration":
                    return "message.IPA0097";
                case "AdjustCoverageOptionSanteNonAdmissible":
                case "AdjustOptionFromInsuredAge{0}":
                    return "message.IPA0075";
                case "AdjustCoverageNonAdmissibleInvalidite":
                case "AdmissibiliteAvenantSoinsSante":
                    return "message.IPA0030";
                case "AdjustEffectiveDateNullDate":
                    return "message.IPA0016";
                case "AdjustAccidentalDeathAmountMinimum":
                    return "message.IPA0159";
                case "AdjustGarantieFromInsuredAge{0}":
                    // The two "{0}" guarantee keys, AdjustCoverageNonAdmissibleInvalidite and
                    // AdmissibiliteAvenantSoinsSante share code IPA0030, matching their shared
                    // text.
                    return "message.IPA0030";
                case "AdjustGarantieFromRemovePreneur{0}":
                    return "message.IPA0030";
                case "AdjustEffectiveDatePresentDayMinusSixMonth":
                    return "message.IPA0012";
                default:
                    // Every key not listed gets this one code, including keys that
                    // GetValidationMessage does map.
                    return "message.IPA9999";
            }
        }
    }
}
