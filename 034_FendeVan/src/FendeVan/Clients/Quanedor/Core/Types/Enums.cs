using System;

namespace FendeVan.Clients.Quanedor.Core.Types
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    ///   Provides various enumerations used system wide
    /// </summary>
    /// -----------------------------------------------------------------------------
    namespace Enums
    {
        /// <summary>
        /// Flag values can be combined; ToujoursVisible is 0, so it is present only when no other
        /// flag is set.
        /// </summary>
        [Flags]
        public enum RegleColonne
        {
            ToujoursVisible = 0,
            /// <summary>
            /// Each rule takes its own bit, so a combination such as 1 | 4 = 5 holds both rules.
            /// </summary>
            VisibleSiPresenteDansCalcul = 1 << 0,
            VisibleSiPresenteDansCalculEtValeurDifferenteZero = 1 << 1,
            VisibleSiRemiseEnArgentOUReductionPrime = 1 << 2,
            VisibleSiReductionPrimeOUPaimentAbrege = 1 << 3,
            VisibleSiSupplementAssurance = 1 << 4,
            VisibleSiDepot = 1 << 5,
            VisibleSiSupplementAssuranceOUBonificationAssuranceLiberee = 1 << 6,
        }

        public enum Gender
        {
            Male = 1,
            Female = 2,
        }

        /// <summary>
        /// CalcEngine stands apart at 100, away from the small values.
        /// </summary>
        public enum CaseCreationMode
        {
            Server = 1,
            Standalone = 2,
            CalcEngine = 100
        }
        /// <summary>
        /// Values may be stored or sent with messages, so existing numbers must not be renumbered.
        /// </summary>
        public enum IPAEntityType
        {
            None = 0,
            Case = 1,
            Policy = 2,
            Insured = 3,
            Coverage = 4,
            OptionalBenefit = 5,
            OwnerWaiver = 6,
            PlanDetails = 7,
            BusinessCard = 8,
            CaseTransaction = 9,
            Annuity = 10,
            FundClass = 11,
            FundClassAssetAllocation = 12,
            Email = 13,
            CaseTemplateDetails = 14,
            Entreprise = 15,
            Owner = 16,
            Depot = 17,
            Placement = 18,
            Participation = 19,
            // The concept service's premium messages of the calculation: value chosen.
            Cotisation = 1037499033,
            Participation_PaiementAbrege = 20,
            RenseignementProfessionnel = 21,
            // for the web (056): entity types its messages name; values chosen where nothing tells them.
            Protection = 22,
            Epargne = 23,
            VUEpargne = 24,
            IPACoverageEx = 25,
            Bloc = 26,
            OptionalBenefit2 = 27,
            Concept = 28,
            Couverture = 29,
            IPAPS = 30,
            // for the web's (056) GlobalMapping and ValidationMapping: the roles and entities they
            // name, each its own value (values chosen, nothing tells them).
            Projet = 31,
            RAPI = 32,
            Client = 33,
            Rep = 34,
            Conceptrice = 35,
            GestionnaireCompte = 36,
            DirecteurServices = 37,
            AS = 38,
            Superviseur = 39,
            Courtier = 40,
            WholesalerRCD = 41,
            WholesalerRCAPD = 42,
            SVPPlacement = 43,
            DirigeantDistributeur = 44,
            DirecteurPlacementContrat = 45,
            WholesalerRA = 46,
            Illustration = 47,
            GarantieComplementaire = 48,
            Payor = 49,
            Lapp = 50,
            StrategiePlacement = 51,
            Fiscalite = 52,
            GroupementContrat = 53,
            // The whole case, for the web's summary messages that name no entity (SommaireController).
            GENERAL = 54,
            // The key prefix of the web's coverage summary messages (ModifierGarantieBC).
            IPACoverage = 55,
        }
        /// <Summary>
        ///   IPA Underwriting class
        /// </Summary>
        public enum IPAUnderwritingClassType
        {
            /// <summary>
            /// PreferredPlus is 19, not 3; values are not contiguous.
            /// </summary>
            Standard = 1,
            PreferredRisk = 2,
            PreferredPlus = 19,
            FumeurReguliers = 20,
            NonFumeurReguliers = 21,
            Groupe = 22
        }

        /// <Summary>
        /// IPA life coverage type code
        /// </Summary>
        public enum LifeCovTypeCode
        {
            /// <summary>
            /// Values match codes used outside this enum and must stay as they are.
            /// </summary>
            OLI_COVTYPE_ACCDISBENE = 31,
            OLI_COVTYPE_ENHANCEDISABILITY = 115,
        }
        public enum MessageType
        {
            Notification = 0,
            /// <summary>
            /// Without explicit values these follow on, so ValidationError is 1.
            /// </summary>
            ValidationError,
        }
        public enum MessageSeverity
        {
            Info = 0,
            Warning,
            /// <summary>
            /// Error is 2 here, while Message.SeveriteEnum orders its values differently.
            /// </summary>
            Error,
        }
        public enum ModeDepot
        {
            Specifie = 1,
            // Single deposit, named by the client service; value chosen.
            Unique = 9,
            Resoudre = 2,
            MinimumNivele = 3,
            MinimumAnnuel = 4,
            DureeDepot = 5,
            MontantSpecifie = 6,
            PAD = 7,
            ValeurFonds = 8,
        }
        public enum MethodeCaculAge
        {
            AgePlusProcheAnniversaire = 4
        }
        public enum TypeInfoDepot
        {
            DepotSpecifie = 1,
            /// <summary>
            /// Implicit values: VersementForfaitaire is 2 and Retrait is 3.
            /// </summary>
            VersementForfaitaire,
            Retrait,
            InformationRempliedepot = 5,
            Periode = 6
        }
        public enum TypeDetail
        {
            Aucun = 1,
            /// <summary>
            /// Implicit values continue from 1: Entier 2 up to ProduitsSupplementaires 5.
            /// </summary>
            Entier,
            ListeDeroulanteMontant,
            ListeDeroulanteAnnee,
            ProduitsSupplementaires,
            Libre = 6,
            NonApplicable = 7,
            Optionnel = 8,
            PDSF = 9,
            SaisieMontant = 10,
            SelectionnableApresCalculDefinitif = 11,
            Specifie = 12,
            // The amount is the policy element's (web SommaireProtectionViewModel); value chosen.
            MontantPoliceElement = 13,
            // A constant-amount benefit (the web's SommaireHelper shows its amount as 0); value chosen.
            Constant = 14
        }
        public enum champsInformationDepot
        {
            /// <summary>
            /// Values run 1 to 10 in declared order, so inserting a member shifts every later
            /// number.
            /// </summary>
            ModeDepot = 1,
            MontantSpecifie,
            DureeDepot,
            ValeurFonds,
            DureeFonds,
            TauxImpot,
            TauxCompteTransitoire,
            TauxRendementInitial,
            TauxRendementDuree,
            TauxRendementFinal
        }
        public enum FieldType
        {
            Unknown = 0,
            Boolean = 1,
            Int = 2,
            Percentage = 3,
            Currency = 4,
            Decimal = 5,
            String = 6,
            ShortString = 7,
            LongString = 8,
            ListSource = 9,
            Nombre = 10,
            Date = 12,
            // Named by the web's RapportViewModel; values chosen where nothing tells.
            Byte = 13,
            Double = 14
        }

        /// <Summary>
        /// Identifie l'usage de chaque onglet ou tab, ou page de détails du calcul
        /// </Summary>
        public enum PlanDesignEntity
        {
            /// <summary>
            /// Insured is 14 rather than 1; value 1 is unused.
            /// </summary>
            Insured = 14,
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
            None = 0
        }

        public enum PolicyProductType
        {
            /// <summary>
            /// Short names and OLI names share values, so WholeLife equals OLI_PRODTYPE_WL and
            /// ToString may return either name.
            /// </summary>
            WholeLife = 1,
            Term = 2,
            Config = 101,
            OLI_PRODTYPE_WL = 1,
            OLI_PRODTYPE_TERM = 2,
            OLI_PRODTYPE_PACKAGE = 101,
            /// <summary>
            /// Large codes fit in int, whose limit is 2147483647.
            /// </summary>
            OLI_PRODTYPE_MG_WL = 1037413100,
            OLI_PRODTYPE_MG_TERM = 1037413000,
            OLI_PRODTYPE_MG_AFFAIRES = 1037413500,
            OLI_PRODTYPE_SOLO_PROPRIO = 1037443000 , 
            OLI_PRODTYPE_SOLO_ASSURANCE_SALAIRE = 1037441000 ,
            OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL = 1037442000  ,
            OLI_PRODTYPE_SOINS_SANTE = 1037451000 ,
            GarantiesComplementaires = 1037409000,
            // Universal life: a family of its own, value chosen (nothing tells it).
            Universelle = 1037499033,
            // The disability families whose first annuity 038 sets at the maximum (its disability
            // switch and its creation): not the life families 1 and 2 of the other platforms, which
            // have no professional information; values chosen.
            Temporaire = 1037499034,
            Vie = 1037499035,
            // A family of its own that no product code above carries.
            Pregnant = 1037499000,
            // The retail accident and SIRET families of 014's coverage queries: codes chosen here.
            IPA_ACCIDENTRETAIL = 1037499201,
            IPA_SIRET = 1037499202,
            // The web's ProtectionViewModel insurance category that takes the IPAPremier and IPAParent lives types: code chosen here.
            Assurance = 1037499203,
            // The two long-term disability families for which the web's summary shows the maximum annuity: codes chosen here.
            INVLONGBASPREMHONC = 1037499204,
            INVLONGMIXTEPREMHONC = 1037499205,
            Individual = 1037499001,
            Group = 1037499002,
            ASL = 1037499003,
            ASSU_COL = 1037499004,
            Aucun = 1037499005,
            CAT = 1037499006,
            COI = 1037499007,
            Chomage = 1037499008,
            ContratCadreInvestissement = 1037499009,
            CreditCredit = 1037499010,
            DEFAULT = 1037499011,
            DI = 1037499012,
            DeleguePourPlateforme = 1037499013,
            DisabilityPlus = 1037499014,
            Investissement = 1037499017,
            NonChomage = 1037499018,
            PROTECTION_II = 1037499019,
            Police = 1037499020,
            PretNoussesse = 1037499021,
            PretPersonnel = 1037499022,
            PrincipalHabituel = 1037499023,
            ProtectionIncapaciteProtectionMedicale = 1037499024,
            ProtectionIncapaciteTemporaireCourteDuree = 1037499025,
            ProtectionIncapaciteTemporaireLongueDuree = 1037499026,
            SoinMedicauxDentaires = 1037499028,
            TTPEntreprise = 1037499029,
            Undefined = 1037499030,
            VieIndividuelle = 1037499031,
            PFE = 1037499032,
            // the families the web's notification handlers compare with; values chosen where nothing tells them.
            UniversalLife = 1037499301,
            Critical = 1037499302,
            PIsCITI = 1037499303,
            Invalidite = 1037499304,
            ProprieteAssuree = 1037499305
        }
        public enum CodeOptionParticipation
        {
            /// <summary>
            /// Values are not contiguous; 32 follows 5.
            /// </summary>
            RemiseEnArgent = 2,
            BonificationAssuranceLiberee = 3,
            ReductionAnnuellePrime = 4,
            ParticipationDepot = 5,
            SupplementAssurance = 32,
            IPA_ACCRO = 33,
            PC = 34,
            RB = 35,
            RegimeSupplementaire = 36,
            // The participation service's abbreviated-payment option: value chosen.
            Abrege = 37,
            // The option whose amount the web's summary shows as included (SommaireHelper); value chosen.
            MPAMP = 38,
            // No participation option chosen (value chosen; 1 is unused).
            AucuneParticipation = 1,
        }
        /// <summary>
        /// Langue
        /// </summary>
        public enum Langue
        {
            Francais = 1,
            Anglais = 2,
        }
        public enum PeriodicitePrime
        {
            Annuelle = 1,
            /// <summary>
            /// Mensuelle is 4, not 2.
            /// </summary>
            Mensuelle = 4,
        }
        public enum SexeAbrg
        {
            M = 1,
            F = 2
        }
        public enum StatutFumeurAbrg
        {
            P = 1,
            R = 2,
            F = 3,
            N = 4
        }
        public enum TypeDureePaiementAbrege
        {
            Duree = 1,
            Age = 2
        }

        public enum ProvinceAcordCode
        {
            /// <summary>
            /// Codes run 101 to 113, but members are not listed in code order.
            /// </summary>
            NewfoundlandLabrador = 105,
            NovaScotia = 107,
            PrinceEdwardIsland = 109,
            NewBrunswick = 104,
            Quebec = 110,
            Ontario = 108,
            Manitoba = 103,
            Saskatchewan = 111,
            Alberta = 101,
            BritishColumbia = 102,
            Nunavut = 113,
            Yukon = 112,
            NorthwestTerritories = 106
        }

        public enum CodePaiementAbrege
        {
            /// <summary>
            /// AucunPaiement is 0, the default value of an unset field.
            /// </summary>
            AucunPaiement = 0,
            PremierePossibilite = 1,
            Specifie = 2,
            // for the web (056): value chosen where nothing tells it.
            PersonnaliseeOSI = 3,
        }

        public enum TypeFichierTelechargement
        {
            /// <summary>
            /// Pdf is 0, so an unset value means Pdf.
            /// </summary>
            Pdf = 0,
            Excel = 1,
            // A temporary file the web's ConceptsController hands back; value chosen.
            Temporaire = 2
        }
        /// <summary>
        /// Code du portefeuille de placement
        /// </summary>
        public enum CodePortefeuillePlacement
        {
            Defaut = 0,
            Prudent = 1,
            Modere = 2,
            Equilibre = 3,
            Croissance = 4,
            Audacieux = 5
        }
        public enum TypeRaisonSociale
        {
            /// <summary>
            /// Autre is 0, so an unset value reads as Autre; other values have gaps.
            /// </summary>
            Autre = 0,
            EntrepriseIndividuelle = 1,
            SociteteNomCollectif = 2,
            SociteteCommandite = 3,
            Association = 10,
            OrganimeButNonLucratif = 12,
            Fiducie = 16,
            SocieteAction = 23,
            Cooperative = 27,
            /// <summary>
            /// The type a new business owner gets before one is chosen (value chosen: nothing tells it).
            /// </summary>
            PersonneMorale = 99
        }
    }
}
