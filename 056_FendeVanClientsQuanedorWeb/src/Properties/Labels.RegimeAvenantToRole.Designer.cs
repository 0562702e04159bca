namespace FendeVan.Clients.Quanedor.Web.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class Labels {

          /// <summary>
        ///   Recherche une chaîne traduite semblable à Régime matrimonial ou union civile.
        /// </summary>
        public static string regimeavenant_1037458711 {
            get {
                return ResourceManager.GetString("regimeavenant.1037458711", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Régime Matr/Civile.
        /// </summary>
        public static string regimeavenant_1037458711_abg {
            get {
                return ResourceManager.GetString("regimeavenant.1037458711.abg", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à séparé(e) de corps.
        /// </summary>
        public static string regimeavenant_1037458712 {
            get {
                return ResourceManager.GetString("regimeavenant.1037458712", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Sépare de corps.
        /// </summary>
        public static string regimeavenant_1037458712_abg {
            get {
                return ResourceManager.GetString("regimeavenant.1037458712.abg", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à divorcé(e).
        /// </summary>
        public static string regimeavenant_1037458713 {
            get {
                return ResourceManager.GetString("regimeavenant.1037458713", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Divorcé(e).
        /// </summary>
        public static string regimeavenant_1037458713_abg {
            get {
                return ResourceManager.GetString("regimeavenant.1037458713.abg", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à marié(e).
        /// </summary>
        public static string regimeavenant_1037458721 {
            get {
                return ResourceManager.GetString("regimeavenant.1037458721", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Marié(e).
        /// </summary>
        public static string regimeavenant_1037458721_abg {
            get {
                return ResourceManager.GetString("regimeavenant.1037458721.abg", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à célibataire.
        /// </summary>
        public static string regimeavenant_1037458722 {
            get {
                return ResourceManager.GetString("regimeavenant.1037458722", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Célibataire.
        /// </summary>
        public static string regimeavenant_1037458722_abg {
            get {
                return ResourceManager.GetString("regimeavenant.1037458722.abg", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à B1120.
        /// </summary>
        public static string regimeprotection_b {
            get {
                return ResourceManager.GetString("regimeprotection.b", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à E.
        /// </summary>
        public static string regimeprotection_e {
            get {
                return ResourceManager.GetString("regimeprotection.e", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Non regroupé.
        /// </summary>
        public static string regroupement_contrat_0 {
            get {
                return ResourceManager.GetString("regroupement.contrat.0", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Regroupé.
        /// </summary>
        public static string regroupement_contrat_1 {
            get {
                return ResourceManager.GetString("regroupement.contrat.1", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Épargne et objectifs de placements.
        /// </summary>
        public static string RegroupementProduits_1037410100 {
            get {
                return ResourceManager.GetString("RegroupementProduits.1037410100", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à Assurance vie permanente.
        /// </summary>
        public static string RegroupementProduits_1037410200 {
            get {
                return ResourceManager.GetString("RegroupementProduits.1037410200", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Assurance vie temporaire.
        /// </summary>
        public static string RegroupementProduits_1037410300 {
            get {
                return ResourceManager.GetString("RegroupementProduits.1037410300", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Protection familiale et protection professionnelle.
        /// </summary>
        public static string RegroupementProduits_1037420100 {
            get {
                return ResourceManager.GetString("RegroupementProduits.1037420100", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Prêts hypothécaires.
        /// </summary>
        public static string RegroupementProduits_1037420200 {
            get {
                return ResourceManager.GetString("RegroupementProduits.1037420200", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Service aux régimes de retraite.
        /// </summary>
        public static string RegroupementProduits_1037430200 {
            get {
                return ResourceManager.GetString("RegroupementProduits.1037430200", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Annuler.
        /// </summary>
        public static string renommage_annuler {
            get {
                return ResourceManager.GetString("renommage.annuler", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Aucun.
        /// </summary>
        public static string renommage_aucun {
            get {
                return ResourceManager.GetString("renommage.aucun", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Date.
        /// </summary>
        public static string renommage_date {
            get {
                return ResourceManager.GetString("renommage.date", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Nom.
        /// </summary>
        public static string renommage_nom_illustration {
            get {
                return ResourceManager.GetString("renommage.nom_illustration", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Preneur.
        /// </summary>
        public static string renommage_preneur {
            get {
                return ResourceManager.GetString("renommage.preneur", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Produit.
        /// </summary>
        public static string renommage_produit {
            get {
                return ResourceManager.GetString("renommage.produit", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Par quoi souhaitez-vous trier la liste des illustrations ?.
        /// </summary>
        public static string renommage_question {
            get {
                return ResourceManager.GetString("renommage.question", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Renommer.
        /// </summary>
        public static string renommage_renommer {
            get {
                return ResourceManager.GetString("renommage.renommer", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Adresse.
        /// </summary>
        public static string representant_adresse {
            get {
                return ResourceManager.GetString("representant.adresse", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Ajouter.
        /// </summary>
        public static string representant_ajouter {
            get {
                return ResourceManager.GetString("representant.ajouter", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Annuler.
        /// </summary>
        public static string representant_annuler {
            get {
                return ResourceManager.GetString("representant.annuler", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Assureurs.
        /// </summary>
        public static string representant_assureurs {
            get {
                return ResourceManager.GetString("representant.assureurs", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Cabinet.
        /// </summary>
        public static string representant_cabinet {
            get {
                return ResourceManager.GetString("representant.cabinet", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Cellulaire.
        /// </summary>
        public static string representant_cellulaire {
            get {
                return ResourceManager.GetString("representant.cellulaire", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Centre financier.
        /// </summary>
        public static string representant_centre_financier {
            get {
                return ResourceManager.GetString("representant.centre_financier", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Par&amp;nbsp;défaut.
        /// </summary>
        public static string representant_centre_financier_defaut {
            get {
                return ResourceManager.GetString("representant.centre_financier_defaut", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Code postal.
        /// </summary>
        public static string representant_code_postal {
            get {
                return ResourceManager.GetString("representant.code_postal", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Courriel.
        /// </summary>
        public static string representant_courriel {
            get {
                return ResourceManager.GetString("representant.courriel", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Modifié par.
        /// </summary>
        public static string representant_designation {
            get {
                return ResourceManager.GetString("representant.designation", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Fermer.
        /// </summary>
        public static string representant_fermer {
            get {
                return ResourceManager.GetString("representant.fermer", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Nom.
        /// </summary>
        public static string representant_nom {
            get {
                return ResourceManager.GetString("representant.nom", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Prénom.
        /// </summary>
        public static string representant_prenom {
            get {
                return ResourceManager.GetString("representant.prenom", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Province.
        /// </summary>
        public static string representant_province {
            get {
                return ResourceManager.GetString("representant.province", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Non.
        /// </summary>
        public static string representant_quitter_non {
            get {
                return ResourceManager.GetString("representant.quitter_non", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Oui.
        /// </summary>
        public static string representant_quitter_oui {
            get {
                return ResourceManager.GetString("representant.quitter_oui", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Type.
        /// </summary>
        public static string representant_reseau {
            get {
                return ResourceManager.GetString("representant.reseau", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Rôles.
        /// </summary>
        public static string representant_role {
            get {
                return ResourceManager.GetString("representant.role", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Sauvegarder.
        /// </summary>
        public static string representant_sauvegarder {
            get {
                return ResourceManager.GetString("representant.sauvegarder", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Supprimer.
        /// </summary>
        public static string representant_supprimer {
            get {
                return ResourceManager.GetString("representant.supprimer", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Télécopieur.
        /// </summary>
        public static string representant_telecopieur {
            get {
                return ResourceManager.GetString("representant.telecopieur", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Téléphone.
        /// </summary>
        public static string representant_telephone {
            get {
                return ResourceManager.GetString("representant.telephone", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Ext.
        /// </summary>
        public static string representant_telephone_ext {
            get {
                return ResourceManager.GetString("representant.telephone_ext", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Titre.
        /// </summary>
        public static string representant_titre {
            get {
                return ResourceManager.GetString("representant.titre", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Ville.
        /// </summary>
        public static string representant_ville {
            get {
                return ResourceManager.GetString("representant.ville", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Export Excel.
        /// </summary>
        public static string resultats_bouton_export_excel {
            get {
                return ResourceManager.GetString("resultats.bouton_export_excel", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Âge.
        /// </summary>
        public static string resultats_colonne_Age {
            get {
                return ResourceManager.GetString("resultats.colonne_Age", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à ASSURANCE LIBÉRÉE  MONTANT COUVERT.
        /// </summary>
        public static string resultats_colonne_AssuranceLibereeGarantie {
            get {
                return ResourceManager.GetString("resultats.colonne_AssuranceLibereeGarantie", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à ASSURANCE TEMPORAIRE 1 AN.
        /// </summary>
        public static string resultats_colonne_AssuranceTemporaire1an {
            get {
                return ResourceManager.GetString("resultats.colonne_AssuranceTemporaire1an", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable BÉNÉFICE PAYABLE AU DÉCÈS.
        /// </summary>
        public static string resultats_colonne_BeneficePayableAuDeces {
            get {
                return ResourceManager.GetString("resultats.colonne_BeneficePayableAuDeces", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à BÉNÉFICE PAYABLE AU DÉCÈS 1.
        /// </summary>
        public static string resultats_colonne_BeneficePayableAuDecesScenario1 {
            get {
                return ResourceManager.GetString("resultats.colonne_BeneficePayableAuDecesScenario1", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à BÉNÉFICE PAYABLE AU DÉCÈS 2.
        /// </summary>
        public static string resultats_colonne_BeneficePayableAuDecesScenario2 {
            get {
                return ResourceManager.GetString("resultats.colonne_BeneficePayableAuDecesScenario2", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à BONIFICATION D’ASSURANCE VIE.
        /// </summary>
        public static string resultats_colonne_BonificationAssuranceLiberee {
            get {
                return ResourceManager.GetString("resultats.colonne_BonificationAssuranceLiberee", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à CAPITAL-BASE À RISQUE.
        /// </summary>
        public static string resultats_colonne_CBR {
            get {
                return ResourceManager.GetString("resultats.colonne_CBR", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à CAPITAL NET À RISQUE.
        /// </summary>
        public static string resultats_colonne_CNAP {
            get {
                return ResourceManager.GetString("resultats.colonne_CNAP", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à CNAR CUMULATIF.
        /// </summary>
        public static string resultats_colonne_CNAPCumulatif {
            get {
                return ResourceManager.GetString("resultats.colonne_CNAPCumulatif", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à C. T. DISPONIBLE POUR DÉPÔT.
        /// </summary>
        public static string resultats_colonne_CompteTransitoire {
            get {
                return ResourceManager.GetString("resultats.colonne_CompteTransitoire", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT A.C.
        /// </summary>
        public static string resultats_colonne_CoutAC {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutAC", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT D’ASSURANCE.
        /// </summary>
        public static string resultats_colonne_CoutAssurance {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutAssurance", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT D’ASSURANCE VIE.
        /// </summary>
        public static string resultats_colonne_CoutAssuranceVie {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutAssuranceVie", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT G.A..
        /// </summary>
        public static string resultats_colonne_CoutGA {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutGA", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT GAE.
        /// </summary>
        public static string resultats_colonne_CoutGAE {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutGAE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT DES GARANTIES COMPLÉMENTAIRES.
        /// </summary>
        public static string resultats_colonne_CoutGarantiesComplementaires {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutGarantiesComplementaires", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT M.M.A.
        /// </summary>
        public static string resultats_colonne_CoutMMA {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutMMA", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à COÛT VMI.
        /// </summary>
        public static string resultats_colonne_CoutVMI {
            get {
                return ResourceManager.GetString("resultats.colonne_CoutVMI", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à C. T. DÉPÔT.
        /// </summary>
        public static string resultats_colonne_CTDepot {
            get {
                return ResourceManager.GetString("resultats.colonne_CTDepot", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à C. T. VERSEMENT FORFAITAIRE (C.T.).
        /// </summary>
        public static string resultats_colonne_CTVersementForfaitaire {
            get {
                return ResourceManager.GetString("resultats.colonne_CTVersementForfaitaire", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VERSEMENT TOTAL - CT.
        /// </summary>
        public static string resultats_colonne_CTVersementTotal {
            get {
                return ResourceManager.GetString("resultats.colonne_CTVersementTotal", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à DÉBOURSÉ ACTIONNAIRE.
        /// </summary>
        public static string resultats_colonne_DebourseActionnaire {
            get {
                return ResourceManager.GetString("resultats.colonne_DebourseActionnaire", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à DÉBOURSÉ COMPAGNIE.
        /// </summary>
        public static string resultats_colonne_DebourseCompagnie {
            get {
                return ResourceManager.GetString("resultats.colonne_DebourseCompagnie", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à DÉPÔT.
        /// </summary>
        public static string resultats_colonne_Depot {
            get {
                return ResourceManager.GetString("resultats.colonne_Depot", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à DÉPÔT MAXIMUM.
        /// </summary>
        public static string resultats_colonne_DepotMaximum {
            get {
                return ResourceManager.GetString("resultats.colonne_DepotMaximum", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à DÉPÔT MINIMUM.
        /// </summary>
        public static string resultats_colonne_DepotMinimum {
            get {
                return ResourceManager.GetString("resultats.colonne_DepotMinimum", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à DISPOSITION SUR PARTICIPATIONS.
        /// </summary>
        public static string resultats_colonne_DispositionSurParticipations {
            get {
                return ResourceManager.GetString("resultats.colonne_DispositionSurParticipations", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Année.
        /// </summary>
        public static string resultats_colonne_Duree {
            get {
                return ResourceManager.GetString("resultats.colonne_Duree", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT - GARANTIE.
        /// </summary>
        public static string resultats_colonne_Epargne {
            get {
                return ResourceManager.GetString("resultats.colonne_Epargne", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Espace fiscal disponible.
        /// </summary>
        public static string resultats_colonne_EspaceFiscalDisponible {
            get {
                return ResourceManager.GetString("resultats.colonne_EspaceFiscalDisponible", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT - FONDS.
        /// </summary>
        public static string resultats_colonne_Fonds {
            get {
                return ResourceManager.GetString("resultats.colonne_Fonds", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable FONDS ACCUMULÉ – PRÉTEST.
        /// </summary>
        public static string resultats_colonne_FondsAccumulePreTest {
            get {
                return ResourceManager.GetString("resultats.colonne_FondsAccumulePreTest", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à FONDS ACCUMULÉ P.T.E. RÉEL.
        /// </summary>
        public static string resultats_colonne_FondsAccumulePTEReel {
            get {
                return ResourceManager.GetString("resultats.colonne_FondsAccumulePTEReel", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à FRAIS RACHAT (FONDS).
        /// </summary>
        public static string resultats_colonne_FraisRachatFonds {
            get {
                return ResourceManager.GetString("resultats.colonne_FraisRachatFonds", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à FRAIS RACHAT/RETRAIT.
        /// </summary>
        public static string resultats_colonne_FraisRachatRetrait {
            get {
                return ResourceManager.GetString("resultats.colonne_FraisRachatRetrait", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à IMPOT PAYABLE AUX RACHAT.
        /// </summary>
        public static string resultats_colonne_ImpotPayableAuRachat {
            get {
                return ResourceManager.GetString("resultats.colonne_ImpotPayableAuRachat", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à IMPOT RETRAIT C.T.
        /// </summary>
        public static string resultats_colonne_ImpotRetraitCT {
            get {
                return ResourceManager.GetString("resultats.colonne_ImpotRetraitCT", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à IMPOT REVENU C.T.
        /// </summary>
        public static string resultats_colonne_ImpotRevenuCT {
            get {
                return ResourceManager.GetString("resultats.colonne_ImpotRevenuCT", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à IMPOT PARTICIPATION CAPITALISÉE.
        /// </summary>
        public static string resultats_colonne_ImpotSurInteretDesParticipationsCapitalisees {
            get {
                return ResourceManager.GetString("resultats.colonne_ImpotSurInteretDesParticipationsCapitalisees", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à IMPOT SUR PARTICIPATIONS.
        /// </summary>
        public static string resultats_colonne_ImpotSurParticipations {
            get {
                return ResourceManager.GetString("resultats.colonne_ImpotSurParticipations", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à IMPOT TOTAL.
        /// </summary>
        public static string resultats_colonne_ImpotTotal {
            get {
                return ResourceManager.GetString("resultats.colonne_ImpotTotal", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à INTÉRÊT PARTICIPATIONS CAPITALISÉES.
        /// </summary>
        public static string resultats_colonne_InteretSurParticipationsCapitalisees {
            get {
                return ResourceManager.GetString("resultats.colonne_InteretSurParticipationsCapitalisees", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à M.N.A.R..
        /// </summary>
        public static string resultats_colonne_MNAR {
            get {
                return ResourceManager.GetString("resultats.colonne_MNAR", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRESTATION MENSUELLE GARANTIE.
        /// </summary>
        public static string resultats_colonne_MontantAssuranceMG {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantAssuranceMG", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à MONTANT AUGMENTÉ ASSURANCE REVENU.
        /// </summary>
        public static string resultats_colonne_MontantAssuranceOS {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantAssuranceOS", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à ASSURANCE VIE.
        /// </summary>
        public static string resultats_colonne_MontantAssuranceVie {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantAssuranceVie", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à ASSURANCE VIE.
        /// </summary>
        public static string resultats_colonne_MontantAssuranceVie_1037400003 {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantAssuranceVie.1037400003", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à MONTANT ANNUEL GARANTI.
        /// </summary>
        public static string resultats_colonne_MontantGAV {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantGAV", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable MONTANT IMPOSABLE FONDS SI RACHAT TOTAL.
        /// </summary>
        public static string resultats_colonne_MontantImposableFondsSiRachatTotal {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantImposableFondsSiRachatTotal", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à MONTANT IMPOSABLE RETRAIT C.T.
        /// </summary>
        public static string resultats_colonne_MontantImposableRetraitCT {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantImposableRetraitCT", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à MONTANT IMPOSABLE REVENU C.T.
        /// </summary>
        public static string resultats_colonne_MontantImposableRevenuCT {
            get {
                return ResourceManager.GetString("resultats.colonne_MontantImposableRevenuCT", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à P.T.E. RÉEL.
        /// </summary>
        public static string resultats_colonne_ParticipationsAnnuelles {
            get {
                return ResourceManager.GetString("resultats.colonne_ParticipationsAnnuelles", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PROJETÉ.
        /// </summary>
        public static string resultats_colonne_ParticipationsCapitalisees {
            get {
                return ResourceManager.GetString("resultats.colonne_ParticipationsCapitalisees", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PARTICIPATIONS VERSÉES EN ESPÈCES.
        /// </summary>
        public static string resultats_colonne_ParticipationsVerseesEnEspece {
            get {
                return ResourceManager.GetString("resultats.colonne_ParticipationsVerseesEnEspece", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PART IMPOSABLE AUX RACHAT.
        /// </summary>
        public static string resultats_colonne_PartieImposableAuRachat {
            get {
                return ResourceManager.GetString("resultats.colonne_PartieImposableAuRachat", resourceCulture);
            }
        }
        
        public static string resultats_colonne_PartieImposableDesParticipations {
            get {
                return ResourceManager.GetString("resultats.colonne_PartieImposableDesParticipations", resourceCulture);
            }
        }
        
        public static string resultats_colonne_PourcentagePrestationSante {
            get {
                return ResourceManager.GetString("resultats.colonne_PourcentagePrestationSante", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME A.C.
        /// </summary>
        public static string resultats_colonne_PrimeAC {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeAC", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME A.E..
        /// </summary>
        public static string resultats_colonne_PrimeAE {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeAE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME ANNUELLE.
        /// </summary>
        public static string resultats_colonne_PrimeAnnuelleVersee {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeAnnuelleVersee", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME ANNUELLE.
        /// </summary>
        public static string resultats_colonne_PrimeAnnuelleVersee_cpp {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeAnnuelleVersee.cpp", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME ASSURANCE VIE.
        /// </summary>
        public static string resultats_colonne_PrimeAssuranceVie {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeAssuranceVie", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME TOTALE PLEIN DÉPÔT.
        /// </summary>
        public static string resultats_colonne_PrimeDeBasePourCBR {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeDeBasePourCBR", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME TOTALE PLEIN DÉPÔT CUMULATIVE.
        /// </summary>
        public static string resultats_colonne_PrimeDeBasePourCBRCumulative {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeDeBasePourCBRCumulative", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME E.P.I..
        /// </summary>
        public static string resultats_colonne_PrimeEPI {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeEPI", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME F.R..
        /// </summary>
        public static string resultats_colonne_PrimeFR {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeFR", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME FRE.
        /// </summary>
        public static string resultats_colonne_PrimeFRE {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeFRE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME G.A..
        /// </summary>
        public static string resultats_colonne_PrimeGA {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGA", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME GAE.
        /// </summary>
        public static string resultats_colonne_PrimeGAE {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGAE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME G.A.V..
        /// </summary>
        public static string resultats_colonne_PrimeGAV {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGAV", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME G.C..
        /// </summary>
        public static string resultats_colonne_PrimeGC {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGC", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME G.M.G.E..
        /// </summary>
        public static string resultats_colonne_PrimeGMGE {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGMGE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME GRP.
        /// </summary>
        public static string resultats_colonne_PrimeGRP {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGRP", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME GRPD.
        /// </summary>
        public static string resultats_colonne_PrimeGRPD {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeGRPD", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME M.M.A..
        /// </summary>
        public static string resultats_colonne_PrimeMMA {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeMMA", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME M.U..
        /// </summary>
        public static string resultats_colonne_PrimeMU {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeMU", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME OPTION AUTONOMIE.
        /// </summary>
        public static string resultats_colonne_PrimeOptionAutonomie {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeOptionAutonomie", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME OPTION SANTÉ.
        /// </summary>
        public static string resultats_colonne_PrimeOptionSante {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeOptionSante", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME OUVRANT DROIT AUX PARTICIPATIONS.
        /// </summary>
        public static string resultats_colonne_PrimeOuvrantDroitAuxParticipations {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeOuvrantDroitAuxParticipations", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME PAYABLE PAR LE CLIENT.
        /// </summary>
        public static string resultats_colonne_PrimePayableClient {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimePayableClient", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME PAYABLE PAR LE CLIENT CUMULATIVE.
        /// </summary>
        public static string resultats_colonne_PrimePayableClientCumulative {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimePayableClientCumulative", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME PAYÉE PAR PARTICIPATIONS.
        /// </summary>
        public static string resultats_colonne_PrimePayeeParParticipations {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimePayeeParParticipations", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME PRIORITÉ SANTÉ.
        /// </summary>
        public static string resultats_colonne_PrimePrioriteSante {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimePrioriteSante", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME CUMULATIVE.
        /// </summary>
        public static string resultats_colonne_PrimeVerseeCumulative {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeVerseeCumulative", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à PRIME CUMULATIVE.
        /// </summary>
        public static string resultats_colonne_PrimeVerseeCumulative_cpp {
            get {
                return ResourceManager.GetString("resultats.colonne_PrimeVerseeCumulative.cpp", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à REMBOURSEMENT DES PRIMES.
        /// </summary>
        public static string resultats_colonne_RemboursementDesPrimes {
            get {
                return ResourceManager.GetString("resultats.colonne_RemboursementDesPrimes", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à REMBOURSEMENT DES PRIMES.
        /// </summary>
        public static string resultats_colonne_RemboursementDesPrimes_cpp {
            get {
                return ResourceManager.GetString("resultats.colonne_RemboursementDesPrimes.cpp", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à REMBOURSEMENT DES PRIMES AU DÉCÈS.
        /// </summary>
        public static string resultats_colonne_RemboursementDesPrimesAuDeces {
            get {
                return ResourceManager.GetString("resultats.colonne_RemboursementDesPrimesAuDeces", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à REMBOURSEMENT DES PRIMES AU DÉCÈS.
        /// </summary>
        public static string resultats_colonne_RemboursementDesPrimesAuDeces_cpp {
            get {
                return ResourceManager.GetString("resultats.colonne_RemboursementDesPrimesAuDeces.cpp", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à RENTE MENSUELLE AUTONOMIE.
        /// </summary>
        public static string resultats_colonne_RenteMensuelleAutonomie {
            get {
                return ResourceManager.GetString("resultats.colonne_RenteMensuelleAutonomie", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à RÉSERVE PRESCRITE TOTALE.
        /// </summary>
        public static string resultats_colonne_ReservePrescriteTotale {
            get {
                return ResourceManager.GetString("resultats.colonne_ReservePrescriteTotale", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à RÉSERVE THÉORIQUE.
        /// </summary>
        public static string resultats_colonne_ReserveTheorique {
            get {
                return ResourceManager.GetString("resultats.colonne_ReserveTheorique", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à RÉSERVE TOTALE.
        /// </summary>
        public static string resultats_colonne_ReserveTotale {
            get {
                return ResourceManager.GetString("resultats.colonne_ReserveTotale", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à RETRAIT BRUT.
        /// </summary>
        public static string resultats_colonne_RetraitBrut {
            get {
                return ResourceManager.GetString("resultats.colonne_RetraitBrut", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à RETRAIT NET.
        /// </summary>
        public static string resultats_colonne_RetraitNet {
            get {
                return ResourceManager.GetString("resultats.colonne_RetraitNet", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à RENDEMENT FONDS.
        /// </summary>
        public static string resultats_colonne_RevenuInvestissement {
            get {
                return ResourceManager.GetString("resultats.colonne_RevenuInvestissement", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à SURPRIME.
        /// </summary>
        public static string resultats_colonne_Surprime {
            get {
                return ResourceManager.GetString("resultats.colonne_Surprime", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à SURPRIME TOTALE.
        /// </summary>
        public static string resultats_colonne_SurprimeTotale {
            get {
                return ResourceManager.GetString("resultats.colonne_SurprimeTotale", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à TAUX D’IMPOSITON.
        /// </summary>
        public static string resultats_colonne_TauxImposition {
            get {
                return ResourceManager.GetString("resultats.colonne_TauxImposition", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Taux de rendement.
        /// </summary>
        public static string resultats_colonne_TauxRendement {
            get {
                return ResourceManager.GetString("resultats.colonne_TauxRendement", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à TAXES.
        /// </summary>
        public static string resultats_colonne_Taxes {
            get {
                return ResourceManager.GetString("resultats.colonne_Taxes", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à TRANSFERT C.T. VERS POLICE.
        /// </summary>
        public static string resultats_colonne_TransfertCTVersPolice {
            get {
                return ResourceManager.GetString("resultats.colonne_TransfertCTVersPolice", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à TRANSFERT POLICE  VERS C.T..
        /// </summary>
        public static string resultats_colonne_TransfertPoliceVersCT {
            get {
                return ResourceManager.GetString("resultats.colonne_TransfertPoliceVersCT", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à TRI au décès.
        /// </summary>
        public static string resultats_colonne_TriAuDeces {
            get {
                return ResourceManager.GetString("resultats.colonne_TriAuDeces", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à TRI au rachat.
        /// </summary>
        public static string resultats_colonne_TriAuRachat {
            get {
                return ResourceManager.GetString("resultats.colonne_TriAuRachat", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT B.A.L.
        /// </summary>
        public static string resultats_colonne_ValeurRachatBAL {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatBAL", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT - FONDS.
        /// </summary>
        public static string resultats_colonne_ValeurRachatFonds {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatFonds", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT (FONDS + C.T.).
        /// </summary>
        public static string resultats_colonne_ValeurRachatFondsPlusCT {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatFondsPlusCT", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT (FONDS + C.T.) 1.
        /// </summary>
        public static string resultats_colonne_ValeurRachatFondsPlusCTScenario1 {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatFondsPlusCTScenario1", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT (FONDS + C.T.) 2.
        /// </summary>
        public static string resultats_colonne_ValeurRachatFondsPlusCTScenario2 {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatFondsPlusCTScenario2", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT - GARANTIE.
        /// </summary>
        public static string resultats_colonne_ValeurRachatGarantie {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatGarantie", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT - PARTICIPATIONS CAPITALISÉES.
        /// </summary>
        public static string resultats_colonne_ValeurRachatParticipationsCapitalisees {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatParticipationsCapitalisees", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT TOTALE.
        /// </summary>
        public static string resultats_colonne_ValeurRachatTotale {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatTotale", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT TOTALE APRÈS IMPÔT.
        /// </summary>
        public static string resultats_colonne_ValeurRachatTotaleApresImpot {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatTotaleApresImpot", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VALEUR DE RACHAT TOTALE EN % PRIME CUMULATIVE.
        /// </summary>
        public static string resultats_colonne_ValeurRachatTotaleEnPctPrimeCumulative {
            get {
                return ResourceManager.GetString("resultats.colonne_ValeurRachatTotaleEnPctPrimeCumulative", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VERSEMENT BASE – CBR.
        /// </summary>
        public static string resultats_colonne_VersementBaseCBR {
            get {
                return ResourceManager.GetString("resultats.colonne_VersementBaseCBR", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VERSEMENT BASE - CBR CUMULATIF.
        /// </summary>
        public static string resultats_colonne_VersementBaseCBRCumulatif {
            get {
                return ResourceManager.GetString("resultats.colonne_VersementBaseCBRCumulatif", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VERSEMENT FORFAITAIRE.
        /// </summary>
        public static string resultats_colonne_VersementForfaitaire {
            get {
                return ResourceManager.GetString("resultats.colonne_VersementForfaitaire", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à VERSEMENT TOTAL.
        /// </summary>
        public static string resultats_colonne_VersementTotal {
            get {
                return ResourceManager.GetString("resultats.colonne_VersementTotal", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à V. U. DEPOT.
        /// </summary>
        public static string resultats_colonne_VUDepot {
            get {
                return ResourceManager.GetString("resultats.colonne_VUDepot", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à V.U. PRIME TOTALE ANNUALISÉE.
        /// </summary>
        public static string resultats_colonne_VUPrimeTotaleAnnualisee {
            get {
                return ResourceManager.GetString("resultats.colonne_VUPrimeTotaleAnnualisee", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à V.U. PRIME CUMULATIVE.
        /// </summary>
        public static string resultats_colonne_VUPrimeTotaleCumulative {
            get {
                return ResourceManager.GetString("resultats.colonne_VUPrimeTotaleCumulative", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à V.U. VERSEMENT FORFAITAIRE.
        /// </summary>
        public static string resultats_colonne_VUVersementForfaitaire {
            get {
                return ResourceManager.GetString("resultats.colonne_VUVersementForfaitaire", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Annuler.
        /// </summary>
        public static string resultats_modale_exporter_annuler {
            get {
                return ResourceManager.GetString("resultats.modale_exporter.annuler", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Export Excel.
        /// </summary>
        public static string resultats_modale_exporter_exporter {
            get {
                return ResourceManager.GetString("resultats.modale_exporter.exporter", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à Export Excel.
        /// </summary>
        public static string resultats_modale_exporter_titre {
            get {
                return ResourceManager.GetString("resultats.modale_exporter.titre", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à Résultats.
        /// </summary>
        public static string resultats_titre_resultats {
            get {
                return ResourceManager.GetString("resultats.titre_resultats", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Actuaire.
        /// </summary>
        public static string role_DSIGN_IACTUAIRE {
            get {
                return ResourceManager.GetString("role.DSIGN_IACTUAIRE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Administrateur.
        /// </summary>
        public static string role_DSIGN_IADMIN {
            get {
                return ResourceManager.GetString("role.DSIGN_IADMIN", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Consultation.
        /// </summary>
        public static string role_DSIGN_ICONSULTATION {
            get {
                return ResourceManager.GetString("role.DSIGN_ICONSULTATION", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Gestion.
        /// </summary>
        public static string role_DSIGN_IGESTION {
            get {
                return ResourceManager.GetString("role.DSIGN_IGESTION", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Pilotage.
        /// </summary>
        public static string role_DSIGN_IPILOTAGE {
            get {
                return ResourceManager.GetString("role.DSIGN_IPILOTAGE", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Représentant.
        /// </summary>
        public static string role_DSIGN_IREPRESENTANT {
            get {
                return ResourceManager.GetString("role.DSIGN_IREPRESENTANT", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Représentant NA.
        /// </summary>
        public static string role_DSIGN_IREPRESNA {
            get {
                return ResourceManager.GetString("role.DSIGN_IREPRESNA", resourceCulture);
            }
        }
        
          /// <summary>
        ///   Recherche une chaîne traduite semblable à Représentant Web.
        /// </summary>
        public static string role_DSIGN_IREPRESWEB {
            get {
                return ResourceManager.GetString("role.DSIGN_IREPRESWEB", resourceCulture);
            }
        }

          /// <summary>
        ///   Recherche une chaîne traduite semblable à Support.
        /// </summary>
        public static string role_DSIGN_ISUPPORT {
            get {
                return ResourceManager.GetString("role.DSIGN_ISUPPORT", resourceCulture);
            }
        }
    }
}
