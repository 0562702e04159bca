/*
 * Groups the string constants used to read and label proposal data: XPath expressions into a
 * TXLife request and into calculation results, resource-key masks ending in ".dsignp", report
 * option names, product codes and bare XML node names. Strings containing {0} must be filled with
 * string.Format before use, usually with a coverage id, a party id or a code. Paths starting with
 * /TXLife are absolute. Those starting with .// or ./ depend on the context node they are run
 * against. Several filters concatenate the product-code constants at compile time, so changing a
 * code also changes those filters.
 */
using System;

namespace VALVIVIO.IPA.Service.Propo.BusinessEntity
{
    public class Constantes
    {
        /// <summary>
        /// Nested holder for product codes, reached as
        /// Constantes.PRODUCT_CODE_DSIGN_P.GARANTIE_FRACTURE and so on; it has no other members.
        /// </summary>
        public class PRODUCT_CODE_DSIGN_P
        {
            public const string GARANTIE_FRACTURE = "133105";
            public const string GARANTIE_FRACTURE_ENFANT = "133126";

        }

        /// <summary>
        /// These two codes are spliced into the coverage exclusion filters and
        /// XPATH_TYPESPROTECTIONS. Because all are const, the concatenated XPath text is fixed at
        /// compile time and follows any change to these values.
        /// </summary>
        public const string CODE_PRODUIT_ASSURANCE_ENFANT = "1037419009";
        public const string CODE_PRODUIT_FRACTURE_ENFANT = "1037419010";
        public const string CODE_PRODUIT_GARANTIE_COMPLEMENTAIRE = "1037409000";
        /// <summary>
        /// The .// prefix searches every descendant of the context node, so the same expression
        /// gives different results depending on which node it is evaluated from.
        /// </summary>
        public const string XPATH_PRIME_ANNUELLE_TOTALE = @".//PrimeAnnuelleTotaleVS";
		public const string XPATH_PRIME_MODALE_TOTALE = @".//PrimeModaleTotaleVS";
        public const string CATEGORIE_PRODUIT_MALADIE_GRAVE = "CI";
        public const string XPATH_DEPOT_MENSUEL = @".//DepotMensuel";
        public const string XPATH_DEPOT_ANNUEL = @".//DepotAnnuel";
        public const string XPATH_DEPOT_MINIMUM_MENSUEL = @".//DepotMinimumMensuel";
        public const string XPATH_DEPOT_MINIMUM_ANNUEL = @".//DepotMinimumAnnuel";
        public const string XPATH_DEPOT_MAXIMUM_MENSUEL = @".//DepotMaximumMensuel";
        public const string XPATH_DEPOT_MAXIMUM_ANNUEL = @".//DepotMaximumAnnuel";
        public const string XPATH_CALCUL_MONTANTRENTETOTALE = @".//ValeursGlobales/Avenants/Avenant[@TypeAvenant= '{0}']/MontantRenteTotale";
        public const string XPATH_ILLUST_PRIMARY_TYPE = @".//IllusTxnPrimaryType";
        public const string XPATH_ILLUST_SECONDARY_TYPE = @".//IllusTxnSecondaryType";
        public const string XPATH_ILLUST_TXNAMT = @".//IllusTxnAmt";
        public const string XPATH_ILLUST_OLIFE_STARTDURATION = @".//OLifEExtension/StartDuration";
        /// <summary>
        /// Both conditions must hold: RelatedObjectID equals {0}, and a RelationRoleCode child has
        /// tc '32' and the text 'Insured'. A relation with only one of them is not selected.
        /// </summary>
        public const string XPATH_RELATION_PARTY = @".//Relation[ @RelatedObjectID = '{0}' and RelationRoleCode[@tc = '32'] = 'Insured' ]";
        /**Xpath**/
        //Type produit
        public const string XPATH_PRODUCT_TYPE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode";
        /// <summary>
        /// Formatting a mask with a code builds a resource key. For example, "ABC" gives
        /// policy.coverage.producttype.ABC.dsignp. Passed to DSignTranslator.Translate, a key with
        /// no entry yields an empty string and a warning.
        /// </summary>
        public const string MASQUE_PRODUCT_TYPE = @"policy.coverage.producttype.{0}.dsignp";

        //Type protection
        public const string XPATH_TYPE_PROTECTION_COUV_CODE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LivesType/@tc";
        /// <summary>
        /// Unlike the coverage variant above, this has no placeholder and reads a single
        /// policy-level value, not a coverage attribute.
        /// </summary>
        public const string XPATH_TYPE_PROTECTION_COUV_CODE_SMD = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/SituationFamiliale";

        public const string MASQUE_TYPE_PROTECTION_COUV_CODE = @"policy.coverage.livestype.couvcode.{0}.dsignp";
        /// <summary>
        /// The extra ".smd" segment means the same code resolves through a separate set of keys
        /// from MASQUE_TYPE_PROTECTION_COUV_CODE.
        /// </summary>
        public const string MASQUE_TYPE_PROTECTION_COUV_CODE_SMD = @"policy.coverage.livestype.couvcode.smd.{0}.dsignp";

        //Type de régime santé

        public const string MASQUE_HEALTH_PLAN_TYPE = @"healthplantype.{0}.dsignp";

        //////Date Établissement
        public const string XPATH_DATE_ETABLISSEMENT = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/IssueDate";

        //Mode de paiement
        public const string XPATH_PAYMENT_MODE_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc";
        /// <summary>
        /// This selects the PaymentMode element itself, while the _TC constant above selects its tc
        /// attribute, so the two can return different text for the same policy.
        /// </summary>
        public const string XPATH_PAYMENT_MODE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode";

        //indicateur de valeur de rachat
        public const string XPATH_INDICATEUR_VALEUR_RACHAT_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndValeurRachat/@tc";

        //Durée
        public const string XPATH_DURATION = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage/OLifEExtension/CoverageDuration";


        //Province
        public const string XPATH_CODE_PROVINCE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Jurisdiction/@tc";
        /// <summary>
        /// Fills {0} with the province code read through XPATH_CODE_PROVINCE's tc attribute path to
        /// build the province resource key.
        /// </summary>
        public const string MASQUE_CODE_PROVINCE = @"province.code.{0}.dsignp";

        //Fonds
        public const string XPATH_FONDS = @"/Illustration/ProjectionGlobale/Colonnes/Colonne[@NomColonne='Fonds']/Valeurs";

        //Type plateforme
        public const string XPATH_TYPE_PLATEFORME = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/ProductCode";
        /// <summary>
        /// XPATH_TYPE_PLATEFORME is the same path as XPATH_PRODUCT_TYPE. Only the mask applied to
        /// the code read there differs: this one versus MASQUE_PRODUCT_TYPE.
        /// </summary>
        public const string MASQUE_TYPE_TRAD = "policy.platform.type.{0}.dsignp";


        //Fréquence dépot
        public const string XPATH_FREQ_DEPOT = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/PaymentMode/@tc";
        /// <summary>
        /// XPATH_FREQ_DEPOT is identical to XPATH_PAYMENT_MODE_TC. This mask turns that code into a
        /// key such as policy.paymentmode.code.ABC.dsignp.
        /// </summary>
        public const string MASQUE_FREQ_DEPOT = "policy.paymentmode.code.{0}.dsignp";

        #region Status Santé
        public const string XPATH_INDICATEUR_RMC_COUVERTURE = @".//Couverture[@CouvertureID = '{0}']/IndicateurRMCCouverture";
        /// <summary>
        /// With no coverage filter, this matches every IndicateurRMC below the context node. Code
        /// needing one coverage's flag should use the _COUVERTURE variant instead.
        /// </summary>
        public const string XPATH_INDICATEUR_RMC = @".//IndicateurRMC";
        /// <summary>
        /// Absolute path into the request's illustration section; it may match several
        /// IllustrationTxn elements.
        /// </summary>
        public const string XPATH_ILLUST_TXN = @"/TXLife/TXLifeRequest/IllustrationRequest/IllustrationTxn";

        #endregion Status Santé
        #region Evaluation médical 

        //Xpath

        public const string XPATH_REQUIREMENT_INFO_ASSURE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/RequirementInfo[@AppliesToPartyID = '{0}']";
        /// <summary>
        /// not(@*) keeps only RequirementInfo elements that have no attributes at all. An element
        /// carrying any attribute, not just AppliesToPartyID, is excluded from this selection.
        /// </summary>
        public const string XPATH_REQUIREMENT_INFO_ASSURE_SANS_PARTY = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/RequirementInfo[not(@*)]";

        /// <summary>
        /// Builds the key for a requirement code, e.g. "ABC" gives preuves.value.ABC.dsignp.
        /// </summary>
        public const string MASQUE_CODE_EXIGENCE = @"preuves.value.{0}.dsignp";

        /// <summary>
        /// Relative search. {0} is compared with the PartyID attribute of Preuves nodes below
        /// PreuvesAssurabilite.
        /// </summary>
        public const string XPATH_PREUVE_ASSURABILITE = @".//PreuvesAssurabilite/Preuves[@PartyID = '{0}']";

        #endregion Evaluation médical

        /**Xpath Requirement Info**/
        #region Information sur l'assuré

        //FullName 
        public const string XPATH_FULLNAME = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/FullName";

        //FirstName
        public const string XPATH_FIRST_NAME = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/FirstName";

        //MiddleName
        public const string XPATH_MIDDLE_NAME = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/MiddleName";

        //LastName
        public const string XPATH_LAST_NAME = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/LastName";

        //Gender
        public const string MASQUE_GENDER_VALUE = @"party.person.gender.value.{0}.dsignp";
        /// <summary>
        /// Reads the tc attribute of Gender, not its text. {0} is a Party id.
        /// </summary>
        public const string XPATH_GENDER_TC = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/Gender/@tc";

        //Birthdate
        public const string XPATH_BIRTHDATE = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/BirthDate";

        //Age
        public const string XPATH_AGE = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/ActualAge";

        //Profession exercée
        public const string XPATH_PROFESSIONCODE = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/Occupation/@ProfessionCode";

        //Code d'industri
        public const string XPATH_CODEINDUSTRIE = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Person/Occupation/OLifEExtension/Industrie/@CodeIndustrie";

        //Majoration des revenus
        public const string XPATH_MAJORATIONREVENU = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Employment/OLifEExtension/MajorationRevenu/@tc";

        //Regroupement de contrat
        public const string XPATH_REGROUPEMENTCONTRAT = @"/TXLife/TXLifeRequest/OLifE/Party[@id = '{0}']/Employment/OLifEExtension/RegroupementContrat/@tc";

        #endregion Information sur l'assuré

        #region Information sur la garantie

        //plan name
        public const string XPATH_PLAN_NAME = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ShortName";

        //productcode
        public const string XPATH_PRODUCT_CODE_COUV = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode";

        //EquivalentAge
        public const string XPATH_AGE_EQUIVALENT_COUV = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/EquivalentAge";

        //Statut EquivalentAge
        public const string XPATH_STATUT_EQUIVALENT_COUV_CODE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id= '{0}']/TobaccoPremiumBasis/@tc";
        /// <summary>
        /// The value mask and the code mask below differ in prefix, so one code yields two distinct
        /// keys. For example, "ABC" gives policy.coverage.uwclass.value.ABC.dsignp and
        /// uwclass.code.ABC.dsignp.
        /// </summary>
        public const string MASQUE_STATUT_EQUIVALENT_VALUE_COUV = @"policy.coverage.uwclass.value.{0}.dsignp";
        public const string MASQUE_STATUT_EQUIVALENT_CODE_COUV = @"uwclass.code.{0}.dsignp";
        
        //Genre Equivalent
        public const string XPATH_SEXE_EQUIVALENT_COUV_CODE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id= '{0}']/IssueGender/@tc";
        /// <summary>
        /// Shares its prefix with MASQUE_GENDER_VALUE but uses the ".code" segment, so code and
        /// value keys for gender never collide.
        /// </summary>
        public const string MASQUE_SEXE_EQUIVALENT_COUV_CODE = @"party.person.gender.code.{0}.dsignp";
        
        //classification
        public const string MASQUE_CLASSIFICATION = @"policy.coverage.productcode.{0}.dsignp";
        /// <summary>
        /// The plan-name key is formatted the same way as the classification mask but lives under
        /// the ".planname" branch.
        /// </summary>
        public const string MASQUE_PLAN_NAME_DSIGNP = @"policy.coverage.planname.{0}.dsignp";
        /// <summary>
        /// Differs from MASQUE_CLASSIFICATION only by the ".code" segment: "ABC" gives
        /// policy.coverage.productcode.code.ABC.dsignp versus
        /// policy.coverage.productcode.ABC.dsignp.
        /// </summary>
        public const string MASQUE_PRODUCT_CODE = @"policy.coverage.productcode.code.{0}.dsignp";
        /// <summary>
        /// Category key, filled with a product category value such as the one read by
        /// XPATH_COVERAGE_CATEGORIEPRODUIT.
        /// </summary>
        public const string MASQUE_PRODUCT_CATEGORY = @"policy.coverage.productcategorie.{0}.dsignp";

        //Frequence pimes
        public const string MASQUE_PREMIUM_DURATION_CODE = @"policy.coverage.premiumdurationcode.{0}.dsignp";

        //Montant
        public const string XPATH_INITCOVAMT = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/InitCovAmt";

        //Couverture Code
        public const string XPATH_COVERAGE_LIVES_TYPE_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LivesType/@tc";
        /// <summary>
        /// Code and value masks for the same LivesType tc differ only by ".code" versus ".value".
        /// </summary>
        public const string MASQUE_COVERAGE_LIVES_TYPE_CODE = @"policy.coverage.livestype.code.{0}.dsignp";
        public const string MASQUE_COVERAGE_LIVES_TYPE_VALUE = @"policy.coverage.livestype.value.{0}.dsignp";

        //Date d'effet de la couverture
        public const string XPATH_COVERAGE_ISSUE_DATE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/EffDate";

        //Couverture de base

        public const string XPATH_COUVERTURES_A_EXCLURE_DE_COVERAGE = @".//Coverage[not(OLifEExtension/ParentCoverageID and ProductCode = '" + CODE_PRODUIT_ASSURANCE_ENFANT + "') and not(OLifEExtension/ParentCoverageID and ProductCode = '" + CODE_PRODUIT_FRACTURE_ENFANT + "') and not(OLifEExtension/IndicateurProduitCapsil = '0') and not(OLifEExtension/CodeProtection = 'GRP') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'HL_SOLOSS') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'Health')]";
        public const string XPATH_COUVERTURES_A_EXCLURE_DE_COVERAGE_INVALIDITE = @".//Coverage[not(OLifEExtension/ParentCoverageID and ProductCode = '" + CODE_PRODUIT_ASSURANCE_ENFANT + "') and not(OLifEExtension/ParentCoverageID and ProductCode = '" + CODE_PRODUIT_FRACTURE_ENFANT + "') and not(OLifEExtension/IndicateurProduitCapsil = '0') and not(OLifEExtension/CodeProtection = 'GRP') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'DI') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'HL_SOLOSS') and not(OLifEExtension/CoverageType[not(@tc = '1')] and OLifEExtension/CategorieProduit  = 'Health')]";        public const string XPATH_OPTION_CAPSIL_ET_GRP = @".//Coverage[OLifEExtension/ParentCoverageID = '{0}' and ((OLifEExtension/IndicateurProduitCapsil = '0') or (OLifEExtension/CodeProtection = 'GRP')) and OLifEExtension/CoverageType/@tc = 4]";
        /// <summary>
        /// Selects every coverage whose ParentCoverageID is {0}, with none of the type or Capsil
        /// conditions of the previous filter.
        /// </summary>
        public const string XPATH_COUVERTURES_ENFANTS_LIEE = @".//Coverage[OLifEExtension/ParentCoverageID = '{0}']";

        //type de couverture
        public const string XPATH_COVERAGE_PRODUCTTYPECODE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ProductTypeCode";
        /// <summary>
        /// The tc attribute sits under OLifEExtension/CoverageType. The filters above test the same
        /// attribute relative to each Coverage.
        /// </summary>
        public const string XPATH_COVERAGE_TYPE_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageType/@tc";

        //option de la couverture
        public const string XPATH_COVERAGE_ELIMINATIONPERIOD_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/EliminationPeriod/@tc";
        /// <summary>
        /// These two paths follow the same pattern as the elimination-period path above, each
        /// reading a tc attribute of coverage {0}.
        /// </summary>
        public const string XPATH_COVERAGE_ELIMPERIODACC_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ElimPeriodAcc/@tc";
        public const string XPATH_COVERAGE_BENEFITPERIOD_TC = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/BenefitPeriod/@tc";

        //Type (nolife)

        public const string XPATH_COVERAGE_CATEGORIEPRODUIT = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CategorieProduit";
        /// <summary>
        /// CodeProtection is the value the exclusion filters compare with 'GRP'.
        /// </summary>
        public const string XPATH_COVERAGE_CODEPROTECTION = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeProtection";
        /// <summary>
        /// Empty or absent for coverages with no parent. The filters treat the mere presence of
        /// ParentCoverageID as marking a child coverage.
        /// </summary>
        public const string XPATH_COVERAGE_PARENT_ID = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/ParentCoverageID";
        public const string XPATH_COVERAGE_DATE_TARIFICATION = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/DateTarification";
        /// <summary>
        /// The same path text as XPATH_PRODUCT_CODE_COUV and XPATH_COVERAGE_PRODUCTCODEDSIGNI, so
        /// all three select the same node.
        /// </summary>
        public const string XPATH_COVERAGE_PRODUCTCODE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode";
        /// <summary>
        /// No placeholder: this selects the id attribute of every Party, so it can return several
        /// nodes.
        /// </summary>
        public const string XPATH_PARTY_ID = @"/TXLife/TXLifeRequest/OLifE/Party/@id";

        //Description 
        public const string XPATH_COVERAGE_SHORTNAME = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ShortName";

        //Durée
        public const string XPATH_COVERAGE_OLIFEEXTENSION_COVERAGEDURATION = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CoverageDuration";

        //IndicateurProduitCalsil
        public const string XPATH_INDICATEUR_PRODUIT_CALSIL = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/IndicateurProduitCapsil";

        //couverture assureur
        public const string XPATH_TYPESPROTECTIONS = @".//Coverage[not(OLifEExtension/CoverageType/@tc = '3' and ProductCode = '" + CODE_PRODUIT_ASSURANCE_ENFANT + "') and not(OLifEExtension/CoverageType/@tc = '3' and ProductCode = '" + CODE_PRODUIT_FRACTURE_ENFANT + "')]";
        /// <summary>
        /// Selects base coverages only, meaning CoverageType tc '1', whose category equals
        /// CATEGORIE_PRODUIT_MALADIE_GRAVE. The constant is concatenated in at compile time.
        /// </summary>
        public const string XPATH_COVERAGE_MALADIEGRAVEBASE = @".//Coverage[OLifEExtension/CategorieProduit = '" + CATEGORIE_PRODUIT_MALADIE_GRAVE + "' and OLifEExtension/CoverageType/@tc = '1']";

        //Garantie Santé - Récupération du PlanName/ProductCode
        public const string XPATH_OPTIONSANTE = @".//OptionSante";

        //Assuré Santé
        public const string XPATH_COVERAGE_CODESOUSTABLE1 = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeSousTable1";
        /// <summary>
        /// Same shape as the CodeSousTable1 path; only the element name differs.
        /// </summary>
        public const string XPATH_COVERAGE_CODESOUSTABLE2 = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/CodeSousTable2";

        //Option santé
        public const string XPATH_COVERAGE_ORDRETRIOPTION = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/OLifEExtension/OrdreTriOption";

        //LMU ProductCodeDSignI
        public const string XPATH_COVERAGE_PRODUCTCODEDSIGNI = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/ProductCode";

        /// <summary>
        /// A coverage can hold several LifeParticipant elements, so this may match more than one
        /// node.
        /// </summary>
        public const string XPATH_PARTICIPANT = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LifeParticipant";
        /// <summary>
        /// Reads TypeAssure under each participant's OLifEExtension for coverage {0}.
        /// </summary>
        public const string XPATH_LIFEPARTICIPANT_TYPEASSURE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[@id = '{0}']/LifeParticipant/OLifEExtension/TypeAssure";
        /// <summary>
        /// The same string as MASQUE_STATUT_EQUIVALENT_CODE_COUV, so both produce the identical key
        /// for a given code.
        /// </summary>
        public const string MASQUE_PARTICIPANT_TOBACCOUSE_CODE = @"uwclass.code.{0}.dsignp";
        /// <summary>
        /// The value counterpart of the participant mask above, under the lifeparticipant branch.
        /// </summary>
        public const string MASQUE_PARTICIPANT_TOBACCOUSE_VALUE = @"policy.coverage.lifeparticipant.uwclass.value.{0}.dsignp";

        #endregion Information sur la garantie

        //Langue
        public const string OPTION_RAPPORT_CULTURE = "Culture";

        //Section document
        public const string OPTION_RAPPORT_PAGE_COUVERTURE = "showCoverPage";
        /// <summary>
        /// These are option names, not XPath or resource keys. Their mixed forms (show..., Def...,
        /// Duree...) must be kept exactly as written wherever they are compared.
        /// </summary>
        public const string OPTION_RAPPORT_SOMMAIRE = "showCoverageSummary";
        public const string OPTION_RAPPORT_DETAILS = "showCoverageDetails";
        public const string OPTION_RAPPORT_MALADIES_GRAVES = "DefMaladiesGraves";
        public const string OPTION_RAPPORT_PROJECTIONS = "showProjectionsFinancieres";
        public const string OPTION_RAPPORT_PROJECTIONS_GLOBALES = "showProjectionsGlobales";
        public const string OPTION_RAPPORT_DONNEES_FISCALES = "showDonneesFiscales";
        public const string OPTION_RAPPORT_SCENARIO_EVOLUTION = "showScenariosEvolution";
        public const string OPTION_RAPPORT_PROJECTION_PROTECTION = "showProjectionProtection";
        public const string OPTION_RAPPORT_PROJECTIONS_TOUTES = "DureeToutes";
        public const string OPTION_RAPPORT_PROJECTIONS_10ET5 = "Duree10et5";
        public const string OPTION_RAPPORT_PROJECTIONS_5ET5 = "Duree5et5";
        public const string OPTION_RAPPORT_PROJECTIONS_5ET10 = "Duree5et10";
        public const string OPTION_RAPPORT_PROJECTIONS_10ET10 = "Duree10et10";
        public const string OPTION_RAPPORT_AVIS_DIVULGATION = "showAvisDivulgation";
        public const string OPTION_RAPPORT_REQUIS_SIEGE_SOCIAL = "showRequisSiegeSocial";
        public const string OPTION_RAPPORT_DECLARATIONS_SIGNATURE = "showDeclarationSignature";

        //Affichage du glossaire
        public const string OPTION_GLOSSAIRE = "showGlossaire";

        #region IllustrationReportPDF
        //Résultat final du calcul du ProPo
        public const string XPATH_RESULTAT_CALCUL_COVERAGE = @"Illustration/Couvertures/Couverture[@CouvertureID ='{0}']";

        //Avenants attachés sur garanties
        public const string XPATH_RESULTAT_CALCUL_PRIMEANNUELLETOTALEMG = @"./PrimeAnnuelleTotaleMG";
        /// <summary>
        /// The ./ prefix selects only direct children of the context node, unlike the .//
        /// descendant searches used elsewhere.
        /// </summary>
        public const string XPATH_RESULTAT_CALCUL_PRIMEMODALETOTALEMG = @"./PrimeModaleTotaleMG";

        //Avenants propre à la ligne de produit
        public const string XPATH_RESULTAT_CALCUL_PRIMEANNUELLE = @"./PrimeAnnuelle";
        /// <summary>
        /// Same direct-child rule as the MG paths above, without the MG suffix.
        /// </summary>
        public const string XPATH_RESULTAT_CALCUL_PRIMEMODALE = @"./PrimeModale";

        //Avenants soulignés
        public const string XPATH_RESULTAT_CALCUL_COUTASSURANCEMENSUEL = @"./CoutAssuranceMensuel";
        /// <summary>
        /// Monthly and annual cost paths differ only in the element name's suffix.
        /// </summary>
        public const string XPATH_RESULTAT_CALCUL_COUTASSURANCEANNUEL = @"./CoutAssuranceAnnuel";
        /// <summary>
        /// The file-name keys have no placeholder and are looked up as written.
        /// </summary>
        public const string NOMFICHIER_PDF_SIEGESOCIAL = @"nomfichier.pdf.siegesocial.dsignp";
        public const string NOMFICHIER_PDF_ILLUSTRATION = @"nomfichier.pdf.illustration.dsignp";
        public const string NOMFICHIER_PDF_DECLARATIONETSIGNATURE = @"nomfichier.pdf.declarationsignature.dsignp";
        #endregion

        //Code d'exigence comme tel
        public const string CODE_SOUS_TABLE2_RMU = "RMU";

        //Masque pour la traduction du code de MODE DE DEPOT
        public const string MASQUE_MODE_DEPOT_CODE = "policy.modedepot.{0}.dsignp";

        // Projections globales
        public const string XPATH_PROJECTIONSGLOBALES_COLONNE = @"/TXLife/OLifEExtension/ProjectionsGlobales/Colonne";

        // Type garantie supplement
        public const string XPATH_TYPE_GARANTIE_SUPPLEMENT = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/TypeGarantieSupplement";
        /// <summary>
        /// Unlike most masks, this one has capitalized segments. Any lookup that compares keys with
        /// case sensitivity needs this exact casing.
        /// </summary>
        public const string MASQUE_TYPE_GARANTIE_SUPPLEMENT = @"TypeGarantieSupplement.Code.{0}.dsignp";

        //IllustrationPDF
        public const string NOEUD_OPTION_PRODUCT_CODE = "OptionProductCode";
        /// <summary>
        /// Bare element names with no path; they name nodes rather than locate them.
        /// </summary>
        public const string NOEUD_OPTIONS_PRODUCT_CODE = "OptionsProductCode";
        public const string NOEUD_PRODUCT_CODE = "ProductCode";
        public const string NOEUD_PRODUCT_CODE_DSIGNI = "ProductCodeDSignI";
        public const string NOEUD_CODE_PLAN = "CodePlan";
        public const string NOEUD_CODE_BAREME = "CodeBareme";
        public const string NOEUD_PRIME_ANNUELLE = "PrimeAnnuelle";
        public const string NOEUD_PRIME_MENSUELLE = "PrimeMensuelle";


        // MontantSupplementAssurance

        public const string XPATH_MONTANT_SUPPLEMENT_ASSURANCE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/MontantSupplementAssurance";
        /// <summary>
        /// Element name paired with the MontantSupplementAssurance path above.
        /// </summary>
        public const string NOEUD_OPTION_INSURANCE_AMT = "OptionInsuranceAmt";

        // Paiement de dividendes
        public const string XPATH_DIV_TYPE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/DivType/@tc";
        /// <summary>
        /// Element name paired with the DivType tc path above.
        /// </summary>
        public const string NOEUD_DIV_TYPE = "DivType";

        public const string NOEUD_PARTICIPATING_IND = "ParticipatingInd";
        /// <summary>
        /// Selects the whole OLifEExtension element under Life rather than a single value.
        /// </summary>
        public const string XPATH_LIFE_OLIFEEXTENSION = "/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/OLifEExtension";

        /// <summary>
        /// The policy-level paths below read single OLifEExtension values; the one for CodeGroupe
        /// returns an attribute.
        /// </summary>
        public const string XPATH_INDPRODCPP = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/IndProdCPP";
        public const string XPATH_GROUPEAFFINITE_CODEGROUPE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/GroupeAffinite/@CodeGroupe";
        public const string XPATH_NUMERO_ABF = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/NumeroABF";
        public const string XPATH_NUMERO_REFERENCE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/Reference/NumeroReference";

        /// <summary>
        /// A fixed key with no placeholder and no ".dsignp" suffix.
        /// </summary>
        public const string MASQUE_APPLICATION_VERSION = @"application.version";

        //optionsproductcode lmg
        public const string MASQUE_OPTIONPRODUCTCODE = @"optionproductcode.lmg.{0}.dsignp";

        //ordreavenants
        public const string XPATH_AVENANTSAINCLUREDANSSOMMAIRE = "/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension[AvenantsAInclureDansSommaire]";
        /// <summary>
        /// {0} is a product code matched against the Avenant ProductCode attribute, and the result
        /// is that rider's Sequence attribute. XPATH_AVENANTSAINCLUREDANSSOMMAIRE above matches
        /// OLifEExtension only when it has that child.
        /// </summary>
        public const string XPATH_ORDREAVENANT_SOMMAIRE = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/AvenantsAInclureDansSommaire/Avenant[@ProductCode ='{0}']/@Sequence";
    }
}
