/*
 * Enumerations for the web UI; most members carry a Display attribute whose Name is a key into the
 * Labels resources, so the text shown depends on the current culture and only the key lives here.
 * Several enums come in pairs with the same numbers (Province and ProvinceAbrg, Sexe and SexeAbrg,
 * StatutFumeur and StatutFumeurAbrg), so a value cast by number from one to the other picks the
 * full or the abbreviated label. Members without explicit values are numbered from 0 in
 * declaration order, so inserting or reordering members there changes the numbers stored or
 * exchanged elsewhere.
 */
using System.ComponentModel.DataAnnotations;
using FendeVan.Clients.Quanedor.Web.Properties;

namespace FendeVan.Clients.Quanedor.Web.Types
{
    namespace UIEnums
    {
        /// <summary>
        /// No explicit values: Unknown is 0, the value of an unset field, and String is 6.
        /// </summary>
        public enum FieldType
        {
            Unknown,
            Boolean,
            Int,
            Percentage,
            Currency,
            Decimal,
            String
        }

        /// <summary>
        /// Declaration order is not numeric order (PE = 109 is listed third); Enum.GetValues
        /// returns members sorted by value, 101 up to 113, not in this order. Each key is
        /// "province_" plus the number, for example QC = 110 uses "province_110".
        /// </summary>
        public enum Province
        {
            [Display(Name = "province_101", ResourceType = typeof(Labels))]
            AB = 101,
            [Display(Name = "province_102", ResourceType = typeof(Labels))]
            BC = 102,
            [Display(Name = "province_109", ResourceType = typeof(Labels))]
            PE = 109,
            [Display(Name = "province_103", ResourceType = typeof(Labels))]
            MB = 103,
            [Display(Name = "province_104", ResourceType = typeof(Labels))]
            NB = 104,
            [Display(Name = "province_107", ResourceType = typeof(Labels))]
            NS = 107,
            [Display(Name = "province_113", ResourceType = typeof(Labels))]
            NU = 113,
            [Display(Name = "province_108", ResourceType = typeof(Labels))]
            ON = 108,
            [Display(Name = "province_110", ResourceType = typeof(Labels))]
            QC = 110,
            [Display(Name = "province_111", ResourceType = typeof(Labels))]
            SK = 111,
            [Display(Name = "province_105", ResourceType = typeof(Labels))]
            NL = 105,
            [Display(Name = "province_106", ResourceType = typeof(Labels))]
            NT = 106,
            [Display(Name = "province_112", ResourceType = typeof(Labels))]
            YT = 112
        }

        /// <summary>
        /// Must keep the same numbers as Province: (ProvinceAbrg)(int)Province.QC gives
        /// ProvinceAbrg.QC, whose key is "province_110_abrg".
        /// </summary>
        public enum ProvinceAbrg
        {
            [Display(Name = "province_101_abrg", ResourceType = typeof(Labels))]
            AB = 101,
            [Display(Name = "province_102_abrg", ResourceType = typeof(Labels))]
            BC = 102,
            [Display(Name = "province_109_abrg", ResourceType = typeof(Labels))]
            PE = 109,
            [Display(Name = "province_103_abrg", ResourceType = typeof(Labels))]
            MB = 103,
            [Display(Name = "province_104_abrg", ResourceType = typeof(Labels))]
            NB = 104,
            [Display(Name = "province_107_abrg", ResourceType = typeof(Labels))]
            NS = 107,
            [Display(Name = "province_113_abrg", ResourceType = typeof(Labels))]
            NU = 113,
            [Display(Name = "province_108_abrg", ResourceType = typeof(Labels))]
            ON = 108,
            [Display(Name = "province_110_abrg", ResourceType = typeof(Labels))]
            QC = 110,
            [Display(Name = "province_111_abrg", ResourceType = typeof(Labels))]
            SK = 111,
            [Display(Name = "province_105_abrg", ResourceType = typeof(Labels))]
            NL = 105,
            [Display(Name = "province_106_abrg", ResourceType = typeof(Labels))]
            NT = 106,
            [Display(Name = "province_112_abrg", ResourceType = typeof(Labels))]
            YT = 112
        }

        /// <summary>
        /// NonDefini = 0 is the default value and has no Display attribute, so a lookup of its
        /// display name finds none; the other tabs are numbered 1 to 8.
        /// </summary>
        public enum OngletNavigation
        {
            NonDefini=0,
            [Display(Name = "illustration_onglet_clients", ResourceType = typeof(Labels))]
            Clients=1,
            [Display(Name = "produits_titre_produits", ResourceType = typeof(Labels))]
            Produits=2,
            [Display(Name = "illustration_onglet_depotplacement", ResourceType = typeof(Labels))]
            Depot=3,
            [Display(Name = "illustration_onglet_concept", ResourceType = typeof(Labels))]
            Concepts=4,
            [Display(Name = "produits_titre_cotation", ResourceType = typeof(Labels))]
            Cotation=5,
            [Display(Name = "resultats_titre_resultats", ResourceType = typeof(Labels))]
            Resultats = 6,
            [Display(Name = "rapport_titre_rapport", ResourceType = typeof(Labels))]
            Rapport =7,
            [Display(Name = "recherche_titre", ResourceType = typeof(Labels))]
            Recherche = 8
        }

        /// <summary>
        /// Explicit values 0 to 4 with no labels; Profession, being 0, is what an unset field
        /// holds.
        /// </summary>
        public enum OngletModalProfession
        {
            Profession=0,
            Admissibilite=1,
            Relevement=2,
            Revenu=3,
            Autre=4
        }

        /// <summary>
        /// Values start at 1, so default(Sexe) is 0, which names no member, and Enum.IsDefined
        /// returns false for it.
        /// </summary>
        public enum Sexe
        {
            [Display(Name = "sexe_1", ResourceType = typeof(Labels))]
            M = 1,
            [Display(Name = "sexe_2", ResourceType = typeof(Labels))]
            F = 2
        }


        /// <summary>
        /// Same numbers as Sexe but different member names (H against M), so converting by number
        /// works while converting by name does not: Enum.Parse of "M" into SexeAbrg throws, whereas
        /// (SexeAbrg)(int)Sexe.M gives H.
        /// </summary>
        public enum SexeAbrg
        {
            [Display(Name = "sexe_1_abrg", ResourceType = typeof(Labels))]
            H = 1,
            [Display(Name = "sexe_2_abrg", ResourceType = typeof(Labels))]
            F = 2
        }


        /// <summary>
        /// No labels; values start at 1, so 0 is not a member.
        /// </summary>
        public enum SituationsFamiliales
        {
            Individuel = 1,
            Couple = 2,
            Famille = 3,
            Monoparentale = 4
        }


        /// <summary>
        /// Paired with StatutFumeurAbrg by number: 1 maps to P and 2 to R; keys here use words, not
        /// the numeric value.
        /// </summary>
        public enum StatutFumeur
        {
            [Display(Name = "statut_fumeur_privilegie", ResourceType = typeof(Labels))]
            NonFumeur = 1,
            [Display(Name = "statut_fumeur_regulier", ResourceType = typeof(Labels))]
            Fumeur = 2
        }

        public enum StatutFumeurAbrg
        {
            [Display(Name = "statut_fumeur_privilegie_abrg", ResourceType = typeof(Labels))]
            P = 1,
            [Display(Name = "statut_fumeur_regulier_abrg", ResourceType = typeof(Labels))]
            R = 2
        }

        /// <summary>
        /// Values 1 and 2; an unset field holds 0, which is not a member.
        /// </summary>
        public enum Langue
        {
            [Display(Name = "langue_1", ResourceType = typeof(Labels))]
            Francais = 1,
            [Display(Name = "langue_2", ResourceType = typeof(Labels))]
            Anglais = 2,
        }

        /// <summary>
        /// Values have gaps (0 to 3, then 10, 12, 16, 23, 27), so casting any other int, such as 4,
        /// yields a value with no member and no Display key. Each key is "preneur_type_" plus the
        /// number.
        /// </summary>
        public enum TypeRaisonSociale
        {
            [Display(Name = "preneur_type_0", ResourceType = typeof(Labels))]
            Autre = 0,
            [Display(Name = "preneur_type_1", ResourceType = typeof(Labels))]
            EntrepriseIndividulle = 1,
            [Display(Name = "preneur_type_2", ResourceType = typeof(Labels))]
            SociteteNomCollectif = 2,
            [Display(Name = "preneur_type_3", ResourceType = typeof(Labels))]
            SociteteCommandite = 3,
            [Display(Name = "preneur_type_10", ResourceType = typeof(Labels))]
            Association = 10,
            [Display(Name = "preneur_type_12", ResourceType = typeof(Labels))]
            OrganimeButNonLucratif = 12,
            [Display(Name = "preneur_type_16", ResourceType = typeof(Labels))]
            Fiducie = 16,
            [Display(Name = "preneur_type_23", ResourceType = typeof(Labels))]
            SocieteAction = 23,
            [Display(Name = "preneur_type_27", ResourceType = typeof(Labels))]
            Cooperative = 27

        }

        /// <summary>
        /// Numerically ordered Info &lt; Warning &lt; Error, so a test such as severity &gt;=
        /// MessageSeverity.Warning selects warnings and errors.
        /// </summary>
        public enum MessageSeverity
        {
            Info = 0,
            Warning = 1,
            Error = 2,
        }

        public enum MessageType
        {
            Notification = 0,
            ValidationError = 1,
        }

        /// <summary>
        /// Age = 2 is declared before Annee = 1; each key ends with the member's number, and
        /// DureeExemptionPRIP has no Display attribute.
        /// </summary>
        public enum TypeDureePaiementAbrege
        {
            [Display(Name = "PaiementAbregeSpecifie_2", ResourceType = typeof(Labels))]
            Age = 2,
            [Display(Name = "PaiementAbregeSpecifie_1", ResourceType = typeof(Labels))]
            Annee = 1,
            // The default when a participation has no type (AssembleurOptionParticipationViewModel); value chosen.
            DureeExemptionPRIP = 3
        }

        /// <summary>
        /// Values are 4 and 1, not consecutive, and 0 is not a member, so an unset field holds an
        /// undefined value.
        /// </summary>
        public enum PeriodicitePrime
        {
            [Display(Name = "frequence_mensuelle", ResourceType = typeof(Labels))]
            Mensuelle=4,
            [Display(Name = "frequence_annuelle", ResourceType = typeof(Labels))]
            Annuelle=1
        }

        /// <summary>
        /// Non = 1 and Oui = 2, so these values do not line up with a bool cast to int (0 and 1).
        /// </summary>
        public enum ReponsesQuestionCritereExterne
        {
            [Display(Name = "CENouvellePropo_Non", ResourceType = typeof(Labels))]
            Non = 1,
            [Display(Name = "CENouvellePropo_Oui", ResourceType = typeof(Labels))]
            Oui = 2
        }
        /// <summary>
        /// Same numbers as PoliceEntite, with only value 2 named differently (Coverage against
        /// Protection); None = 0 is listed last but is the default.
        /// </summary>
        public enum PlanDesignEntity
        {
            Client = 1,
            Coverage = 2,
            OptionalBenefits = 3,
            PlanDetails = 4,
            OwnerWaiver = 5,
            Graph = 6,
            GraphDetails = 7,
            Transactions = 8,
            EconomicAssumptions = 9,
            AddEditTransaction = 10,
            Annuity = 11,
            WithdrawalsAndLoans = 12,
            Preneur = 13,
            None = 0
        }

        /// <summary>
        /// Kept number for number with PlanDesignEntity, so a cast between the two maps Protection
        /// to Coverage and every other member to its namesake.
        /// </summary>
        public enum PoliceEntite
        {
            Client = 1,
            Protection = 2,
            OptionalBenefits = 3,
            PlanDetails = 4,
            OwnerWaiver = 5,
            Graph = 6,
            GraphDetails = 7,
            Transactions = 8,
            EconomicAssumptions = 9,
            AddEditTransaction = 10,
            Annuity = 11,
            WithdrawalsAndLoans = 12,
            Preneur = 13,
            None = 0
        }

        /// <summary>
        /// Implicit values: CaseDescription is 0 and so the default, while None is 50 and Unknown
        /// 51; adding a member before them shifts both.
        /// </summary>
        public enum PlanDesignField
        {
            CaseDescription,
            FirstName,
            LastName,
            Age,
            BirthDate,
            UnderwritingRiskClass,
            Gender,
            Smoker,
            TemporaryRatingAmount,
            TemporaryRatingDuration,
            PermanentRating,
            PermanentRatingAmount,
            CoverageType,
            CoverageInsured,
            CoverageTerm,
            CoverageAmount,
            CoverageDuration,
            CoveragePlan,
            OptionalBenefitClient,
            OptionalBenefitAmount,
            OptionalBenefitRating,
            OwnerWaiver,
            TotalDisabilityWaiver,
            PremiumFrequency,
            EffectiveDate,
            PolicyFeeAmount,
            BackDateToSaveAge,
            SingleLifeIncomeStream,
            JointLifeIncomeStream,
            Year,
            TransactionDeposit,
            TransactionTransition,
            TransactionElectIncomeAge,
            TransactionElectLifetimeIncomeAge,
            TransactionOneTimeWithdrawal,
            TransactionRecurringWithdrawal,
            InvalidTransaction,
            IncomeSeries,
            EstateSeries,
            PlanAndClientInfo,
            RRIFAgeLimit,
            RRSPToRRIFAgeLimit,
            InsuredHasNoCoverage,
            PremiumDiscount,
            IsPremiumDiscountApproved,
            MarginalTaxRate,
            LoanInterest,
            TransactionAmount,
            TransactionEndYear,
            TransactionStartYear,
            None,
            Unknown,
        }

        /// <summary>
        /// All is 0 and thus the value of an unset field, not None, which is 1.
        /// </summary>
        public enum CaseSummarySection
        {
            All,
            None,
            Premium,
            Deposits,
            PlanSummary,
            QuickCompare,
            OptionalBenefits,
            WithdrawalsAndLoans,
        }

        /// <summary>
        /// Large explicit values, still within int range; each key is "plateforme_" plus the value,
        /// and VieParticipante (…003) is declared before AssVieUniverselle (…002).
        /// </summary>
        public enum PlateFormeProduit
        {
            [Display(Name = "plateforme_1037400001", ResourceType = typeof(Labels))]
            Trad = 1037400001,
            [Display(Name = "plateforme_1037400003", ResourceType = typeof(Labels))]
           VieParticipante = 1037400003,
            [Display(Name = "plateforme_1037400002", ResourceType = typeof(Labels))]
            AssVieUniverselle = 1037400002,
            [Display(Name = "plateforme_1037400004", ResourceType = typeof(Labels))]
            Invalidite = 1037400004,
            [Display(Name = "plateforme_1037400005", ResourceType = typeof(Labels))]
            SoinsSante = 1037400005
        }

        public enum ReportOption
        {
            [Display(Name = "rapport_page_titre", ResourceType = typeof(Labels))]
            CoverPage = 0,
            [Display(Name = "rapport_sommaire_protection", ResourceType = typeof(Labels))]
            CoverageSummary = 1,
            [Display(Name = "rapport_description_protection", ResourceType = typeof(Labels))]
            CoverageDetails = 2,
            /// <summary>
            /// Prompt uses nameof on a Labels property, so that key is checked at compile time,
            /// unlike the Name strings, which fail only at lookup.
            /// </summary>
            [Display(Name = "rapport_projections_financieres", ResourceType = typeof(Labels), Prompt = nameof(Labels.rapport_configurer_projectionsfin))]
            ProjectionsFinancieres = 3,
            [Display(Name = "rapport_projection_personnalisee", ResourceType = typeof(Labels))]
            ProjectionPersonnalisee = 4,
            [Display(Name = "rapport_scenarios", ResourceType = typeof(Labels))]
            ScenarioEvolution = 5,
            [Display(Name = "rapport_avis_divulgation", ResourceType = typeof(Labels))]
            AvisDivulgation = 6,
            [Display(Name = "rapport_requis_siege_social", ResourceType = typeof(Labels))]
            RequisSiegeSocial = 7,
            [Display(Name = "rapport_notes", ResourceType = typeof(Labels))]
            IncludeReportNotes = 8,
            /// <summary>
            /// Values 9 to 13 share the GroupName "rapport_projections_financieres", the same key
            /// as the Name of ProjectionsFinancieres, which ties these duration choices to that
            /// option.
            /// </summary>
            [Display(Name = "DureeToutes", GroupName = "rapport_projections_financieres", ResourceType = typeof(Labels))]
            DureeToutes = 9,
            [Display(Name = "Duree10et5",  GroupName = "rapport_projections_financieres", ResourceType = typeof(Labels))]
            Duree10et5 = 10,
            [Display(Name = "Duree5et5",   GroupName = "rapport_projections_financieres", ResourceType = typeof(Labels))]
            Duree5et5 = 11,
            [Display(Name = "Duree5et10",  GroupName = "rapport_projections_financieres", ResourceType = typeof(Labels))]
            Duree5et10 = 12,
            [Display(Name = "Duree10et10", GroupName = "rapport_projections_financieres", ResourceType = typeof(Labels))]
            Duree10et10 = 13,
            /// <summary>
            /// Values 14 to 16 form a second group, "Commission"; members without GroupName belong
            /// to neither group.
            /// </summary>
            [Display(Name = "commission_carriere", GroupName = "Commission", ResourceType = typeof(Labels))]
            CommissionCarriere = 14,
            [Display(Name = "commission_accelere", GroupName = "Commission", ResourceType = typeof(Labels))]
            CommissionAcceleree = 15,
            [Display(Name = "rapport_boni", GroupName = "Commission", ResourceType = typeof(Labels))]
            CommissionBoni = 16,
            [Display(Name = "rapport_NoteSommaireProtection", ResourceType = typeof(Labels))]
            NoteSommaireProtection = 17,
            [Display(Name = "rapport_NoteRequisSiegeSocial", ResourceType = typeof(Labels))]
            NoteRequisSiegeSocial = 18,
            [Display(Name = "rapport_DefMaladiesGraves", ResourceType = typeof(Labels))]
            DefMaladiesGraves = 19,
            [Display(Name = "rapport_projections_globales", ResourceType = typeof(Labels))]
            ProjectionsGlobales = 20,
            [Display(Name = "rapport_donnees_fiscales", ResourceType = typeof(Labels))]
            DonneesFiscales = 21,
            [Display(Name = "rapport_projection_protection", ResourceType = typeof(Labels))]
            ProjectionProtection = 22,
            [Display(Name = "rapport_glossaire", ResourceType = typeof(Labels))]
            Glossaire = 23,
            [Display(Name = "rapport_declaration_signature", ResourceType = typeof(Labels))]
            DeclarationSignature = 24
        }

        /// <summary>
        /// Type of a report option's group (ReportOption.IPA_TypeGroupe); value chosen.
        /// </summary>
        public enum OptionGroupType
        {
            /// <summary>
            /// Only member; 0 is not defined, so an unset field of this type holds no named value.
            /// </summary>
            RadioButton = 1
        }
    }
}
