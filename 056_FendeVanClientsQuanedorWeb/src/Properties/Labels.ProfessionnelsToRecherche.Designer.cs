namespace FendeVan.Clients.Quanedor.Web.Properties {
    public partial class Labels {

        public static string professionnels_profession_absente {
            get {
                return ResourceManager.GetString("professionnels.profession_absente", resourceCulture);
            }
        }
        
        public static string professionnels_profession_industrie {
            get {
                return ResourceManager.GetString("professionnels.profession_industrie", resourceCulture);
            }
        }
        
        public static string professionnels_profession_message_non_admissible {
            get {
                return ResourceManager.GetString("professionnels.profession_message_non_admissible", resourceCulture);
            }
        }
        
        public static string professionnels_profession_message_sous_consideration {
            get {
                return ResourceManager.GetString("professionnels.profession_message_sous_consideration", resourceCulture);
            }
        }
        
        public static string professionnels_profession_selectionner {
            get {
                return ResourceManager.GetString("professionnels.profession_selectionner", resourceCulture);
            }
        }
        
        public static string professionnels_profession_tooltip {
            get {
                return ResourceManager.GetString("professionnels.profession_tooltip", resourceCulture);
            }
        }
        
        public static string professionnels_recherche_profession {
            get {
                return ResourceManager.GetString("professionnels.recherche_profession", resourceCulture);
            }
        }
        
        public static string professionnels_recherche_profession_defaut {
            get {
                return ResourceManager.GetString("professionnels.recherche_profession_defaut", resourceCulture);
            }
        }
        
        public static string professionnels_rechercher_profession {
            get {
                return ResourceManager.GetString("professionnels.rechercher_profession", resourceCulture);
            }
        }
        
        public static string professionnels_regroupement_contrat {
            get {
                return ResourceManager.GetString("professionnels.regroupement_contrat", resourceCulture);
            }
        }
        
        public static string professionnels_regroupement_contrat_texte_aide {
            get {
                return ResourceManager.GetString("professionnels.regroupement_contrat_texte_aide", resourceCulture);
            }
        }
        
        public static string professionnels_reinitialiser {
            get {
                return ResourceManager.GetString("professionnels.reinitialiser", resourceCulture);
            }
        }
        
        public static string professionnels_relevement {
            get {
                return ResourceManager.GetString("professionnels.relevement", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_admissible {
            get {
                return ResourceManager.GetString("professionnels.relevement_admissible", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_aucun {
            get {
                return ResourceManager.GetString("professionnels.relevement_aucun", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_classe_professionnelle {
            get {
                return ResourceManager.GetString("professionnels.relevement_classe_professionnelle", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_classe_relevee {
            get {
                return ResourceManager.GetString("professionnels.relevement_classe_relevee", resourceCulture);
            }
        }

        public static string professionnels_relevement_explication {
            get {
                return ResourceManager.GetString("professionnels.relevement_explication", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_explication_intro {
            get {
                return ResourceManager.GetString("professionnels.relevement_explication_intro", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_message_non_applique_aucune_profession {
            get {
                return ResourceManager.GetString("professionnels.relevement_message_non_applique_aucune_profession", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_message_non_applique_non_admissible {
            get {
                return ResourceManager.GetString("professionnels.relevement_message_non_applique_non_admissible", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_non_admissible {
            get {
                return ResourceManager.GetString("professionnels.relevement_non-admissible", resourceCulture);
            }
        }
        
        public static string professionnels_relevement_tooltip {
            get {
                return ResourceManager.GetString("professionnels.relevement_tooltip", resourceCulture);
            }
        }
        
        public static string professionnels_revenu {
            get {
                return ResourceManager.GetString("professionnels.revenu", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_majoration_appliquee {
            get {
                return ResourceManager.GetString("professionnels.revenu_majoration_appliquee", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_message_admissible {
            get {
                return ResourceManager.GetString("professionnels.revenu_message_admissible", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_message_non_admissible_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.revenu_message_non_admissible.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_message_non_admissible_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.revenu_message_non_admissible.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_statut_emploi {
            get {
                return ResourceManager.GetString("professionnels.revenu_statut_emploi", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_tooltip {
            get {
                return ResourceManager.GetString("professionnels.revenu_tooltip", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_zone_aide_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.revenu_zone_aide.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_revenu_zone_aide_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.revenu_zone_aide.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_selection_classe {
            get {
                return ResourceManager.GetString("professionnels.selection_classe", resourceCulture);
            }
        }
        
        public static string professionnels_situation_emploi {
            get {
                return ResourceManager.GetString("professionnels.situation_emploi", resourceCulture);
            }
        }
        
        public static string professionnels_texte_aide_2_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.texte_aide.2.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_texte_aide_2_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.texte_aide.2.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_texte_aide_3_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.texte_aide.3.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_texte_aide_3_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.texte_aide.3.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_titre {
            get {
                return ResourceManager.GetString("professionnels.titre", resourceCulture);
            }
        }
        
        public static string professionnels_travaille_a_domicile {
            get {
                return ResourceManager.GetString("professionnels.travaille_a_domicile", resourceCulture);
            }
        }
        
        public static string protection_actionnaire {
            get {
                return ResourceManager.GetString("protection.actionnaire", resourceCulture);
            }
        }
        
        public static string protection_actionnaire_description {
            get {
                return ResourceManager.GetString("protection.actionnaire_description", resourceCulture);
            }
        }
        
        public static string protection_age {
            get {
                return ResourceManager.GetString("protection.age", resourceCulture);
            }
        }
        
        public static string protection_age_infobulle {
            get {
                return ResourceManager.GetString("protection.age.infobulle", resourceCulture);
            }
        }
        
        public static string protection_ajouter {
            get {
                return ResourceManager.GetString("protection.ajouter", resourceCulture);
            }
        }
        
        public static string protection_ajouter_assure {
            get {
                return ResourceManager.GetString("protection.ajouter_assure", resourceCulture);
            }
        }
        
        public static string protection_assure {
            get {
                return ResourceManager.GetString("protection.assure", resourceCulture);
            }
        }
        
        public static string protection_besoin_protection {
            get {
                return ResourceManager.GetString("protection.besoin_protection", resourceCulture);
            }
        }
        
        public static string protection_bouton_appliquer {
            get {
                return ResourceManager.GetString("protection.bouton_appliquer", resourceCulture);
            }
        }
        
        public static string protection_classe {
            get {
                return ResourceManager.GetString("protection.classe", resourceCulture);
            }
        }
        
        public static string protection_compagnie {
            get {
                return ResourceManager.GetString("protection.compagnie", resourceCulture);
            }
        }
        
        public static string protection_compagnie_description {
            get {
                return ResourceManager.GetString("protection.compagnie_description", resourceCulture);
            }
        }
        
        public static string protection_description_surprime {
            get {
                return ResourceManager.GetString("protection.description_surprime", resourceCulture);
            }
        }
        
        public static string protection_droit_transformation {
            get {
                return ResourceManager.GetString("protection.droit_transformation", resourceCulture);
            }
        }
        
        public static string protection_droit_transformation_infobulle {
            get {
                return ResourceManager.GetString("protection.droit_transformation.infobulle", resourceCulture);
            }
        }
        
        public static string protection_duree {
            get {
                return ResourceManager.GetString("protection.duree", resourceCulture);
            }
        }
        
        public static string protection_duree_ans {
            get {
                return ResourceManager.GetString("protection.duree_ans", resourceCulture);
            }
        }
        
        public static string protection_duree_surprime_temp {
            get {
                return ResourceManager.GetString("protection.duree_surprime_temp", resourceCulture);
            }
        }
        
        public static string protection_equivalent {
            get {
                return ResourceManager.GetString("protection.equivalent", resourceCulture);
            }
        }
        
        public static string protection_equivalent_infobulle {
            get {
                return ResourceManager.GetString("protection.equivalent.infobulle", resourceCulture);
            }
        }
        
        public static string protection_famille {
            get {
                return ResourceManager.GetString("protection.famille", resourceCulture);
            }
        }
        
        public static string protection_info_surprime_temp {
            get {
                return ResourceManager.GetString("protection.info_surprime_temp", resourceCulture);
            }
        }
        
        public static string protection_montant {
            get {
                return ResourceManager.GetString("protection.montant", resourceCulture);
            }
        }
        
        public static string protection_montant_surprime_perm {
            get {
                return ResourceManager.GetString("protection.montant_surprime_perm", resourceCulture);
            }
        }
        
        public static string protection_montant_surprime_temp {
            get {
                return ResourceManager.GetString("protection.montant_surprime_temp", resourceCulture);
            }
        }
        
        public static string protection_offre_preferentielle {
            get {
                return ResourceManager.GetString("protection.offre_preferentielle", resourceCulture);
            }
        }
        
        public static string protection_offre_preferentielle_infobulle {
            get {
                return ResourceManager.GetString("protection.offre_preferentielle.infobulle", resourceCulture);
            }
        }
        
        public static string protection_politique_allegement {
            get {
                return ResourceManager.GetString("protection.politique_allegement", resourceCulture);
            }
        }
        
        public static string protection_politique_allegement_url {
            get {
                return ResourceManager.GetString("protection.politique_allegement.url", resourceCulture);
            }
        }
        
        public static string protection_produit {
            get {
                return ResourceManager.GetString("protection.produit", resourceCulture);
            }
        }
        
        public static string protection_propriete_partagee {
            get {
                return ResourceManager.GetString("protection.propriete_partagee", resourceCulture);
            }
        }
        
        public static string protection_protection {
            get {
                return ResourceManager.GetString("protection.protection", resourceCulture);
            }
        }
        
        public static string protection_reinitialiser_duree {
            get {
                return ResourceManager.GetString("protection.reinitialiser_duree", resourceCulture);
            }
        }
        
        public static string protection_sexe {
            get {
                return ResourceManager.GetString("protection.sexe", resourceCulture);
            }
        }
        
        public static string protection_statut {
            get {
                return ResourceManager.GetString("protection.statut", resourceCulture);
            }
        }
        
        public static string protection_supprimer {
            get {
                return ResourceManager.GetString("protection.supprimer", resourceCulture);
            }
        }
        
        public static string protection_supprimer_assure {
            get {
                return ResourceManager.GetString("protection.supprimer_assure", resourceCulture);
            }
        }
        
        public static string protection_surprime {
            get {
                return ResourceManager.GetString("protection.surprime", resourceCulture);
            }
        }
        
        public static string protection_surprime_unite_pourcent {
            get {
                return ResourceManager.GetString("protection.surprime_unite_pourcent", resourceCulture);
            }
        }
        
        public static string protection_titre_surprime {
            get {
                return ResourceManager.GetString("protection.titre_surprime", resourceCulture);
            }
        }
        
        public static string province_101 {
            get {
                return ResourceManager.GetString("province.101", resourceCulture);
            }
        }
        
        public static string province_101_abrg {
            get {
                return ResourceManager.GetString("province.101.abrg", resourceCulture);
            }
        }
        
        public static string province_102 {
            get {
                return ResourceManager.GetString("province.102", resourceCulture);
            }
        }
        
        public static string province_102_abrg {
            get {
                return ResourceManager.GetString("province.102.abrg", resourceCulture);
            }
        }
        
        public static string province_103 {
            get {
                return ResourceManager.GetString("province.103", resourceCulture);
            }
        }
        
        public static string province_103_abrg {
            get {
                return ResourceManager.GetString("province.103.abrg", resourceCulture);
            }
        }
        
        public static string province_104 {
            get {
                return ResourceManager.GetString("province.104", resourceCulture);
            }
        }
        
        public static string province_104_abrg {
            get {
                return ResourceManager.GetString("province.104.abrg", resourceCulture);
            }
        }
        
        public static string province_105 {
            get {
                return ResourceManager.GetString("province.105", resourceCulture);
            }
        }
        
        public static string province_105_abrg {
            get {
                return ResourceManager.GetString("province.105.abrg", resourceCulture);
            }
        }
        
        public static string province_106 {
            get {
                return ResourceManager.GetString("province.106", resourceCulture);
            }
        }
        
        public static string province_106_abrg {
            get {
                return ResourceManager.GetString("province.106.abrg", resourceCulture);
            }
        }
        
        public static string province_107 {
            get {
                return ResourceManager.GetString("province.107", resourceCulture);
            }
        }
        
        public static string province_107_abrg {
            get {
                return ResourceManager.GetString("province.107.abrg", resourceCulture);
            }
        }
        
        public static string province_108 {
            get {
                return ResourceManager.GetString("province.108", resourceCulture);
            }
        }
        
        public static string province_108_abrg {
            get {
                return ResourceManager.GetString("province.108.abrg", resourceCulture);
            }
        }
        
        public static string province_109 {
            get {
                return ResourceManager.GetString("province.109", resourceCulture);
            }
        }
        
        public static string province_109_abrg {
            get {
                return ResourceManager.GetString("province.109.abrg", resourceCulture);
            }
        }
        
        public static string province_110 {
            get {
                return ResourceManager.GetString("province.110", resourceCulture);
            }
        }
        
        public static string province_110_abrg {
            get {
                return ResourceManager.GetString("province.110.abrg", resourceCulture);
            }
        }
        
        public static string province_111 {
            get {
                return ResourceManager.GetString("province.111", resourceCulture);
            }
        }
        
        public static string province_111_abrg {
            get {
                return ResourceManager.GetString("province.111.abrg", resourceCulture);
            }
        }
        
        public static string province_112 {
            get {
                return ResourceManager.GetString("province.112", resourceCulture);
            }
        }
        
        public static string province_112_abrg {
            get {
                return ResourceManager.GetString("province.112.abrg", resourceCulture);
            }
        }
        
        public static string province_113 {
            get {
                return ResourceManager.GetString("province.113", resourceCulture);
            }
        }
        
        public static string province_113_abrg {
            get {
                return ResourceManager.GetString("province.113.abrg", resourceCulture);
            }
        }
        
        public static string province_code_101_dsignp {
            get {
                return ResourceManager.GetString("province.code.101.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_102_dsignp {
            get {
                return ResourceManager.GetString("province.code.102.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_103_dsignp {
            get {
                return ResourceManager.GetString("province.code.103.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_104_dsignp {
            get {
                return ResourceManager.GetString("province.code.104.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_105_dsignp {
            get {
                return ResourceManager.GetString("province.code.105.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_106_dsignp {
            get {
                return ResourceManager.GetString("province.code.106.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_107_dsignp {
            get {
                return ResourceManager.GetString("province.code.107.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_108_dsignp {
            get {
                return ResourceManager.GetString("province.code.108.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_109_dsignp {
            get {
                return ResourceManager.GetString("province.code.109.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_110_dsignp {
            get {
                return ResourceManager.GetString("province.code.110.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_111_dsignp {
            get {
                return ResourceManager.GetString("province.code.111.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_112_dsignp {
            get {
                return ResourceManager.GetString("province.code.112.dsignp", resourceCulture);
            }
        }
        
        public static string province_code_113_dsignp {
            get {
                return ResourceManager.GetString("province.code.113.dsignp", resourceCulture);
            }
        }
        
        public static string rapport_avis_divulgation {
            get {
                return ResourceManager.GetString("rapport.avis_divulgation", resourceCulture);
            }
        }
        
        public static string rapport_avis_divulgation_infobulle {
            get {
                return ResourceManager.GetString("rapport.avis_divulgation_infobulle", resourceCulture);
            }
        }
        
        public static string rapport_boni {
            get {
                return ResourceManager.GetString("rapport.boni", resourceCulture);
            }
        }
        
        public static string rapport_bouton_afficher_commission {
            get {
                return ResourceManager.GetString("rapport.bouton_afficher_commission", resourceCulture);
            }
        }
        
        public static string rapport_bouton_generer {
            get {
                return ResourceManager.GetString("rapport.bouton_generer", resourceCulture);
            }
        }
        
        public static string rapport_chargement {
            get {
                return ResourceManager.GetString("rapport.chargement", resourceCulture);
            }
        }
        
        public static string rapport_choix_colonnes {
            get {
                return ResourceManager.GetString("rapport.choix_colonnes", resourceCulture);
            }
        }
        
        public static string rapport_choix_duree {
            get {
                return ResourceManager.GetString("rapport.choix_duree", resourceCulture);
            }
        }
        
        public static string rapport_choix_duree_note {
            get {
                return ResourceManager.GetString("rapport.choix_duree_note", resourceCulture);
            }
        }
        
        public static string rapport_choix_duree_note_par {
            get {
                return ResourceManager.GetString("rapport.choix_duree_note_par", resourceCulture);
            }
        }
        
        public static string rapport_colonnes_choisies {
            get {
                return ResourceManager.GetString("rapport.colonnes_choisies", resourceCulture);
            }
        }
        
        public static string rapport_commission {
            get {
                return ResourceManager.GetString("rapport.commission", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_de {
            get {
                return ResourceManager.GetString("rapport.comparaison.de", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_logoentete {
            get {
                return ResourceManager.GetString("rapport.comparaison.logoentete", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_nomfichier {
            get {
                return ResourceManager.GetString("rapport.comparaison.nomfichier", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_note {
            get {
                return ResourceManager.GetString("rapport.comparaison.note", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_page {
            get {
                return ResourceManager.GetString("rapport.comparaison.page", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_suite {
            get {
                return ResourceManager.GetString("rapport.comparaison.suite", resourceCulture);
            }
        }
        
        public static string rapport_comparaison_titreentete {
            get {
                return ResourceManager.GetString("rapport.comparaison.titreentete", resourceCulture);
            }
        }
        
        public static string rapport_configurer_projectionsfin {
            get {
                return ResourceManager.GetString("rapport.configurer_projectionsfin", resourceCulture);
            }
        }
        
        public static string rapport_declaration_signature {
            get {
                return ResourceManager.GetString("rapport.declaration_signature", resourceCulture);
            }
        }
        
        public static string rapport_DefMaladiesGraves {
            get {
                return ResourceManager.GetString("rapport.DefMaladiesGraves", resourceCulture);
            }
        }
        
        public static string rapport_description_protection {
            get {
                return ResourceManager.GetString("rapport.description_protection", resourceCulture);
            }
        }
        
        public static string rapport_donnees_fiscales {
            get {
                return ResourceManager.GetString("rapport.donnees_fiscales", resourceCulture);
            }
        }
        
        public static string rapport_duree_annuler {
            get {
                return ResourceManager.GetString("rapport.duree_annuler", resourceCulture);
            }
        }
        
        public static string rapport_duree_appliquer {
            get {
                return ResourceManager.GetString("rapport.duree_appliquer", resourceCulture);
            }
        }
        
        public static string rapport_duree_fermer {
            get {
                return ResourceManager.GetString("rapport.duree_fermer", resourceCulture);
            }
        }
        
        public static string rapport_formulaire_proposition {
            get {
                return ResourceManager.GetString("rapport.formulaire_proposition", resourceCulture);
            }
        }
        
        public static string rapport_formulaire_proposition_url {
            get {
                return ResourceManager.GetString("rapport.formulaire_proposition.url", resourceCulture);
            }
        }
        
        public static string rapport_glossaire {
            get {
                return ResourceManager.GetString("rapport.glossaire", resourceCulture);
            }
        }
        
        public static string rapport_informations_conseiller {
            get {
                return ResourceManager.GetString("rapport.informations_conseiller", resourceCulture);
            }
        }
        
        public static string rapport_informations_conseiller_infobulle {
            get {
                return ResourceManager.GetString("rapport.informations_conseiller_infobulle", resourceCulture);
            }
        }
        
        public static string rapport_langue_titre {
            get {
                return ResourceManager.GetString("rapport.langue_titre", resourceCulture);
            }
        }
        
        public static string rapport_NoteRequisSiegeSocial {
            get {
                return ResourceManager.GetString("rapport.NoteRequisSiegeSocial", resourceCulture);
            }
        }
        
        public static string rapport_NoteSommaireProtection {
            get {
                return ResourceManager.GetString("rapport.NoteSommaireProtection", resourceCulture);
            }
        }
        
        public static string rapport_page_titre {
            get {
                return ResourceManager.GetString("rapport.page_titre", resourceCulture);
            }
        }
        
        public static string rapport_projection_ajouter {
            get {
                return ResourceManager.GetString("rapport.projection_ajouter", resourceCulture);
            }
        }
        
        public static string rapport_projection_bas {
            get {
                return ResourceManager.GetString("rapport.projection_bas", resourceCulture);
            }
        }
        
        public static string rapport_projection_haut {
            get {
                return ResourceManager.GetString("rapport.projection_haut", resourceCulture);
            }
        }
        
        public static string rapport_projection_personnalisee {
            get {
                return ResourceManager.GetString("rapport.projection_personnalisee", resourceCulture);
            }
        }
        
        public static string rapport_projection_personnalisee_titre {
            get {
                return ResourceManager.GetString("rapport.projection_personnalisee_titre", resourceCulture);
            }
        }
        
        public static string rapport_projection_protection {
            get {
                return ResourceManager.GetString("rapport.projection_protection", resourceCulture);
            }
        }
        
        public static string rapport_projection_reinitialiser {
            get {
                return ResourceManager.GetString("rapport.projection_reinitialiser", resourceCulture);
            }
        }
        
        public static string rapport_projection_retirer {
            get {
                return ResourceManager.GetString("rapport.projection_retirer", resourceCulture);
            }
        }
        
        public static string rapport_projections_financieres {
            get {
                return ResourceManager.GetString("rapport.projections_financieres", resourceCulture);
            }
        }
        
        public static string rapport_projections_globales {
            get {
                return ResourceManager.GetString("rapport.projections_globales", resourceCulture);
            }
        }
        
        public static string rapport_requis_siege_social {
            get {
                return ResourceManager.GetString("rapport.requis_siege_social", resourceCulture);
            }
        }
        
        public static string rapport_scenarios {
            get {
                return ResourceManager.GetString("rapport.scenarios", resourceCulture);
            }
        }
        
        public static string rapport_selection {
            get {
                return ResourceManager.GetString("rapport.selection", resourceCulture);
            }
        }
        
        public static string rapport_sommaire_protection {
            get {
                return ResourceManager.GetString("rapport.sommaire_protection", resourceCulture);
            }
        }
        
        public static string rapports_renseignementprof_regroupementcontrat_oui {
            get {
                return ResourceManager.GetString("rapports.renseignementprof.regroupementcontrat.oui", resourceCulture);
            }
        }
        
        public static string reattribuer_bouton_rechercher {
            get {
                return ResourceManager.GetString("reattribuer_bouton_rechercher", resourceCulture);
            }
        }
        
        public static string recherche_bouton_ouvrir {
            get {
                return ResourceManager.GetString("recherche.bouton_ouvrir", resourceCulture);
            }
        }
        
        public static string recherche_bouton_reattribuer {
            get {
                return ResourceManager.GetString("recherche.bouton_reattribuer", resourceCulture);
            }
        }
        
        public static string recherche_bouton_reattribuer_infobulle {
            get {
                return ResourceManager.GetString("recherche.bouton_reattribuer.infobulle", resourceCulture);
            }
        }
        
        public static string recherche_bouton_rechercher {
            get {
                return ResourceManager.GetString("recherche.bouton_rechercher", resourceCulture);
            }
        }
        
        public static string recherche_bouton_supprimer {
            get {
                return ResourceManager.GetString("recherche.bouton_supprimer", resourceCulture);
            }
        }
        
        public static string recherche_chargement {
            get {
                return ResourceManager.GetString("recherche.chargement", resourceCulture);
            }
        }
        
        public static string recherche_colonne_cotation_speciale {
            get {
                return ResourceManager.GetString("recherche.colonne_cotation_speciale", resourceCulture);
            }
        }
        
        public static string recherche_colonne_cotation_speciale_infobulle {
            get {
                return ResourceManager.GetString("recherche.colonne_cotation_speciale.infobulle", resourceCulture);
            }
        }
        
        public static string recherche_colonne_date {
            get {
                return ResourceManager.GetString("recherche.colonne_date", resourceCulture);
            }
        }
        
        public static string recherche_colonne_nom {
            get {
                return ResourceManager.GetString("recherche.colonne_nom", resourceCulture);
            }
        }
        
        public static string recherche_colonne_nom_illustration {
            get {
                return ResourceManager.GetString("recherche.colonne_nom_illustration", resourceCulture);
            }
        }
        
        public static string recherche_colonne_produit {
            get {
                return ResourceManager.GetString("recherche.colonne_produit", resourceCulture);
            }
        }
        
        public static string recherche_colonne_representant {
            get {
                return ResourceManager.GetString("recherche.colonne_representant", resourceCulture);
            }
        }
        
        public static string recherche_critere_dt_naissance {
            get {
                return ResourceManager.GetString("recherche.critere_dt_naissance", resourceCulture);
            }
        }
        
        public static string recherche_critere_id_illustration {
            get {
                return ResourceManager.GetString("recherche.critere_id_illustration", resourceCulture);
            }
        }
        
        public static string recherche_critere_nom {
            get {
                return ResourceManager.GetString("recherche.critere_nom", resourceCulture);
            }
        }
        
        public static string recherche_critere_nom_illustration {
            get {
                return ResourceManager.GetString("recherche.critere_nom_illustration", resourceCulture);
            }
        }
        
        public static string recherche_critere_nom_infobulle {
            get {
                return ResourceManager.GetString("recherche.critere_nom.infobulle", resourceCulture);
            }
        }
        
        public static string recherche_critere_nom_rep {
            get {
                return ResourceManager.GetString("recherche.critere_nom_rep", resourceCulture);
            }
        }
        
        public static string recherche_critere_prenom {
            get {
                return ResourceManager.GetString("recherche.critere_prenom", resourceCulture);
            }
        }
        
        public static string recherche_critere_prenom_rep {
            get {
                return ResourceManager.GetString("recherche.critere_prenom_rep", resourceCulture);
            }
        }
        
        public static string recherche_critere_produit {
            get {
                return ResourceManager.GetString("recherche.critere_produit", resourceCulture);
            }
        }
        
        public static string recherche_lien_rechercher_avancee {
            get {
                return ResourceManager.GetString("recherche.lien_rechercher_avancee", resourceCulture);
            }
        }
        
        public static string recherche_lien_rechercher_simplifiee {
            get {
                return ResourceManager.GetString("recherche.lien_rechercher_simplifiee", resourceCulture);
            }
        }
        
        public static string recherche_lien_retour {
            get {
                return ResourceManager.GetString("recherche.lien_retour", resourceCulture);
            }
        }
        
        public static string recherche_pagination_afficher {
            get {
                return ResourceManager.GetString("recherche.pagination_afficher", resourceCulture);
            }
        }
        
        public static string recherche_pagination_par_page {
            get {
                return ResourceManager.GetString("recherche.pagination_par_page", resourceCulture);
            }
        }
        
        public static string recherche_pagination_precedent {
            get {
                return ResourceManager.GetString("recherche.pagination_precedent", resourceCulture);
            }
        }
        
        public static string recherche_pagination_resultats {
            get {
                return ResourceManager.GetString("recherche.pagination_resultats", resourceCulture);
            }
        }
        
        public static string recherche_pagination_suivant {
            get {
                return ResourceManager.GetString("recherche.pagination_suivant", resourceCulture);
            }
        }
        
        public static string recherche_produit_defaut {
            get {
                return ResourceManager.GetString("recherche.produit_defaut", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_bouton_annuler {
            get {
                return ResourceManager.GetString("recherche.reattribuer_bouton_annuler", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_bouton_selectionner {
            get {
                return ResourceManager.GetString("recherche.reattribuer_bouton_selectionner", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_colonne_centrefinancier {
            get {
                return ResourceManager.GetString("recherche.reattribuer_colonne_centrefinancier", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_colonne_courriel {
            get {
                return ResourceManager.GetString("recherche.reattribuer_colonne_courriel", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_colonne_representant {
            get {
                return ResourceManager.GetString("recherche.reattribuer_colonne_representant", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_colonne_reseau {
            get {
                return ResourceManager.GetString("recherche.reattribuer_colonne_reseau", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_confirmation {
            get {
                return ResourceManager.GetString("recherche.reattribuer_confirmation", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_confirmation_non {
            get {
                return ResourceManager.GetString("recherche.reattribuer_confirmation_non", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_confirmation_oui {
            get {
                return ResourceManager.GetString("recherche.reattribuer_confirmation_oui", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_confirmation_precedent {
            get {
                return ResourceManager.GetString("recherche.reattribuer_confirmation_precedent", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_representant {
            get {
                return ResourceManager.GetString("recherche.reattribuer_representant", resourceCulture);
            }
        }
        
        public static string recherche_reattribuer_resultats {
            get {
                return ResourceManager.GetString("recherche.reattribuer_resultats", resourceCulture);
            }
        }
        
        public static string recherche_titre {
            get {
                return ResourceManager.GetString("recherche.titre", resourceCulture);
            }
        }
        
        public static string rechercher_reattribuer_nom {
            get {
                return ResourceManager.GetString("rechercher.reattribuer_nom", resourceCulture);
            }
        }
        
        public static string rechercher_reattribuer_prenom {
            get {
                return ResourceManager.GetString("rechercher.reattribuer_prenom", resourceCulture);
            }
        }
        
        public static string rechercher_reattribuer_rechercher_titre {
            get {
                return ResourceManager.GetString("rechercher.reattribuer_rechercher_titre", resourceCulture);
            }
        }
        
        public static string rechercher_reattribuer_titre {
            get {
                return ResourceManager.GetString("rechercher.reattribuer_titre", resourceCulture);
            }
        }
    }
}
