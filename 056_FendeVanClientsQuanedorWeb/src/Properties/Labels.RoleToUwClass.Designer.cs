namespace FendeVan.Clients.Quanedor.Web.Properties {
    using System;
    
    
    public partial class Labels {
        
        public static string role_DSIGN_ISUPPORTTI {
            get {
                return ResourceManager.GetString("role.DSIGN_ISUPPORTTI", resourceCulture);
            }
        }
        
        public static string S_1 {
            get {
                return ResourceManager.GetString("S_1", resourceCulture);
            }
        }
        
        public static string S_2 {
            get {
                return ResourceManager.GetString("S_2", resourceCulture);
            }
        }
        
        public static string sauvegarde_annuler {
            get {
                return ResourceManager.GetString("sauvegarde.annuler", resourceCulture);
            }
        }
        
        public static string sauvegarde_apparier_reference {
            get {
                return ResourceManager.GetString("sauvegarde.apparier_reference", resourceCulture);
            }
        }
        
        public static string sauvegarde_aucun {
            get {
                return ResourceManager.GetString("sauvegarde.aucun", resourceCulture);
            }
        }
        
        public static string sauvegarde_confirmation_langue {
            get {
                return ResourceManager.GetString("sauvegarde.confirmation_langue", resourceCulture);
            }
        }
        
        public static string sauvegarde_date {
            get {
                return ResourceManager.GetString("sauvegarde.date", resourceCulture);
            }
        }
        
        public static string sauvegarde_Demarrer_proposition {
            get {
                return ResourceManager.GetString("sauvegarde.Demarrer_proposition", resourceCulture);
            }
        }
        
        public static string sauvegarde_enregistrer {
            get {
                return ResourceManager.GetString("sauvegarde.enregistrer", resourceCulture);
            }
        }
        
        public static string sauvegarde_enregistrer_proposition {
            get {
                return ResourceManager.GetString("sauvegarde.enregistrer_proposition", resourceCulture);
            }
        }
        
        public static string sauvegarde_enregistrer_sous {
            get {
                return ResourceManager.GetString("sauvegarde.enregistrer_sous", resourceCulture);
            }
        }
        
        public static string sauvegarde_fermer {
            get {
                return ResourceManager.GetString("sauvegarde.fermer", resourceCulture);
            }
        }
        
        public static string sauvegarde_illustration1 {
            get {
                return ResourceManager.GetString("sauvegarde.illustration1", resourceCulture);
            }
        }
        
        public static string sauvegarde_nom_illustration {
            get {
                return ResourceManager.GetString("sauvegarde.nom_illustration", resourceCulture);
            }
        }
        
        public static string sauvegarde_preneur {
            get {
                return ResourceManager.GetString("sauvegarde.preneur", resourceCulture);
            }
        }
        
        public static string sauvegarde_produit {
            get {
                return ResourceManager.GetString("sauvegarde.produit", resourceCulture);
            }
        }
        
        public static string sauvegarde_question {
            get {
                return ResourceManager.GetString("sauvegarde.question", resourceCulture);
            }
        }
        
        public static string Scenario_1 {
            get {
                return ResourceManager.GetString("Scenario.1", resourceCulture);
            }
        }
        
        public static string Scenario_2 {
            get {
                return ResourceManager.GetString("Scenario.2", resourceCulture);
            }
        }
        
        public static string ScenarioExcel_1 {
            get {
                return ResourceManager.GetString("ScenarioExcel.1", resourceCulture);
            }
        }
        
        public static string ScenarioExcel_2 {
            get {
                return ResourceManager.GetString("ScenarioExcel.2", resourceCulture);
            }
        }
        
        public static string ScenarioExcelPaiementAbrege_1 {
            get {
                return ResourceManager.GetString("ScenarioExcelPaiementAbrege.1", resourceCulture);
            }
        }
        
        public static string ScenarioExcelPaiementAbrege_2 {
            get {
                return ResourceManager.GetString("ScenarioExcelPaiementAbrege.2", resourceCulture);
            }
        }
        
        public static string ScenarioPaiementAbrege_1 {
            get {
                return ResourceManager.GetString("ScenarioPaiementAbrege.1", resourceCulture);
            }
        }
        
        public static string ScenarioPaiementAbrege_2 {
            get {
                return ResourceManager.GetString("ScenarioPaiementAbrege.2", resourceCulture);
            }
        }
        
        public static string sexe_1 {
            get {
                return ResourceManager.GetString("sexe.1", resourceCulture);
            }
        }
        
        public static string sexe_1_abrg {
            get {
                return ResourceManager.GetString("sexe.1.abrg", resourceCulture);
            }
        }
        
        public static string sexe_1_abrgRSS {
            get {
                return ResourceManager.GetString("sexe.1.abrgRSS", resourceCulture);
            }
        }
        
        public static string sexe_2 {
            get {
                return ResourceManager.GetString("sexe.2", resourceCulture);
            }
        }
        
        public static string sexe_2_abrg {
            get {
                return ResourceManager.GetString("sexe.2.abrg", resourceCulture);
            }
        }
        
        public static string sexe_2_abrgRSS {
            get {
                return ResourceManager.GetString("sexe.2.abrgRSS", resourceCulture);
            }
        }
        
        public static string situation_emploi_0 {
            get {
                return ResourceManager.GetString("situation.emploi.0", resourceCulture);
            }
        }
        
        public static string situation_emploi_1 {
            get {
                return ResourceManager.GetString("situation.emploi.1", resourceCulture);
            }
        }
        
        public static string situation_emploi_16 {
            get {
                return ResourceManager.GetString("situation.emploi.16", resourceCulture);
            }
        }
        
        public static string situation_emploi_2 {
            get {
                return ResourceManager.GetString("situation.emploi.2", resourceCulture);
            }
        }
        
        public static string situation_emploi_32 {
            get {
                return ResourceManager.GetString("situation.emploi.32", resourceCulture);
            }
        }
        
        public static string situation_emploi_4 {
            get {
                return ResourceManager.GetString("situation.emploi.4", resourceCulture);
            }
        }
        
        public static string situation_emploi_8 {
            get {
                return ResourceManager.GetString("situation.emploi.8", resourceCulture);
            }
        }
        
        public static string situation_emploi_acord_capsil_ss_1 {
            get {
                return ResourceManager.GetString("situation.emploi.acord.capsil.ss.1", resourceCulture);
            }
        }
        
        public static string situation_emploi_acord_capsil_ss_1037400001 {
            get {
                return ResourceManager.GetString("situation.emploi.acord.capsil.ss.1037400001", resourceCulture);
            }
        }
        
        public static string situation_emploi_acord_capsil_ss_1037400002 {
            get {
                return ResourceManager.GetString("situation.emploi.acord.capsil.ss.1037400002", resourceCulture);
            }
        }
        
        public static string situation_emploi_acord_capsil_ss_16 {
            get {
                return ResourceManager.GetString("situation.emploi.acord.capsil.ss.16", resourceCulture);
            }
        }
        
        public static string situation_emploi_acord_capsil_ss_17 {
            get {
                return ResourceManager.GetString("situation.emploi.acord.capsil.ss.17", resourceCulture);
            }
        }
        
        public static string situation_emploi_acord_capsil_ss_2 {
            get {
                return ResourceManager.GetString("situation.emploi.acord.capsil.ss.2", resourceCulture);
            }
        }
        
        public static string situation_emploi_desc_ss_1 {
            get {
                return ResourceManager.GetString("situation.emploi.desc.ss.1", resourceCulture);
            }
        }
        
        public static string situation_emploi_desc_ss_1037400001 {
            get {
                return ResourceManager.GetString("situation.emploi.desc.ss.1037400001", resourceCulture);
            }
        }
        
        public static string situation_emploi_desc_ss_1037400002 {
            get {
                return ResourceManager.GetString("situation.emploi.desc.ss.1037400002", resourceCulture);
            }
        }
        
        public static string situation_emploi_desc_ss_16 {
            get {
                return ResourceManager.GetString("situation.emploi.desc.ss.16", resourceCulture);
            }
        }
        
        public static string situation_emploi_desc_ss_17 {
            get {
                return ResourceManager.GetString("situation.emploi.desc.ss.17", resourceCulture);
            }
        }
        
        public static string situation_emploi_desc_ss_2 {
            get {
                return ResourceManager.GetString("situation.emploi.desc.ss.2", resourceCulture);
            }
        }
        
        public static string situation_familiale_1 {
            get {
                return ResourceManager.GetString("situation.familiale.1", resourceCulture);
            }
        }
        
        public static string situation_familiale_2 {
            get {
                return ResourceManager.GetString("situation.familiale.2", resourceCulture);
            }
        }
        
        public static string situation_familiale_3 {
            get {
                return ResourceManager.GetString("situation.familiale.3", resourceCulture);
            }
        }
        
        public static string situation_familiale_4 {
            get {
                return ResourceManager.GetString("situation.familiale.4", resourceCulture);
            }
        }
        
        public static string sommaire_bouton_actualiser {
            get {
                return ResourceManager.GetString("sommaire.bouton_actualiser", resourceCulture);
            }
        }
        
        public static string sommaire_chargement {
            get {
                return ResourceManager.GetString("sommaire.chargement", resourceCulture);
            }
        }
        
        public static string sommaire_cout_assurance {
            get {
                return ResourceManager.GetString("sommaire.cout_assurance", resourceCulture);
            }
        }
        
        public static string sommaire_epargne {
            get {
                return ResourceManager.GetString("sommaire.epargne", resourceCulture);
            }
        }
        
        public static string sommaire_explication_validation_bloquante_infobulle {
            get {
                return ResourceManager.GetString("sommaire.explication_validation_bloquante_infobulle", resourceCulture);
            }
        }
        
        public static string sommaire_info_epargne {
            get {
                return ResourceManager.GetString("sommaire.info_epargne", resourceCulture);
            }
        }
        
        public static string sommaire_info_taxe {
            get {
                return ResourceManager.GetString("sommaire.info_taxe", resourceCulture);
            }
        }
        
        public static string sommaire_max_1ere_annee {
            get {
                return ResourceManager.GetString("sommaire.max_1ere_annee", resourceCulture);
            }
        }
        
        public static string sommaire_min_1ere_annee {
            get {
                return ResourceManager.GetString("sommaire.min_1ere_annee", resourceCulture);
            }
        }
        
        public static string sommaire_montant_inclus {
            get {
                return ResourceManager.GetString("sommaire.montant_inclus", resourceCulture);
            }
        }
        
        public static string sommaire_montant_option_inclus {
            get {
                return ResourceManager.GetString("sommaire.montant_option_inclus", resourceCulture);
            }
        }
        
        public static string sommaire_no_reference {
            get {
                return ResourceManager.GetString("sommaire.no_reference", resourceCulture);
            }
        }
        
        public static string sommaire_periode_attente {
            get {
                return ResourceManager.GetString("sommaire.periode_attente", resourceCulture);
            }
        }
        
        public static string sommaire_periode_indemnisation {
            get {
                return ResourceManager.GetString("sommaire.periode_indemnisation", resourceCulture);
            }
        }
        
        public static string sommaire_periodicite_prime_an {
            get {
                return ResourceManager.GetString("sommaire.periodicite_prime_an", resourceCulture);
            }
        }
        
        public static string sommaire_periodicite_prime_mois {
            get {
                return ResourceManager.GetString("sommaire.periodicite_prime_mois", resourceCulture);
            }
        }
        
        public static string sommaire_prime {
            get {
                return ResourceManager.GetString("sommaire.prime", resourceCulture);
            }
        }
        
        public static string sommaire_rentemax_1037441000 {
            get {
                return ResourceManager.GetString("sommaire.rentemax.1037441000", resourceCulture);
            }
        }
        
        public static string sommaire_rentemax_1037442000 {
            get {
                return ResourceManager.GetString("sommaire.rentemax.1037442000", resourceCulture);
            }
        }
        
        public static string sommaire_rentemax_infobulle_1037441000 {
            get {
                return ResourceManager.GetString("sommaire.rentemax.infobulle.1037441000", resourceCulture);
            }
        }
        
        public static string sommaire_rentemax_infobulle_1037442000 {
            get {
                return ResourceManager.GetString("sommaire.rentemax.infobulle.1037442000", resourceCulture);
            }
        }
        
        public static string sommaire_repartition_prime {
            get {
                return ResourceManager.GetString("sommaire.repartition_prime", resourceCulture);
            }
        }
        
        public static string sommaire_repartition_prime_actionnaire {
            get {
                return ResourceManager.GetString("sommaire.repartition_prime_actionnaire", resourceCulture);
            }
        }
        
        public static string sommaire_repartition_prime_compagnie {
            get {
                return ResourceManager.GetString("sommaire.repartition_prime_compagnie", resourceCulture);
            }
        }
        
        public static string sommaire_repartition_prime_infobulle {
            get {
                return ResourceManager.GetString("sommaire.repartition_prime.infobulle", resourceCulture);
            }
        }
        
        public static string sommaire_santeplus_base {
            get {
                return ResourceManager.GetString("sommaire.santeplus.base", resourceCulture);
            }
        }
        
        public static string sommaire_santeplus_etendu {
            get {
                return ResourceManager.GetString("sommaire.santeplus.etendu", resourceCulture);
            }
        }
        
        public static string sommaire_tableau_titre_cout_an {
            get {
                return ResourceManager.GetString("sommaire.tableau_titre_cout_an", resourceCulture);
            }
        }
        
        public static string sommaire_tableau_titre_cout_mois {
            get {
                return ResourceManager.GetString("sommaire.tableau_titre_cout_mois", resourceCulture);
            }
        }
        
        public static string sommaire_tableau_titre_details {
            get {
                return ResourceManager.GetString("sommaire.tableau_titre_details", resourceCulture);
            }
        }
        
        public static string sommaire_tableau_titre_montant {
            get {
                return ResourceManager.GetString("sommaire.tableau_titre_montant", resourceCulture);
            }
        }
        
        public static string sommaire_tableau_titre_prime_an {
            get {
                return ResourceManager.GetString("sommaire.tableau_titre_prime_an", resourceCulture);
            }
        }
        
        public static string sommaire_tableau_titre_prime_mois {
            get {
                return ResourceManager.GetString("sommaire.tableau_titre_prime_mois", resourceCulture);
            }
        }
        
        public static string sommaire_taxe {
            get {
                return ResourceManager.GetString("sommaire.taxe", resourceCulture);
            }
        }
        
        public static string sommaire_titre {
            get {
                return ResourceManager.GetString("sommaire.titre", resourceCulture);
            }
        }
        
        public static string sommaire_unite_an {
            get {
                return ResourceManager.GetString("sommaire.unite_an", resourceCulture);
            }
        }
        
        public static string sommaire_unite_mois {
            get {
                return ResourceManager.GetString("sommaire.unite_mois", resourceCulture);
            }
        }
        
        public static string sommaire_versement_base {
            get {
                return ResourceManager.GetString("sommaire.versement_base", resourceCulture);
            }
        }
        
        public static string sommaire_versement_forfaitaire {
            get {
                return ResourceManager.GetString("sommaire.versement_forfaitaire", resourceCulture);
            }
        }
        
        public static string statistiques_adresse_1 {
            get {
                return ResourceManager.GetString("statistiques.adresse_1", resourceCulture);
            }
        }
        
        public static string statistiques_adresse_2 {
            get {
                return ResourceManager.GetString("statistiques.adresse_2", resourceCulture);
            }
        }
        
        public static string statistiques_agents_connectes {
            get {
                return ResourceManager.GetString("statistiques.agents_connectes", resourceCulture);
            }
        }
        
        public static string statistiques_agents_mode_local {
            get {
                return ResourceManager.GetString("statistiques.agents_mode_local", resourceCulture);
            }
        }
        
        public static string statistiques_application_web {
            get {
                return ResourceManager.GetString("statistiques.application_web", resourceCulture);
            }
        }
        
        public static string statistiques_au {
            get {
                return ResourceManager.GetString("statistiques.au", resourceCulture);
            }
        }
        
        public static string statistiques_avec_offre_preferentielle {
            get {
                return ResourceManager.GetString("statistiques.avec_offre_preferentielle", resourceCulture);
            }
        }
        
        public static string statistiques_avec_transfo {
            get {
                return ResourceManager.GetString("statistiques.avec_transfo", resourceCulture);
            }
        }
        
        public static string statistiques_centre_financier_en {
            get {
                return ResourceManager.GetString("statistiques.centre_financier_en", resourceCulture);
            }
        }
        
        public static string statistiques_centre_financier_fr {
            get {
                return ResourceManager.GetString("statistiques.centre_financier_fr", resourceCulture);
            }
        }
        
        public static string statistiques_code_centre_financier {
            get {
                return ResourceManager.GetString("statistiques.code_centre_financier", resourceCulture);
            }
        }
        
        public static string statistiques_debut {
            get {
                return ResourceManager.GetString("statistiques.debut", resourceCulture);
            }
        }
        
        public static string statistiques_designation_pro_en {
            get {
                return ResourceManager.GetString("statistiques.designation_pro_en", resourceCulture);
            }
        }
        
        public static string statistiques_designation_pro_fr {
            get {
                return ResourceManager.GetString("statistiques.designation_pro_fr", resourceCulture);
            }
        }
        
        public static string statistiques_donnees_extraire {
            get {
                return ResourceManager.GetString("statistiques.donnees_extraire", resourceCulture);
            }
        }
        
        public static string statistiques_du {
            get {
                return ResourceManager.GetString("statistiques.du", resourceCulture);
            }
        }
        
        public static string statistiques_en_cotation_speciale {
            get {
                return ResourceManager.GetString("statistiques.en_cotation_speciale", resourceCulture);
            }
        }
        
        public static string statistiques_enregistre_pour_propo {
            get {
                return ResourceManager.GetString("statistiques.enregistre_pour_propo", resourceCulture);
            }
        }
        
        public static string statistiques_fin {
            get {
                return ResourceManager.GetString("statistiques.fin", resourceCulture);
            }
        }
        
        public static string statistiques_illustrations_cot_speciale {
            get {
                return ResourceManager.GetString("statistiques.illustrations_cot_speciale", resourceCulture);
            }
        }
        
        public static string statistiques_illustrations_sauvegardees {
            get {
                return ResourceManager.GetString("statistiques.illustrations_sauvegardees", resourceCulture);
            }
        }
        
        public static string statistiques_illustrations_sauvegardees_plateforme {
            get {
                return ResourceManager.GetString("statistiques.illustrations_sauvegardees_plateforme", resourceCulture);
            }
        }
        
        public static string statistiques_illustrations_sauvegardees_propo {
            get {
                return ResourceManager.GetString("statistiques.illustrations_sauvegardees_propo", resourceCulture);
            }
        }
        
        public static string statistiques_illustrations_sauvegardees_propo_plateforme {
            get {
                return ResourceManager.GetString("statistiques.illustrations_sauvegardees_propo_plateforme", resourceCulture);
            }
        }
        
        public static string statistiques_illustrations_synchronisees {
            get {
                return ResourceManager.GetString("statistiques.illustrations_synchronisees", resourceCulture);
            }
        }
        
        public static string statistiques_mode_invite {
            get {
                return ResourceManager.GetString("statistiques.mode_invite", resourceCulture);
            }
        }
        
        public static string statistiques_mode_local {
            get {
                return ResourceManager.GetString("statistiques.mode_local", resourceCulture);
            }
        }
        
        public static string statistiques_nom_agent {
            get {
                return ResourceManager.GetString("statistiques.nom_agent", resourceCulture);
            }
        }
        
        public static string statistiques_prenom_agent {
            get {
                return ResourceManager.GetString("statistiques.prenom_agent", resourceCulture);
            }
        }
        
        public static string statistiques_protection_parente {
            get {
                return ResourceManager.GetString("statistiques.protection_parente", resourceCulture);
            }
        }
        
        public static string statistiques_protections {
            get {
                return ResourceManager.GetString("statistiques.protections", resourceCulture);
            }
        }
        
        public static string statistiques_rapport {
            get {
                return ResourceManager.GetString("statistiques.rapport", resourceCulture);
            }
        }
        
        public static string statistiques_rapport_excel_1 {
            get {
                return ResourceManager.GetString("statistiques.rapport_excel.1", resourceCulture);
            }
        }
        
        public static string statistiques_rapport_excel_2 {
            get {
                return ResourceManager.GetString("statistiques.rapport_excel.2", resourceCulture);
            }
        }
        
        public static string statistiques_rapport_excel_3 {
            get {
                return ResourceManager.GetString("statistiques.rapport_excel.3", resourceCulture);
            }
        }
        
        public static string statistiques_reseau {
            get {
                return ResourceManager.GetString("statistiques.reseau", resourceCulture);
            }
        }
        
        public static string statistiques_titre {
            get {
                return ResourceManager.GetString("statistiques.titre", resourceCulture);
            }
        }
        
        public static string statistiques_total {
            get {
                return ResourceManager.GetString("statistiques.total", resourceCulture);
            }
        }
        
        public static string statut_fumeur_mineur_privilegie {
            get {
                return ResourceManager.GetString("statut_fumeur_mineur.privilegie", resourceCulture);
            }
        }
        
        public static string statut_fumeur_mineur_regulier {
            get {
                return ResourceManager.GetString("statut_fumeur_mineur.regulier", resourceCulture);
            }
        }
        
        public static string statut_fumeur_privilegie {
            get {
                return ResourceManager.GetString("statut_fumeur.privilegie", resourceCulture);
            }
        }
        
        public static string statut_fumeur_privilegie_abrg {
            get {
                return ResourceManager.GetString("statut_fumeur.privilegie.abrg", resourceCulture);
            }
        }
        
        public static string statut_fumeur_privilegie_rapport {
            get {
                return ResourceManager.GetString("statut_fumeur.privilegie.rapport", resourceCulture);
            }
        }
        
        public static string statut_fumeur_privilegie_rapport_abrg {
            get {
                return ResourceManager.GetString("statut_fumeur.privilegie.rapport.abrg", resourceCulture);
            }
        }
        
        public static string statut_fumeur_regulier {
            get {
                return ResourceManager.GetString("statut_fumeur.regulier", resourceCulture);
            }
        }
        
        public static string statut_fumeur_regulier_abrg {
            get {
                return ResourceManager.GetString("statut_fumeur.regulier.abrg", resourceCulture);
            }
        }
        
        public static string statut_fumeur_regulier_rapport {
            get {
                return ResourceManager.GetString("statut_fumeur.regulier.rapport", resourceCulture);
            }
        }
        
        public static string statut_fumeur_regulier_rapport_abrg {
            get {
                return ResourceManager.GetString("statut_fumeur.regulier.rapport.abrg", resourceCulture);
            }
        }
        
        public static string strategie_assures {
            get {
                return ResourceManager.GetString("strategie.assures", resourceCulture);
            }
        }
        
        public static string strategie_assures_infobulle {
            get {
                return ResourceManager.GetString("strategie.assures.infobulle", resourceCulture);
            }
        }
        
        public static string strategie_bouton_telecharger_fichier_excel {
            get {
                return ResourceManager.GetString("strategie.bouton_telecharger_fichier_excel", resourceCulture);
            }
        }
        
        public static string strategie_montant {
            get {
                return ResourceManager.GetString("strategie.montant", resourceCulture);
            }
        }
        
        public static string strategie_regroupement_produit {
            get {
                return ResourceManager.GetString("strategie.regroupement_produit", resourceCulture);
            }
        }
        
        public static string strategie_texte_explicatif {
            get {
                return ResourceManager.GetString("strategie.texte_explicatif", resourceCulture);
            }
        }
        
        public static string strategie_titre_comparaison_produit {
            get {
                return ResourceManager.GetString("strategie.titre_comparaison_produit", resourceCulture);
            }
        }
        
        public static string strategie_titre_concepts_tracts_vente {
            get {
                return ResourceManager.GetString("strategie.titre_concepts_tracts_vente", resourceCulture);
            }
        }
        
        public static string strategie_type_protection {
            get {
                return ResourceManager.GetString("strategie.type_protection", resourceCulture);
            }
        }
        
        public static string strategie_type_protection_infobulle {
            get {
                return ResourceManager.GetString("strategie.type_protection.infobulle", resourceCulture);
            }
        }
        
        public static string SupplementAssurance_1 {
            get {
                return ResourceManager.GetString("SupplementAssurance.1", resourceCulture);
            }
        }
        
        public static string SupplementAssurance_1_VS {
            get {
                return ResourceManager.GetString("SupplementAssurance.1.VS", resourceCulture);
            }
        }
        
        public static string SupplementAssurance_2 {
            get {
                return ResourceManager.GetString("SupplementAssurance.2", resourceCulture);
            }
        }
        
        public static string SupplementAssurance_2_VS {
            get {
                return ResourceManager.GetString("SupplementAssurance.2.VS", resourceCulture);
            }
        }
        
        public static string texte_emploi_sas_1 {
            get {
                return ResourceManager.GetString("texte.emploi.sas.1", resourceCulture);
            }
        }
        
        public static string texte_emploi_sas_16 {
            get {
                return ResourceManager.GetString("texte.emploi.sas.16", resourceCulture);
            }
        }
        
        public static string texte_emploi_sas_2 {
            get {
                return ResourceManager.GetString("texte.emploi.sas.2", resourceCulture);
            }
        }
        
        public static string texte_emploi_sas_32 {
            get {
                return ResourceManager.GetString("texte.emploi.sas.32", resourceCulture);
            }
        }
        
        public static string texte_emploi_sas_4 {
            get {
                return ResourceManager.GetString("texte.emploi.sas.4", resourceCulture);
            }
        }
        
        public static string texte_emploi_sas_8 {
            get {
                return ResourceManager.GetString("texte.emploi.sas.8", resourceCulture);
            }
        }
        
        public static string texte_emploi_se_1 {
            get {
                return ResourceManager.GetString("texte.emploi.se.1", resourceCulture);
            }
        }
        
        public static string texte_emploi_se_16 {
            get {
                return ResourceManager.GetString("texte.emploi.se.16", resourceCulture);
            }
        }
        
        public static string texte_emploi_se_2 {
            get {
                return ResourceManager.GetString("texte.emploi.se.2", resourceCulture);
            }
        }
        
        public static string texte_emploi_se_4 {
            get {
                return ResourceManager.GetString("texte.emploi.se.4", resourceCulture);
            }
        }
        
        public static string texte_emploi_se_8 {
            get {
                return ResourceManager.GetString("texte.emploi.se.8", resourceCulture);
            }
        }
        
        public static string type_assure_1 {
            get {
                return ResourceManager.GetString("type.assure.1", resourceCulture);
            }
        }
        
        public static string type_assure_3 {
            get {
                return ResourceManager.GetString("type.assure.3", resourceCulture);
            }
        }
        
        public static string type_assure_5 {
            get {
                return ResourceManager.GetString("type.assure.5", resourceCulture);
            }
        }
        
        public static string Type_B {
            get {
                return ResourceManager.GetString("Type.B", resourceCulture);
            }
        }
        
        public static string Type_C {
            get {
                return ResourceManager.GetString("Type.C", resourceCulture);
            }
        }
        
        public static string Type_I {
            get {
                return ResourceManager.GetString("Type.I", resourceCulture);
            }
        }
        
        public static string Type_N {
            get {
                return ResourceManager.GetString("Type.N", resourceCulture);
            }
        }
        
        public static string type_protection_1 {
            get {
                return ResourceManager.GetString("type.protection.1", resourceCulture);
            }
        }
        
        public static string type_protection_1_abrg {
            get {
                return ResourceManager.GetString("type.protection.1.abrg", resourceCulture);
            }
        }
        
        public static string type_protection_1_rapport {
            get {
                return ResourceManager.GetString("type.protection.1.rapport", resourceCulture);
            }
        }
        
        public static string type_protection_1037400001 {
            get {
                return ResourceManager.GetString("type.protection.1037400001", resourceCulture);
            }
        }
        
        public static string type_protection_1037400001_abrg {
            get {
                return ResourceManager.GetString("type.protection.1037400001.abrg", resourceCulture);
            }
        }
        
        public static string type_protection_1037400001_rapport {
            get {
                return ResourceManager.GetString("type.protection.1037400001.rapport", resourceCulture);
            }
        }
        
        public static string type_protection_2 {
            get {
                return ResourceManager.GetString("type.protection.2", resourceCulture);
            }
        }
        
        public static string type_protection_2_abrg {
            get {
                return ResourceManager.GetString("type.protection.2.abrg", resourceCulture);
            }
        }
        
        public static string type_protection_2_rapport {
            get {
                return ResourceManager.GetString("type.protection.2.rapport", resourceCulture);
            }
        }
        
        public static string type_protection_3 {
            get {
                return ResourceManager.GetString("type.protection.3", resourceCulture);
            }
        }
        
        public static string type_protection_3_abrg {
            get {
                return ResourceManager.GetString("type.protection.3.abrg", resourceCulture);
            }
        }
        
        public static string type_protection_3_rapport {
            get {
                return ResourceManager.GetString("type.protection.3.rapport", resourceCulture);
            }
        }
        
        public static string TypeGarantieSupplement_Code_10_dsignp {
            get {
                return ResourceManager.GetString("TypeGarantieSupplement.Code.10.dsignp", resourceCulture);
            }
        }
        
        public static string TypeGarantieSupplement_Code_V_dsignp {
            get {
                return ResourceManager.GetString("TypeGarantieSupplement.Code.V.dsignp", resourceCulture);
            }
        }
        
        public static string uwclass_code_1_dsignp {
            get {
                return ResourceManager.GetString("uwclass.code.1.dsignp", resourceCulture);
            }
        }
        
        public static string uwclass_code_2_dsignp {
            get {
                return ResourceManager.GetString("uwclass.code.2.dsignp", resourceCulture);
            }
        }
    }
}
