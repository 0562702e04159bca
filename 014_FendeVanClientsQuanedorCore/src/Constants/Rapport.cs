namespace FendeVan.Clients.Quanedor.Core.Constants
{
    public class Rapport
    {
               

        /// <summary>
        /// Relative path, resolved against whatever base directory the caller uses; the doubled
        /// backslashes are C# escapes, so the path uses Windows separators.
        /// </summary>
        public const string RELATIVE_PATH_RESOURCES_FILE = "Reports\\Common\\ReportsResources.xml";        
        /// <summary>
        /// Profession code made of five zeros, used as the value meaning no profession was given;
        /// compare it as a string, since leading zeros matter.
        /// </summary>
        public const string CODE_PROFESSION_VIDE  = "00000";
     

        /// <summary>
        /// Light grey background colour in hex notation, meant for report cells or table rows.
        /// </summary>
        public const string COULEUR_FOND_GRIS = "#E3E3E3";
        public const string COULEUR_FOND_BLANC = "#FFF";                     
        /// <summary>
        /// Payment mode compared as a string, so the stored value must match this text exactly,
        /// with no padding or number formatting.
        /// </summary>
        public const string PAYMENT_MODE_MENSUEL = "4";  
        
        /// <summary>
        /// Constante pour le type d'option : Santé
        /// </summary>
        public const string TYPE_OPTION_SANTE = "OptionSante";
        /// <summary>
        /// Constante pour le type d'option : Autonomie
        /// </summary>
        public const string TYPE_OPTION_AUTONOMIE = "OptionAutonomie";
        /// <summary>
        /// Constante pour le type d'option : Génération Montant Garanti
        /// </summary>
        public const string TYPE_OPTION_GMGE = "OptionGMGE";

        /// <summary>
        /// Option type names; they parallel CODE_PROTECTION_GRP and CODE_PROTECTION_GRPD below but
        /// carry an "Option" prefix, so the two families are not interchangeable.
        /// </summary>
        public const string TYPE_OPTION_GRP = "OptionGRP";
        public const string TYPE_OPTION_GRPD = "OptionGRPD";

        /// <summary>
        /// Constante pour le code de protection 75 ans et plus.
        /// </summary>
        public const string CODE_DURE_PROTECTION_75ANS = "MT75D";
        /// <summary>
        /// Product codes are ten-digit strings; keep them as strings so leading digits and exact
        /// text comparison are preserved.
        /// </summary>
        public const string CODE_ASSURANCE_ENFANT = "1037419009";
        /// <summary>
        /// Unlike the ten-digit codes around it, this product type code is a single digit, so it is
        /// compared against a differently shaped value.
        /// </summary>
        public const string PRODUCT_TYPE_CODE_TEMPORAIRE = "2"; 
        /// <summary>
        /// Code de la protection garantie
        /// </summary> 
        public const string PRODUCT_TYPE_CODE_GARANTIE = "1037409000";
        /// <summary>
        /// Code du produit CPP Maladie grave.
        /// </summary>
        public const string PRODUCT_TYPE_CODE_MALADIE_GRAVE = "1037413000";
        /// <summary>
        /// Code du type de produit Solo Essentiel.
        /// </summary>
        public const string PRODUCT_TYPE_CODE_SOLO_ESSENTIEL = "1037442000";
        /// <summary>
        /// Code du type de produit Solo Salaire.
        /// </summary>
        public const string PRODUCT_TYPE_CODE_SOLO_SALAIRE = "1037441000";
        /// <summary>
        /// Code du type de produit Solo Propriétaire.
        /// </summary>
        public const string PRODUCT_TYPE_CODE_SOLO_PROPRIO = "1037443000";
        /// <summary>
        /// Code du produit Vie Universelle
        /// </summary>
        public const string PRODUCT_CODE_VU = "1037400002";
        /// <summary>
        /// Code du produit Traditionnel
        /// </summary>
        public const string PRODUCT_CODE_TRAD = "1037400001";
        /// <summary>
        /// Code du produit Participation
        /// </summary>
        public const string PRODUCT_CODE_PART = "1037400003";

        /// <summary>
        /// Code du produit Invalidité
        /// </summary>
        public const string PRODUCT_CODE_INVL = "1037400004";

        /// <summary>
        /// Code du produit Soins de santé
        /// </summary>
        public const string PRODUCT_CODE_SOINSSANTE = "1037400005";

        /// <summary>
        /// Code du produit Optiontion Autonomie
        /// </summary>
        public const string PRODUCT_CODE_OPTION_AUTONOMIE = "1037418120";

        /// <summary>
        /// Code de produit Option de Genereration de Montant Garanti Étendue
        /// </summary>
        public const string PRODUCT_CODE_OPTION_GMGE = "1037418500";

        /// <summary>
        /// Code de produit Remboursements garantis pour décès
        /// </summary>
        public const string PRODUCT_CODE_GRPD = "1037418200";

        /// <summary>
        /// Code de produit Maladie Grave
        /// </summary>
        public const string PRODUCT_CODE_CPP_T75 = "1037413575";

        /// <summary>
        /// Code de la protection Remboursement garanti premier décès
        /// </summary>
        public const string CODE_PROTECTION_GRP = "GRP";

        /// <summary>
        /// Code de la protection Remboursements garantis pour décès
        /// </summary>
        public const string CODE_PROTECTION_GRPD = "GRPD";

        /// <summary>
        /// Code de la protection Garantie d'achat futur
        /// </summary>
        public const string CODE_PROTECTION_GAV = "GAV";

        /// <summary>
        /// Code de la protection Génération de montant garanti étendue
        /// </summary>
        public const string CODE_PROTECTION_GMGE = "GMGE";

        /// <summary>
        /// XML node names are case-sensitive; each value must match the element name in the request
        /// or response exactly, or lookups find nothing.
        /// </summary>
        public const string NOEUD_LIFE = "Life";
        public const string NOEUD_OLIFEEXTENSION = "OLifEExtension";
                
        public const string NOEUD_PRODUCT_TYPE_CODE = "ProductTypeCode";
        public const string NOEUD_ORDRE_TRI = "OrdreTriProtection";
        public const string NOEUD_LIFE_PARTICIPANT = "LifeParticipant";
        public const string NOEUD_COUVERTURES = "Couvertures";
        public const string NOEUD_COUVERTURE = "Couverture";
        public const string NOEUD_PRODUCT_CODE = "ProductCode";
        public const string NOEUD_PROJECTION_GLOBALE = "ProjectionGlobale";
        public const string NOEUD_PROJECTIONS_COUVERTURES = "ProjectionsCouvertures";
        /// <summary>
        /// The element name is spelled "DonnesFiscales"; change it only together with the XML that
        /// uses it.
        /// </summary>
        public const string NOEUD_DONNEES_FISCALES = "DonnesFiscales";
        public const string NOEUD_SOMMAIRE_PROTECTIONS = "SommaireProtections";
        public const string NOEUD_ASSURANCE_LIBEREE_GARANTIE = "AssLibereeGarantie";
        /// <summary>
        /// Two distinct names for guaranteed paid-up insurance: the short form is used in report
        /// notes, the long form in the calculation projection.
        /// </summary>
        public const string NOEUD_ASSURANCE_LIBEREE_GARANTIE_PROJECTION_CALCUL = "AssuranceLibereeGarantie";
        public const string NOEUD_OPTION_SUR_COUVERTURE = "Options";
        public const string NOEUD_DUREE_PROJECTION = "DureeProjection"; 
        public const string NOEUD_ILLUSTRATION_REQUEST = "IllustrationRequest";
        public const string NOEUD_ILLUSTRATION_TRANSACTION = "IllustrationTxn";
        public const string NOEUD_DATE_TARIFICATION = "DateTarification";
        public const string NOEUD_SCENARIOS_EVOLUTION = "ScenariosEvolution";
        public const string NOEUD_TAUX_COMMISSION_DEPOT = "TauxCommissionDepot";
        public const string NOEUD_DIV_TYPE = "DivType";
        public const string NOEUD_MONTANT_SUPPLEMENT_ASSURANCE = "MontantSupplementAssurance";
        public const string NOEUD_CODE_PAIMENT_ABREGE = "CodePaiementAbrege";
        public const string NOEUD_TYPE_PAIMENT_ABREGE = "TypePaiementAbrege";
        public const string NOEUD_DUREE_PAIMENT_ABREGE = "DureePaiementAbrege";
        public const string NOEUD_TYPE_GARANTIE_SUPPLEMENT = "TypeGarantieSupplement";
        public const string NOEUD_TYPE_TAUX_CAPITALISATION = "TauxCapitalisation";
        public const string NOEUD_COST_OF_INSURANCE_DURATION_DESIGN = "CostOfInsDurationDesign";
        public const string NOEUD_CODE_SOUS_TABLE_1 = "CodeSousTable1";
        public const string NOEUD_CODE_SOUS_TABLE_2 = "CodeSousTable2";
        public const string NOEUD_INDICATEUR_PRODUIT_CPP = "IndProdCPP";
        public const string NOEUD_REPARTITION_DE_PRIMES = "RepartitionDePrimes";
        public const string NOEUD_SOMMAIRE = "Sommaire";
        public const string NOEUD_SIEGE_SOCIAL = "SiegeSocial";
        public const string NOEUD_TYPE_ASSURE = "TypeAssure";
        public const string NOEUD_REPORT_OPTIONS = "ReportOptions";
        /// <summary>
        /// Lower camel case, unlike the neighbouring names, so matching relies on this exact
        /// casing.
        /// </summary>
        public const string NOEUD_SHOW_ILLUSTRATION_NUMBER = "showIllustrationNumber";

        /// <summary>
        /// Note node names; several reuse the same text as other constants (OptionSante,
        /// OptionAutonomie), so a renamed element must be updated in every constant that holds it.
        /// </summary>
        public const string NOEUD_NOTES_RAPPORT = "NotesRapport";
        public const string NOEUD_NOTE_ASSURANCE_ENFANT = "NoteAE";
        public const string NOEUD_NOTE_MINEUR = "NoteMineur";
        public const string NOEUD_NOTE_OPTION_SANTE = "OptionSante";
        public const string NOEUD_NOTE_OPTION_AUTONOMIE = "OptionAutonomie";
        public const string NOEUD_NOTE_OPTION_MG = "OptionMG";
        public const string NOEUD_NOTE_OPTION_GRP = "NoteOptionGRP";
        public const string NOEUD_NOTE_HYPOTHESES = "Hypotheses";
        public const string NOEUD_NOTE_DEPOT = "NoteDepot";
        public const string NOEUD_NOTE_VERSEMENT = "NoteVersement";
        public const string NOEUD_NOTE_RETRAIT = "NoteRetrait";
        public const string NOEUD_NOTE_RENDEMENT = "Rendement";
        public const string NOEUD_NOTE_INCLUT_CT = "NoteInclutCT";
        public const string NOEUD_NOTE_VALEURS_NON_GARANTIES = "NoteValeursNonGaranties";
        public const string NOEUD_NOTE_BENEFICE_AU_DECES_BASE = "BeneficeAuDecesBase";
        public const string NOEUD_NOTE_BENEFICE_AU_DECES_ALTERNATIF = "BeneficeAuDecesAlternatif";
        public const string NOEUD_NOTE_VALEUR_RACHAT_BASE = "ValeurRachatBase";
        public const string NOEUD_NOTE_VALEUR_RACHAT_ALTERNATIF = "ValeurRachatAlternatif";
        public const string NOEUD_NOTE_MONTANT_ANNUALISE_PAIMEMENT_ABREGE = "NoteMontantAnnualisePaiementAbrege";
        public const string NOEUD_NOTE_REPARTITION_PERIODE = "NoteRepartitionPeriode";
        public const string NOEUD_NOTE_REPARTITION_PROPORTION = "NoteRepartitionProportion";
        public const string NOEUD_NOTE_PRIME_NIVELEE = "NotePrimeNivelee";
        public const string NOEUD_NOTE_INFO_CODER_PROTECTIONS = "InfoCoderProtections";
        public const string NOEUD_NOTE_CODE_PROFESSION_FICTIF = "CodeProfessionFictif";
        public const string NOEUD_NOTE_AUTRES_DOC_PREUVES_REQUISES = "AutresDocPreuvesRequises";
        public const string NOEUD_NOTE_AUTRES_DOC_PREUVES_REQUISES_PROPRIO = "AutresDocPreuvesRequisesProprio";
        public const string NOEUD_NOTE_PROVINCE = "NoteProvince";
        public const string NOEUD_NOTE_PRIME_INITIALE = "PrimeInitiale";
        public const string NOEUD_NOTE_SOUSCRIPTION_SIMPLIFIEE = "SouscriptionSimplifiee";
            
        public const string NOEUD_DEFINITION_MALADIES_GRAVES = "DefinitionMaladiesGraves";
        public const string NOEUD_MONTANT_ASSURANCE_OS = "MontantAssuranceOS";
        public const string NOEUD_CODE_PROTECTION = "CodeProtection";
        public const string NOEUD_RENTE_MENSUELLE_AUTONOMIE = "RenteMensuelleAutonomie";

        public const string ATTRIBUT_PARTY_ID = "PartyID";
        public const string ATTRIBUT_CULTURE = "culture";
        public const string ATTRIBUT_NOM_COLONNE = "NomColonne";
        public const string ATTRIBUT_COUVERTURE_ID = "CouvertureID";
        /// <summary>
        /// Coverage id is read from the lowercase "id" attribute, while participants use "PartyID".
        /// </summary>
        public const string ATTRIBUT_COVERAGE_ID = "id";

        public const string NOEUD_ILLUSTRATION_TRANSACTION_AMOUNT = "IllusTxnAmt";
        public const string NOEUD_ILLUSTRATION_TRANSACTION_DURATION = "Duration";
        public const string NOEUD_MONTANT = "Montant";
        public const string NOEUD_VERSEMENTS_FORFAITAIRES = "VersementsForfaitaires";
        public const string NOEUD_VERSEMENT_FORFAITAIRE = "VersementForfaitaire"; 
        public const string NOEUD_RETRAITS = "Retraits";
        public const string NOEUD_RETRAIT = "Retrait";
        public const string NOEUD_DEPOTS = "Depots";
        public const string NOEUD_DEPOT = "Depot";
        public const string NOEUD_DUREE_INITIALE = "DureeInitiale";
        public const string NOEUD_DUREE_FINALE = "DureeFinale";              

        /// <summary>
        /// Nom du noeud Groupes d'hypothese Compte Placement
        /// </summary>
        public const string NOEUD_GROUPES_HYPOTHESE = "GroupesHypothese";       

        /// <summary>
        /// Nom du noeud Groupe d'hypothese Compte Placement
        /// </summary>
        public const string NOEUD_GROUPE_HYPOTHESE = "GroupeHypothese";

        /// <summary>
        /// Nom du noeud Groupes d'hypothese Portefeuille de garanties
        /// </summary>
        public const string NOEUD_GROUPES_HYPOTHESE_PAR = "GroupesHypothesePAR";       

        /// <summary>
        /// Nom du noeud Groupe d'hypothese Portefeuille de garanties
        /// </summary>
        public const string NOEUD_GROUPE_HYPOTHESE_PAR = "GroupeHypothesePAR";

        /// <summary>
        /// Lowercase "name", unlike the other capitalised node names.
        /// </summary>
        public const string NOEUD_GROUPE_NAME ="name";

        public const string NOEUD_GROUPE_COLOR = "Couleur";

        public const string NOEUD_COULEUR_FOND_TABLEAU_SS = "CouleurFondTableauSS";
        public const string NOEUD_COULEUR_FOND_TABLEAU_COMMISSION = "CouleurFondTableauCommission";

        /// <summary>
        /// Cle de reference pour l'afficher la ligne Hospitalisation Sommaire 
        /// </summary>
        public const string NOEUD_AFFICHER_LIGNE_HOSPITALISATION_SOMMAIRE = "AfficherLigneHospitalisationSommaire";

        /// <summary>
        /// Nom du noeud pour la cle Eliminatino Period
        /// </summary>
        public const string NOEUD_ELIMINATION_PERIOD = "EliminationPeriod";

        public const string NOEUD_SITUATION_FAMILIALE = "SituationFamiliale";

        public const string NOEUD_CODE_NBRE_ENFANTS = "CodeNbreEnfants";

        public const string NOEUD_CODE_OSCAR = "CodeOscar";

        /// <summary>
        /// Absolute path from the document root; the paths beginning with ".//" search descendants
        /// of whatever context node they are evaluated on.
        /// </summary>
        public const string XPATH_TX_LIFE_REQUEST = "/TXLife/TXLifeRequest";
        public const string XPATH_PRODUCT_CODE = ".//Policy/ProductCode";
              
        public const string XPATH_POLICY_OLIFEEXTENSION = ".//Holding/Policy/OLifEExtension";
       
        /// <summary>
        /// Format template: {0} is the coverage id placed inside single quotes, so an id containing
        /// an apostrophe would break the expression.
        /// </summary>
        public const string XPATH_COUVERTURE_FROM_COVERAGE_ID = ".//Life/Coverage[@id = '{0}']";
        public const string XPATH_COUVERTURE_PARENT = ".//OLifEExtension/ParentCoverageID";
        /// <summary>
        /// Coverages whose LivesType code is not 1, in other words every coverage that is not
        /// individual (compare XPATH_PROTECTIONS_INDIVIDUELLES, which keeps tc = '1').
        /// </summary>
        public const string XPATH_COUVERTURES_CONJOINTES = ".//Policy/Life/Coverage[LivesType/@tc != '1']";
        public const string XPATH_STATUT_REGULIER_MINEUR = ".//LifeParticipant/OLifEExtension/StatutRegulierMineur";
        /// <summary>
        /// {0} is the participant PartyID; compared as a quoted string.
        /// </summary>
        public const string XPATH_STATUT_REGULIER_MINEUR_PARTICIPANT = ".//LifeParticipant[@PartyID ='{0}']/OLifEExtension/StatutRegulierMineur";
        public const string XPATH_COUVERTURES_INDIVIDUELLES_PARTICIPANT = ".//Policy/Life/Coverage[LifeParticipant/@PartyID = '{0}' and LivesType/@tc = '1' ]";
        public const string XPATH_PRODUCT_TYPE_CODE = ".//OLifEExtension/ProductTypeCode";
        public const string XPATH_PARTICIPANTS = ".//Policy/Life/Coverage/LifeParticipant";
        public const string XPATH_AFFICHE_MALADIES_GRAVE = ".//DefMaladiesGraves";
        public const string XPATH_PROJECTION_GLOBALE = ".//ProjectionGlobale";
        public const string XPATH_PROJECTION_PARCOUVERTURE = ".//ProjectionParCouverture";
        public const string XPATH_COLONNE = ".//Colonne";

        #region Xpath Note

        // nodes qui sont dans LifeParticipant
        // Assurance Enfant et note mineur sont dans Life Participant
        public const string XPATH_NOTE_AE_LIFE_PARTICIPANT = @"NotesRapport/{0}/LifeParticipant/NoteAE";
        /// <summary>
        /// Templates relative to the response node; {0} is filled with the section name that holds
        /// NotesRapport children.
        /// </summary>
        public const string XPATH_NOTE_MINEUR_LIFE_PARTICIPANT = @"NotesRapport/{0}/LifeParticipant/NoteMineur";
        public const string XPATH_NOTE_OS_LIFE_PARTICIPANT = @"NotesRapport/{0}/LifeParticipant/OptionSante";
        public const string XPATH_NOTE_OA_LIFE_PARTICIPANT = @"NotesRapport/{0}/LifeParticipant/OptionAutonomie";
        public const string XPATH_NOTE_ASSLIB_LIFE_PARTICIPANT = @"NotesRapport/{0}/LifeParticipant/AssLibereeGarantie";

        // nodes qui sont dans couverture
        // Assurance enfant et mineur sont dans couverture
        public const string XPATH_NOTE_AE_COUVERTURES = @"NotesRapport/{0}/Couvertures/NoteAE";
        public const string XPATH_NOTE_MINEUR_COUVERTURES = @"NotesRapport/{0}/Couvertures/NoteMineur";
        public const string XPATH_NOTE_OS_COUVERTURES = @"NotesRapport/{0}/Couvertures/OptionSante";
        public const string XPATH_NOTE_OA_COUVERTURES = @"NotesRapport/{0}/Couvertures/OptionAutonomie";
        public const string XPATH_NOTE_MG_COUVERTURES = @"NotesRapport/{0}/Couvertures/OptionMG";
        public const string XPATH_NOTE_GRP_COUVERTURES = @"NotesRapport/{0}/Couvertures/NoteOptionGRP";
        public const string XPATH_NOTE_ASSLIB_COUVERTURES = @"NotesRapport/{0}/Couvertures/AssLibereeGarantie";

        
        //nodes qui sont dans hypotheses
        public const string XPATH_NOTE_DEPOT_HYPOTHESE = @"NotesRapport/{0}/Hypotheses/NoteDepot";
        public const string XPATH_NOTE_VERSEMENT_HYPOTHESE = @"NotesRapport/{0}/Hypotheses/NoteVersement";
        public const string XPATH_NOTE_RETRAIT_HYPOTHESE = @"NotesRapport/{0}/Hypotheses/NoteRetrait";

        //nodes qui sont repartition de prime
        public const string XPATH_NOTE_REPARTITION_PERIODE = @"NotesRapport/{0}/RepartitionDePrimes/NoteRepartitionPeriode";
        public const string XPATH_NOTE_REPARTITION_PROPORTION = @"NotesRapport/{0}/RepartitionDePrimes/NoteRepartitionProportion";


        //Nodes qui sont dans la projection globale
        /// <summary> 
        /// Xpath en provenance de la balise projection globale des données de retour. 
        /// </summary> 
        public const string XPATH_NOTE_ASSLIB_GLOBALE = @"NotesRapport/ProjectionGlobale/AssLibereeGarantie"; 

        // nodes qui sont dans Sommaire
        public const string XPATH_NOTE_PROVINCE = @"NotesRapport/{0}/Sommaire/NoteProvince";
        public const string XPATH_NOTE_PRIME_INITIALE = @"NotesRapport/{0}/Sommaire/PrimeInitiale";
        public const string XPATH_NOTE_PRIME_NIVELEE = @"NotesRapport/{0}/Sommaire/NotePrimeNivelee";


        public const string XPATH_NOTE_INFO_CODER_PROTECTIONS = @"NotesRapport/{0}/InfoCoderProtections";
        public const string XPATH_NOTE_CODE_PROFESSION_FICTIF = @"NotesRapport/{0}/CodeProfessionFictif";
        public const string XPATH_NOTE_AUTRES_DOC_PREUVES_REQUISES = @"NotesRapport/{0}/AutresDocPreuvesRequises";
        public const string XPATH_NOTE_AUTRES_DOC_PREUVES_REQUISES_PROPRIO = @"NotesRapport/{0}/AutresDocPreuvesRequisesProprio";

        /// <summary>
        /// Permet de retourner le bon Xpath en fonction de la Note existante sur chaque couverture  
        /// </summary>
        public const string XPATH_NOTE_EXISTANT_AUTRE_PARTICIPANT = @"NotesRapport/{0}/{1}/{2}";

        /// <summary>
        /// Four slots: ancestor name, element name, attribute name and attribute value; the value
        /// is quoted, the attribute name is not.
        /// </summary>
        public const string  XPATH_PARTICPANT_EXISTE_DEJA = @".//{0}/{1}[@{2}='{3}']";

        #region Note de bas de page des hypotheses

        #region Note depot

        /// <summary>
        /// Xpath du PaymentMode
        /// </summary>
        public const string XPATH_PAYMENT_MODE = @".//PaymentMode";

        /// <summary>
        /// Xpath des dépôts minimum annuels.
        /// </summary>
        public const string XPATH_DEPOT_MINIMUM_ANNUEL = @".//IllustrationTxn[IllusTxnPrimaryType/@tc = '3' and IllusTxnSecondaryType/@tc = '34']";

        /// <summary>
        /// Xpath des dépôts spécifiés.  
        /// </summary>
        public const string XPATH_DEPOTS_SPECIFIES = @".//IllustrationTxn[IllusTxnPrimaryType/@tc = '3' and IllusTxnSecondaryType/@tc = '30']";

        #endregion

        #region Note Versement

        /// <summary>
        /// Xpath des versements forfaitaires 
        /// </summary>
        public const string XPATH_VERSEMENTS_FORFAITAIRES = @".//IllustrationTxn[IllusTxnPrimaryType/@tc = '4' and IllusTxnSecondaryType/@tc = '41']";

        #endregion

        #region Note Retrait

        /// <summary>
        /// Xpath des retraits 
        /// </summary>
        public const string XPATH_RETRAITS = @".//IllustrationTxn[IllusTxnPrimaryType/@tc = '5' and IllusTxnSecondaryType/@tc = '52']";

        #endregion

        #region Note inclut le Compte Transitoire

        /// <summary>
        /// One column per scenario; the names CompteTransitoire, CompteTransitoireScenario1 and
        /// CompteTransitoireScenario3 are fixed, and no Scenario2 path is defined here.
        /// </summary>
        public const string XPATH_TAUX_CT1 = @".//ProjectionGlobale/Colonnes/Colonne[@NomColonne = 'CompteTransitoire']/Valeurs/Valeur";
        public const string XPATH_TAUX_CT2 = @".//ProjectionGlobale/Colonnes/Colonne[@NomColonne = 'CompteTransitoireScenario1']/Valeurs/Valeur";
        public const string XPATH_TAUX_CT3 = @".//ProjectionGlobale/Colonnes/Colonne[@NomColonne = 'CompteTransitoireScenario3']/Valeurs/Valeur";

        #endregion

        #region Note existant uniquement pour PAR

        public const string XPATH_DEPOT_MENSUEL_GLOBAL = @".//ValeursGlobales/DepotMensuel";
        public const string XPATH_DEPOT_ANNUEL_GLOBAL = @".//ValeursGlobales/DepotAnnuel";

        #endregion

        #region Note Rendement

        /// <summary>
        /// Xpath de la duree de projection.  
        /// </summary> 
        public const string XPATH_DUREE_PROJECTION = @".//TXLifeRequest/IllustrationRequest/OLifEExtension/DureeProjection";
        /// <summary> 
        /// Xpath de tous les taux de rendement dont le StartDuration est différent de 1. 
        /// </summary> 
        public const string XPATH_2EME_TAUX_RENDEMENT = @".//IllustrationTxn[IllusTxnPrimaryType/@tc = '8' and IllusTxnSecondaryType/@tc = '82' and ./OLifEExtension/StartDuration != 1]";
        #endregion

        #endregion

        

        /// <summary>
        /// Xpath du 'DivType'  
        /// </summary>
        public const string XPATH_DIV_TYPE = @".//Policy/Life/DivType";
        /// <summary>
        /// Permet de récupérer le nom abrégé de la couverture
        /// </summary>
        public const string XPATH_COUVERTURE_SHORTNAME_SPECIFIE = @".//Policy/Life/Coverage[@id ='{0}']/ShortName";

        /// <summary>
        /// {0} is the coverage id; this returns the ProductTypeCode element of that coverage only.
        /// </summary>
        public const string XPATH_COUVERTURE_PRODUCT_TYPE_CODE_SPECIFIE = @".//Policy/Life/Coverage[@id ='{0}']/OLifEExtension/ProductTypeCode";

        /// <summary>
        /// Permet de récupérer le type de protection de la couverture
        /// </summary>
        public const string XPATH_COUVERTURE_PRODUCT_TYPE = @".//Policy/Life/Coverage[@id ='{0}']/OLifEExtension[CoverageType/@tc = '{1}']";

        /// <summary> 
        /// Xpath à utiliser pour aller chercher l'age relié à un participant 
        /// </summary>
        public const string XPATH_ISSUE_AGE = @".//LifeParticipant/IssueAge";

        /// <summary>
        /// Permet de trouver toutes les couvertures à partir de la couverture résultante retournée par les services de calculs 
        /// </summary>
        public const string XPATH_LIST_COUVERTURE_FROM_RESPONSE = @".//Couvertures/Couverture";


        public const string XPATH_CODE_PAIEMENT_ABREGE = @".//Policy/OLifEExtension/CodePaiementAbrege";
        public const string XPATH_TYPE_PAIEMENT_ABREGE = @".//Policy/OLifEExtension/TypePaiementAbrege";

        public const string XPATH_ASSURES = @"/TXLife/TXLifeRequest/OLifE/Party[@id=/TXLife/TXLifeRequest/OLifE/Relation[OriginatingObjectType/@tc = '4' and RelatedObjectType/@tc = '6' and RelationRoleCode/@tc = '32']/@RelatedObjectID]";

        /// <summary>
        /// Permet de récupérer toutes les couvertures individuelles
        /// </summary>
        public const string XPATH_PROTECTIONS_INDIVIDUELLES = @"/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage[LivesType/@tc='1']";

        /// <summary>
        /// Permet de récupérer les ages des assurés
        /// </summary>
        public const string XPATH_AGES_ASSURES = @"/TXLife/TXLifeRequest/OLifE/Party/Person/Age";

        /// <summary>
        /// Permet de récupérer l'âge de la première occurence dans la réponse après appel d'un calcul.  
        /// </summary> 
        public const string XPATH_AGE_PREMIERE_OCCURENCE_RESPONSE = @"/TXLife/TXLifeResponse/Illustration/ProjectionGlobale/Colonnes/Colonne[@NomColonne='Age']/Valeurs/Valeur[1]";

        /// <summary>
        /// Xpath de la categorie produit 
        /// </summary>
        public const string XPATH_CATEGORIE_PRODUIT = "./OLifEExtension/CategorieProduit";

        /// <summary>
        /// Xpath du code de protection
        /// </summary>
        public const string XPATH_CODE_PROTECTION = "./OLifEExtension/CodeProtection";

        public const string XPATH_INDICATEUR_PROD_CPP = @".//Policy/OLifEExtension/IndProdCPP";

        /// <summary> 
        /// Xpath de la durée de la protection  
        /// </summary> 
        public const string XPATH_DURE_PROTECTION = "./OLifEExtension/CodePlanSupp/CodePlan";

        /// <summary>
        /// Xpath pour récupérer les couvertures principales.
        /// </summary>
        public const string XPATH_COUVERTURES_PRINCIPALES = @".//Policy/Life/Coverage[OLifEExtension/CoverageType/@tc = '1']";

        /// <summary> 
        /// Permet de récupérer l'indicateur d'option obligatoire.  
        /// </summary>
        public const string XPATH_INDICATEUR_OPTION_OBLIGATOIRE = "./OLifEExtension/IndicateurOptionObligatoire";

        /// <summary> 
        /// Xpath à tilisé pour identifier les couvertures et récupérer la couleur de fond des protections dans le tableau de SS 
        /// </summary> 
        public const string XPATH_COULEUR_FOND_TABLEAU_SS = @"./CouleurFondTableauSS/Couvertures[@CouvertureID = '{0}']";

        /// <summary> 
        /// Xpath à tilisé pour identifier les couvertures et récupérer la couleur de fond des protections dans le tableau de la commission. 
        /// </summary> 
        public const string XPATH_COULEUR_FOND_TABLEAU_COMMISSION = @"./CouleurFondTableauCommission/Couvertures[@CouvertureID = '{0}']";


        #region Note de souscription simplifiee

        /// <summary>
        /// {0} is the PartyID of the insured whose proofs are wanted.
        /// </summary>
        public const string XPATH_PREUVE_ASSURABILITE = @".//Preuves[@PartyID = '{0}']";

        /// <summary> 
        /// Permet d'obtenir la note de souscription simplifiée. 
        /// </summary> 
        public const string XPATH_NOTE_SOUSCRIPTION_SIMPLIFIEE = @"NotesRapport/{0}/SouscriptionSimplifiee"; 

        #endregion

        #endregion

        #region enum

        /// <summary>
        /// Names whether an amount is a lump-sum payment or a withdrawal.
        /// </summary>
        public enum TYPE_MONTANT
        {
            VersementForfaitaire,
            Retrait
        }



        #endregion
    }


}
