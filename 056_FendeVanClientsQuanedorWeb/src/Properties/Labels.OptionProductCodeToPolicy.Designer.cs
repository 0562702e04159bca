namespace FendeVan.Clients.Quanedor.Web.Properties {
    public partial class Labels {
        
        public static string optionproductcode_lmg_GMGE_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.GMGE.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_GRPD_CPP_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.GRPD_CPP.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_GRPD_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.GRPD.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MR10B_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MR10B.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MR10D_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MR10D.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MR20B_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MR20B.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MR20D_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MR20D.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MR715_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MR715.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MR720_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MR720.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRC0Q_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRC0Q.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRC0V_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRC0V.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRC7Q_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRC7Q.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRC7V_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRC7V.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRQPB_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRQPB.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRQPD_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRQPD.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRT65_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRT65.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRVPB_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRVPB.dsignp", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_MRVPD_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.MRVPD.dsignp", resourceCulture);
            }
        }
        
        public static string options_montant {
            get {
                return ResourceManager.GetString("options.montant", resourceCulture);
            }
        }
        
        public static string options_nom {
            get {
                return ResourceManager.GetString("options.nom", resourceCulture);
            }
        }
        
        public static string options_participation_duree_garantie_info {
            get {
                return ResourceManager.GetString("options_participation.duree_garantie.info", resourceCulture);
            }
        }
        
        public static string options_participation_montant_assurance {
            get {
                return ResourceManager.GetString("options_participation.montant_assurance", resourceCulture);
            }
        }
        
        public static string options_participation_montant_info {
            get {
                return ResourceManager.GetString("options_participation.montant.info", resourceCulture);
            }
        }
        
        public static string options_participation_montant_supplement {
            get {
                return ResourceManager.GetString("options_participation.montant_supplement", resourceCulture);
            }
        }
        
        public static string options_participation_montant_supplement_max {
            get {
                return ResourceManager.GetString("options_participation.montant_supplement_max", resourceCulture);
            }
        }
        
        public static string options_participation_montant_total {
            get {
                return ResourceManager.GetString("options_participation.montant_total", resourceCulture);
            }
        }
        
        public static string options_participation_titre {
            get {
                return ResourceManager.GetString("options_participation.titre", resourceCulture);
            }
        }
        
        public static string options_participation_titre_duree_garantie {
            get {
                return ResourceManager.GetString("options_participation.titre_duree_garantie", resourceCulture);
            }
        }
        
        public static string options_participation_titre_montant {
            get {
                return ResourceManager.GetString("options_participation.titre_montant", resourceCulture);
            }
        }
        
        public static string options_surprime {
            get {
                return ResourceManager.GetString("options.surprime", resourceCulture);
            }
        }
        
        public static string paiement_abrege_premiere_possibilite_info {
            get {
                return ResourceManager.GetString("paiement_abrege.premiere_possibilite.info", resourceCulture);
            }
        }
        
        public static string paiement_abrege_specifie_ans {
            get {
                return ResourceManager.GetString("paiement_abrege.specifie_ans", resourceCulture);
            }
        }
        
        public static string paiement_abrege_specifie_info {
            get {
                return ResourceManager.GetString("paiement_abrege.specifie.info", resourceCulture);
            }
        }
        
        public static string paiement_abrege_titre {
            get {
                return ResourceManager.GetString("paiement_abrege.titre", resourceCulture);
            }
        }
        
        public static string PaiementAbrege_1 {
            get {
                return ResourceManager.GetString("PaiementAbrege.1", resourceCulture);
            }
        }
        
        public static string PaiementAbrege_2 {
            get {
                return ResourceManager.GetString("PaiementAbrege.2", resourceCulture);
            }
        }
        
        public static string PaiementAbrege_3 {
            get {
                return ResourceManager.GetString("PaiementAbrege.3", resourceCulture);
            }
        }
        
        public static string PaiementAbregeSpecifie_1 {
            get {
                return ResourceManager.GetString("PaiementAbregeSpecifie.1", resourceCulture);
            }
        }
        
        public static string PaiementAbregeSpecifie_2 {
            get {
                return ResourceManager.GetString("PaiementAbregeSpecifie.2", resourceCulture);
            }
        }
        
        public static string party_person_gender_code_1_dsignp {
            get {
                return ResourceManager.GetString("party.person.gender.code.1.dsignp", resourceCulture);
            }
        }
        
        public static string party_person_gender_value_1_dsignp {
            get {
                return ResourceManager.GetString("party.person.gender.value.1.dsignp", resourceCulture);
            }
        }
        
        public static string party_person_gender_value_2_dsignp {
            get {
                return ResourceManager.GetString("party.person.gender.value.2.dsignp", resourceCulture);
            }
        }
        
        public static string pied_page_accessibilite {
            get {
                return ResourceManager.GetString("pied_page.accessibilite", resourceCulture);
            }
        }
        
        public static string pied_page_accessibilite_url {
            get {
                return ResourceManager.GetString("pied_page.accessibilite.url", resourceCulture);
            }
        }
        
        public static string pied_page_avis_juridique {
            get {
                return ResourceManager.GetString("pied_page.avis_juridique", resourceCulture);
            }
        }
        
        public static string pied_page_avis_juridique_url {
            get {
                return ResourceManager.GetString("pied_page.avis_juridique.url", resourceCulture);
            }
        }
        
        public static string pied_page_compagnie {
            get {
                return ResourceManager.GetString("pied_page.compagnie", resourceCulture);
            }
        }
        
        public static string pied_page_confidentialite {
            get {
                return ResourceManager.GetString("pied_page.confidentialite", resourceCulture);
            }
        }
        
        public static string pied_page_confidentialite_url {
            get {
                return ResourceManager.GetString("pied_page.confidentialite.url", resourceCulture);
            }
        }
        
        public static string pied_page_convention {
            get {
                return ResourceManager.GetString("pied_page.convention", resourceCulture);
            }
        }
        
        public static string pied_page_convention_url {
            get {
                return ResourceManager.GetString("pied_page.convention.url", resourceCulture);
            }
        }
        
        public static string pied_page_copyright {
            get {
                return ResourceManager.GetString("pied_page.copyright", resourceCulture);
            }
        }
        
        public static string pied_page_retour_haut {
            get {
                return ResourceManager.GetString("pied_page.retour_haut", resourceCulture);
            }
        }
        
        public static string pied_page_securite {
            get {
                return ResourceManager.GetString("pied_page.securite", resourceCulture);
            }
        }
        
        public static string pied_page_securite_url {
            get {
                return ResourceManager.GetString("pied_page.securite.url", resourceCulture);
            }
        }
        
        public static string pied_page_version {
            get {
                return ResourceManager.GetString("pied_page.version", resourceCulture);
            }
        }
        
        public static string pied_page_version_date {
            get {
                return ResourceManager.GetString("pied_page.version_date", resourceCulture);
            }
        }
        
        public static string placements_ajouter_fonds {
            get {
                return ResourceManager.GetString("placements.ajouter_fonds", resourceCulture);
            }
        }
        
        public static string placements_bouton_supprimer_infobulle {
            get {
                return ResourceManager.GetString("placements.bouton.supprimer.infobulle", resourceCulture);
            }
        }
        
        public static string placements_colonne_Repartition {
            get {
                return ResourceManager.GetString("placements.colonne.Repartition", resourceCulture);
            }
        }
        
        public static string placements_colonne_Repartition_pourcentage {
            get {
                return ResourceManager.GetString("placements.colonne.Repartition.pourcentage", resourceCulture);
            }
        }
        
        public static string placements_colonne_TypeTaux {
            get {
                return ResourceManager.GetString("placements.colonne.TypeTaux", resourceCulture);
            }
        }
        
        public static string placements_colonne_TypeTaux_infobulle {
            get {
                return ResourceManager.GetString("placements.colonne.TypeTaux.infobulle", resourceCulture);
            }
        }
        
        public static string placements_fiches_fonds {
            get {
                return ResourceManager.GetString("placements.fiches_fonds", resourceCulture);
            }
        }
        
        public static string placements_fiches_fonds_URL {
            get {
                return ResourceManager.GetString("placements.fiches_fonds.URL", resourceCulture);
            }
        }
        
        public static string placements_fichier_profil_investisseur {
            get {
                return ResourceManager.GetString("placements.fichier_profil_investisseur", resourceCulture);
            }
        }
        
        public static string placements_info_placement {
            get {
                return ResourceManager.GetString("placements.info_placement", resourceCulture);
            }
        }
        
        public static string placements_info_placement_url {
            get {
                return ResourceManager.GetString("placements.info_placement.url", resourceCulture);
            }
        }
        
        public static string placements_portefeuille_Audacieux {
            get {
                return ResourceManager.GetString("placements.portefeuille.Audacieux", resourceCulture);
            }
        }
        
        public static string placements_portefeuille_Croissance {
            get {
                return ResourceManager.GetString("placements.portefeuille.Croissance", resourceCulture);
            }
        }
        
        public static string placements_portefeuille_equilibre {
            get {
                return ResourceManager.GetString("placements.portefeuille.equilibre", resourceCulture);
            }
        }
        
        public static string placements_portefeuille_initial {
            get {
                return ResourceManager.GetString("placements.portefeuille.initial", resourceCulture);
            }
        }
        
        public static string placements_portefeuille_modere {
            get {
                return ResourceManager.GetString("placements.portefeuille.modere", resourceCulture);
            }
        }
        
        public static string placements_portefeuille_prudent {
            get {
                return ResourceManager.GetString("placements.portefeuille.prudent", resourceCulture);
            }
        }
        
        public static string placements_profil_investisseur {
            get {
                return ResourceManager.GetString("placements.profil_investisseur", resourceCulture);
            }
        }
        
        public static string placements_reinitialiser_duree {
            get {
                return ResourceManager.GetString("placements.reinitialiser_duree", resourceCulture);
            }
        }
        
        public static string placements_taux_compte_transitoire {
            get {
                return ResourceManager.GetString("placements.taux_compte_transitoire", resourceCulture);
            }
        }
        
        public static string placements_taux_compte_transitoire_infobulle {
            get {
                return ResourceManager.GetString("placements.taux_compte_transitoire.infobulle", resourceCulture);
            }
        }
        
        public static string placements_taux_rendement_final {
            get {
                return ResourceManager.GetString("placements.taux_rendement_final", resourceCulture);
            }
        }
        
        public static string placements_taux_rendement_initial {
            get {
                return ResourceManager.GetString("placements.taux_rendement_initial", resourceCulture);
            }
        }
        
        public static string placements_taux_rendement_initial_ans {
            get {
                return ResourceManager.GetString("placements.taux_rendement_initial_ans", resourceCulture);
            }
        }
        
        public static string placements_taux_rendement_initial_duree {
            get {
                return ResourceManager.GetString("placements.taux_rendement_initial_duree", resourceCulture);
            }
        }
        
        public static string placements_taux_rendement_initial_infobulle {
            get {
                return ResourceManager.GetString("placements.taux_rendement_initial.infobulle", resourceCulture);
            }
        }
        
        public static string placements_titre_placements {
            get {
                return ResourceManager.GetString("placements.titre_placements", resourceCulture);
            }
        }
        
        public static string placements_total {
            get {
                return ResourceManager.GetString("placements.total", resourceCulture);
            }
        }
        
        public static string plagepourctravaildomicile_ss_1 {
            get {
                return ResourceManager.GetString("plagepourctravaildomicile.ss.1", resourceCulture);
            }
        }
        
        public static string plagepourctravaildomicile_ss_2 {
            get {
                return ResourceManager.GetString("plagepourctravaildomicile.ss.2", resourceCulture);
            }
        }
        
        public static string plagepourctravaildomicile_ss_3 {
            get {
                return ResourceManager.GetString("plagepourctravaildomicile.ss.3", resourceCulture);
            }
        }
        
        public static string plateforme_1037400001 {
            get {
                return ResourceManager.GetString("plateforme.1037400001", resourceCulture);
            }
        }
        
        public static string plateforme_1037400002 {
            get {
                return ResourceManager.GetString("plateforme.1037400002", resourceCulture);
            }
        }
        
        public static string plateforme_1037400003 {
            get {
                return ResourceManager.GetString("plateforme.1037400003", resourceCulture);
            }
        }
        
        public static string plateforme_1037400004 {
            get {
                return ResourceManager.GetString("plateforme.1037400004", resourceCulture);
            }
        }
        
        public static string plateforme_1037400005 {
            get {
                return ResourceManager.GetString("plateforme.1037400005", resourceCulture);
            }
        }
        
        public static string plateforme_strategie_1037400001 {
            get {
                return ResourceManager.GetString("plateforme.strategie.1037400001", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_classeprefassurecode_11_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.classeprefassurecode.11.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_classeprefassurecode_12_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.classeprefassurecode.12.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_classeprefassurecode_21_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.classeprefassurecode.21.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_classeprefassurecode_219_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.classeprefassurecode.219.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_classeprefassurecode_22_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.classeprefassurecode.22.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_uwclass_value_1_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.uwclass.value.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_lifeparticipant_uwclass_value_2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.lifeparticipant.uwclass.value.2.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_code_1_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.code.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_code_1037400001_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.code.1037400001.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_code_2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.code.2.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_code_3_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.code.3.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_1_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_1037400001_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.1037400001.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.2.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_3_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.3.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_smd_1_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.smd.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_smd_2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.smd.2.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_smd_3_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.smd.3.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_couvcode_smd_4_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.couvcode.smd.4.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_value_1_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.value.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_value_1037400001_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.value.1037400001.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_value_2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.value.2.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_livestype_value_3_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.livestype.value.3.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_AIBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.AIBDL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_AIBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.AIBDR.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_CACCI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.CACCI.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_CGA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.CGA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_CGASE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.CGASE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_CMM_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.CMM.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_CVM_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.CVM.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GAC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GAC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GAE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GAE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GEI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GEI.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GFR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GFR.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GFREN_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GFREN.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GGA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GGA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GGASE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GGASE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GMM_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GMM.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GMU_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GMU.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GOA20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GOA20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GOS00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GOS00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GOS15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GOS15.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GOS20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GOS20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_GOS65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.GOS65.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LT00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LT10.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LT20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LT30_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LT30.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LT65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LT65.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LW00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LW00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LW10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LW10.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LW15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LW15.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LW20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LW20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_LW65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.LW65.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MC00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MC75_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MC75.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_ME2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.ME2.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MP10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MP10.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MP20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MP20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MT00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MT10.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MT20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MT65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MT65.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_MT75_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.MT75.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PC00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PC0D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PC0D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PC0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PC0V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PC20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PC20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PC2D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PC2D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PC2V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PC2V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PP00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PP00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PP0D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PP0D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PP0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PP0V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PP20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PP20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PP2D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PP2D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_PP2V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.PP2V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_SAMB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.SAMB.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_SAME_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.SAME.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_SPBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.SPBDL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_SPBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.SPBDR.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_VT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.VT00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_VT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.VT10.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_planname_VT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.planname.VT20.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_premiumdurationcode_xGOS15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.premiumdurationcode.xGOS15.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_premiumdurationcode_xGOS65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.premiumdurationcode.xGOS65.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcategorie_AIBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.AIBDL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcategorie_AIBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.AIBDR.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcategorie_LT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LT00.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcategorie_LT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LT10.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcategorie_LT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LT20.dsignp", resourceCulture);
            }
        }
    }
}
