namespace FendeVan.Clients.Quanedor.Web.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Labels {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Labels() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FendeVan.Clients.Quanedor.Web.Properties.Labels", typeof(Labels).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _garantie_1037419010_ss {
            get {
                return ResourceManager.GetString(" garantie.1037419010.ss", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_avec_participation_tiroir_description {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_avec_participation_tiroir.description", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_invalidite_tiroir_description {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_invalidite_tiroir.description", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_maladie_graves_tiroir_description {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_maladie_graves_tiroir.description", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_permanente_titre {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_permanente_titre", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_temporaire_titre {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_temporaire_titre", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_universelle_tiroir_description {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_universelle_tiroir.description", resourceCulture);
            }
        }
        
        public static string accueil_assurance_vie_universelle_titre {
            get {
                return ResourceManager.GetString("accueil.assurance_vie_universelle_titre", resourceCulture);
            }
        }
        
        public static string accueil_croissance_accélere_titre {
            get {
                return ResourceManager.GetString("accueil.croissance_accélere_titre", resourceCulture);
            }
        }
        
        public static string accueil_image {
            get {
                return ResourceManager.GetString("accueil.image", resourceCulture);
            }
        }
        
        public static string accueil_lien_desactive {
            get {
                return ResourceManager.GetString("accueil.lien_desactive", resourceCulture);
            }
        }
        
        public static string accueil_lien_retour {
            get {
                return ResourceManager.GetString("accueil.lien_retour", resourceCulture);
            }
        }
        
        public static string accueil_liens_utiles_titre {
            get {
                return ResourceManager.GetString("accueil.liens_utiles_titre", resourceCulture);
            }
        }
        
        public static string accueil_maladies_graves_enfant_titre {
            get {
                return ResourceManager.GetString("accueil.maladies_graves_enfant_titre", resourceCulture);
            }
        }
        
        public static string accueil_maladies_graves_entreprise_titre {
            get {
                return ResourceManager.GetString("accueil.maladies_graves_entreprise_titre", resourceCulture);
            }
        }
        
        public static string accueil_maladies_graves_permanente_titre {
            get {
                return ResourceManager.GetString("accueil.maladies_graves_permanente_titre", resourceCulture);
            }
        }
        
        public static string accueil_maladies_graves_temporaire_titre {
            get {
                return ResourceManager.GetString("accueil.maladies_graves_temporaire_titre", resourceCulture);
            }
        }
        
        public static string accueil_patrimoine_bonifie_titre {
            get {
                return ResourceManager.GetString("accueil.patrimoine_bonifie_titre", resourceCulture);
            }
        }
        
        public static string accueil_proposition_electronique {
            get {
                return ResourceManager.GetString("accueil.proposition_electronique", resourceCulture);
            }
        }
        
        public static string accueil_proposition_electronique_url {
            get {
                return ResourceManager.GetString("accueil.proposition_electronique_url", resourceCulture);
            }
        }
        
        public static string accueil_soins_medicaux_dentaires_tiroir_description {
            get {
                return ResourceManager.GetString("accueil.soins_medicaux_dentaires_tiroir.description", resourceCulture);
            }
        }
        
        public static string accueil_soins_medicaux_dentaires_titre {
            get {
                return ResourceManager.GetString("accueil.soins_medicaux_dentaires_titre", resourceCulture);
            }
        }
        
        public static string accueil_solo_assurance_proprio_titre {
            get {
                return ResourceManager.GetString("accueil.solo_assurance_proprio_titre", resourceCulture);
            }
        }
        
        public static string accueil_solo_assurance_salaire_titre {
            get {
                return ResourceManager.GetString("accueil.solo_assurance_salaire_titre", resourceCulture);
            }
        }
        
        public static string accueil_solo_essentiel_assurance_salaire_titre {
            get {
                return ResourceManager.GetString("accueil.solo_essentiel_assurance_salaire_titre", resourceCulture);
            }
        }
        
        public static string accueil_sous_titre {
            get {
                return ResourceManager.GetString("accueil.sous_titre", resourceCulture);
            }
        }
        
        public static string accueil_suivi_dossiers_en_suspens {
            get {
                return ResourceManager.GetString("accueil.suivi_dossiers_en_suspens", resourceCulture);
            }
        }
        
        public static string accueil_suivi_dossiers_en_suspens_url {
            get {
                return ResourceManager.GetString("accueil.suivi_dossiers_en_suspens_url", resourceCulture);
            }
        }
        
        public static string accueil_titre {
            get {
                return ResourceManager.GetString("accueil.titre", resourceCulture);
            }
        }
        
        public static string accueil_tout_afficher {
            get {
                return ResourceManager.GetString("accueil.tout_afficher", resourceCulture);
            }
        }
        
        public static string accueil_tout_masquer {
            get {
                return ResourceManager.GetString("accueil.tout_masquer", resourceCulture);
            }
        }
        
        public static string accueil_webi {
            get {
                return ResourceManager.GetString("accueil.webi", resourceCulture);
            }
        }
        
        public static string accueil_webi_url {
            get {
                return ResourceManager.GetString("accueil.webi_url", resourceCulture);
            }
        }
        
        public static string apparierreference_annuler {
            get {
                return ResourceManager.GetString("apparierreference.annuler", resourceCulture);
            }
        }
        
        public static string apparierreference_apparier {
            get {
                return ResourceManager.GetString("apparierreference.apparier", resourceCulture);
            }
        }
        
        public static string apparierreference_client_refere {
            get {
                return ResourceManager.GetString("apparierreference.client_refere", resourceCulture);
            }
        }
        
        public static string apparierreference_no_reference {
            get {
                return ResourceManager.GetString("apparierreference.no_reference", resourceCulture);
            }
        }
        
        public static string apparierreference_rechercher {
            get {
                return ResourceManager.GetString("apparierreference.rechercher", resourceCulture);
            }
        }
        
        public static string apparierreference_titre {
            get {
                return ResourceManager.GetString("apparierreference.titre", resourceCulture);
            }
        }
        
        public static string apparierreference_transit_reference {
            get {
                return ResourceManager.GetString("apparierreference.transit_reference", resourceCulture);
            }
        }
        
        public static string application_titre {
            get {
                return ResourceManager.GetString("application.titre", resourceCulture);
            }
        }
        
        public static string application_version {
            get {
                return ResourceManager.GetString("application.version", resourceCulture);
            }
        }
        
        public static string authentification_nom_invite {
            get {
                return ResourceManager.GetString("authentification.nom_invite", resourceCulture);
            }
        }
        
        public static string authentification_nous_joindre {
            get {
                return ResourceManager.GetString("authentification.nous_joindre", resourceCulture);
            }
        }
        
        public static string authentification_nous_joindre_url {
            get {
                return ResourceManager.GetString("authentification.nous_joindre.url", resourceCulture);
            }
        }
        
        public static string authentification_prenom_invite {
            get {
                return ResourceManager.GetString("authentification.prenom_invite", resourceCulture);
            }
        }
        
        public static string avenant_1037448610 {
            get {
                return ResourceManager.GetString("avenant.1037448610", resourceCulture);
            }
        }
        
        public static string avenant_1037448610_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448610.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448610_info {
            get {
                return ResourceManager.GetString("avenant.1037448610.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448610_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448610.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448611 {
            get {
                return ResourceManager.GetString("avenant.1037448611", resourceCulture);
            }
        }
        
        public static string avenant_1037448611_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448611.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448611_info {
            get {
                return ResourceManager.GetString("avenant.1037448611.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448611_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448611.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448620 {
            get {
                return ResourceManager.GetString("avenant.1037448620", resourceCulture);
            }
        }
        
        public static string avenant_1037448620_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448620.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448620_info {
            get {
                return ResourceManager.GetString("avenant.1037448620.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448620_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448620.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448621 {
            get {
                return ResourceManager.GetString("avenant.1037448621", resourceCulture);
            }
        }
        
        public static string avenant_1037448621_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448621.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448621_info {
            get {
                return ResourceManager.GetString("avenant.1037448621.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448621_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448621.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448630 {
            get {
                return ResourceManager.GetString("avenant.1037448630", resourceCulture);
            }
        }
        
        public static string avenant_1037448630_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448630.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448630_info {
            get {
                return ResourceManager.GetString("avenant.1037448630.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448630_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448630.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448631 {
            get {
                return ResourceManager.GetString("avenant.1037448631", resourceCulture);
            }
        }
        
        public static string avenant_1037448631_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448631.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448631_info {
            get {
                return ResourceManager.GetString("avenant.1037448631.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448631_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448631.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448640 {
            get {
                return ResourceManager.GetString("avenant.1037448640", resourceCulture);
            }
        }
        
        public static string avenant_1037448640_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448640.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448640_info {
            get {
                return ResourceManager.GetString("avenant.1037448640.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448640_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448640.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448641 {
            get {
                return ResourceManager.GetString("avenant.1037448641", resourceCulture);
            }
        }
        
        public static string avenant_1037448641_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448641.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448641_info {
            get {
                return ResourceManager.GetString("avenant.1037448641.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448641_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448641.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037448651 {
            get {
                return ResourceManager.GetString("avenant.1037448651", resourceCulture);
            }
        }
        
        public static string avenant_1037448651_abrg {
            get {
                return ResourceManager.GetString("avenant.1037448651.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037448651_info {
            get {
                return ResourceManager.GetString("avenant.1037448651.info", resourceCulture);
            }
        }
        
        public static string avenant_1037448651_rapport {
            get {
                return ResourceManager.GetString("avenant.1037448651.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037449002 {
            get {
                return ResourceManager.GetString("avenant.1037449002", resourceCulture);
            }
        }
        
        public static string avenant_1037449002_abrg {
            get {
                return ResourceManager.GetString("avenant.1037449002.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037449002_info {
            get {
                return ResourceManager.GetString("avenant.1037449002.info", resourceCulture);
            }
        }
        
        public static string avenant_1037449002_rapport {
            get {
                return ResourceManager.GetString("avenant.1037449002.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037449004 {
            get {
                return ResourceManager.GetString("avenant.1037449004", resourceCulture);
            }
        }
        
        public static string avenant_1037449004_abrg {
            get {
                return ResourceManager.GetString("avenant.1037449004.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037449004_info {
            get {
                return ResourceManager.GetString("avenant.1037449004.info", resourceCulture);
            }
        }
        
        public static string avenant_1037449004_rapport {
            get {
                return ResourceManager.GetString("avenant.1037449004.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037449013 {
            get {
                return ResourceManager.GetString("avenant.1037449013", resourceCulture);
            }
        }
        
        public static string avenant_1037449013_abrg {
            get {
                return ResourceManager.GetString("avenant.1037449013.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037449013_info {
            get {
                return ResourceManager.GetString("avenant.1037449013.info", resourceCulture);
            }
        }
        
        public static string avenant_1037449013_rapport {
            get {
                return ResourceManager.GetString("avenant.1037449013.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037458710 {
            get {
                return ResourceManager.GetString("avenant.1037458710", resourceCulture);
            }
        }
        
        public static string avenant_1037458710_abrg {
            get {
                return ResourceManager.GetString("avenant.1037458710.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037458710_info {
            get {
                return ResourceManager.GetString("avenant.1037458710.info", resourceCulture);
            }
        }
        
        public static string avenant_1037458710_rapport {
            get {
                return ResourceManager.GetString("avenant.1037458710.rapport", resourceCulture);
            }
        }
        
        public static string avenant_1037458720 {
            get {
                return ResourceManager.GetString("avenant.1037458720", resourceCulture);
            }
        }
        
        public static string avenant_1037458720_abrg {
            get {
                return ResourceManager.GetString("avenant.1037458720.abrg", resourceCulture);
            }
        }
        
        public static string avenant_1037458720_info {
            get {
                return ResourceManager.GetString("avenant.1037458720.info", resourceCulture);
            }
        }
        
        public static string avenant_1037458720_rapport {
            get {
                return ResourceManager.GetString("avenant.1037458720.rapport", resourceCulture);
            }
        }
        
        public static string avenant_aucun_detail {
            get {
                return ResourceManager.GetString("avenant.aucun_detail", resourceCulture);
            }
        }
        
        public static string avenant_colonne_avenant {
            get {
                return ResourceManager.GetString("avenant.colonne_avenant", resourceCulture);
            }
        }
        
        public static string avenant_colonne_detail {
            get {
                return ResourceManager.GetString("avenant.colonne_detail", resourceCulture);
            }
        }
        
        public static string avenant_titre {
            get {
                return ResourceManager.GetString("avenant.titre", resourceCulture);
            }
        }
        
        public static string Avertissement_VersionWebDispo {
            get {
                return ResourceManager.GetString("Avertissement.VersionWebDispo", resourceCulture);
            }
        }
        
        public static string CapitalDeces_1 {
            get {
                return ResourceManager.GetString("CapitalDeces.1", resourceCulture);
            }
        }
        
        public static string categorie_100 {
            get {
                return ResourceManager.GetString("categorie.100", resourceCulture);
            }
        }
        
        public static string categorie_200 {
            get {
                return ResourceManager.GetString("categorie.200", resourceCulture);
            }
        }
        
        public static string categorie_300 {
            get {
                return ResourceManager.GetString("categorie.300", resourceCulture);
            }
        }
        
        public static string categorie_400 {
            get {
                return ResourceManager.GetString("categorie.400", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_annuler {
            get {
                return ResourceManager.GetString("CENouvellePropo.annuler", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_debuter {
            get {
                return ResourceManager.GetString("CENouvellePropo.debuter", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Non {
            get {
                return ResourceManager.GetString("CENouvellePropo.Non", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Oui {
            get {
                return ResourceManager.GetString("CENouvellePropo.Oui", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_PasCarteCredit {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_PasCarteCredit", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_PasPreneurSub {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_PasPreneurSub", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_SignaturePapier {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_SignaturePapier", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_TousAptes {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_TousAptes", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_TousBenMajeurs {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_TousBenMajeurs", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_UneIllustration {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_UneIllustration", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_Question_UnRepRemun {
            get {
                return ResourceManager.GetString("CENouvellePropo.Question_UnRepRemun", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_titre_1 {
            get {
                return ResourceManager.GetString("CENouvellePropo.titre_1", resourceCulture);
            }
        }
        
        public static string CENouvellePropo_titre_2 {
            get {
                return ResourceManager.GetString("CENouvellePropo.titre_2", resourceCulture);
            }
        }
        
        public static string choix_colonnes_exporter_0 {
            get {
                return ResourceManager.GetString("choix.colonnes.exporter.0", resourceCulture);
            }
        }
        
        public static string choix_colonnes_exporter_1 {
            get {
                return ResourceManager.GetString("choix.colonnes.exporter.1", resourceCulture);
            }
        }
        
        public static string choixcongeparental_non {
            get {
                return ResourceManager.GetString("choixcongeparental.non", resourceCulture);
            }
        }
        
        public static string choixcongeparental_oui {
            get {
                return ResourceManager.GetString("choixcongeparental.oui", resourceCulture);
            }
        }
        
        public static string choixcongeparental_ss_0 {
            get {
                return ResourceManager.GetString("choixcongeparental.ss.0", resourceCulture);
            }
        }
        
        public static string choixcongeparental_ss_1 {
            get {
                return ResourceManager.GetString("choixcongeparental.ss.1", resourceCulture);
            }
        }
        
        public static string choixentreedistincte_non {
            get {
                return ResourceManager.GetString("choixentreedistincte.non", resourceCulture);
            }
        }
        
        public static string choixentreedistincte_oui {
            get {
                return ResourceManager.GetString("choixentreedistincte.oui", resourceCulture);
            }
        }
        
        public static string choixtravaildomicile_ss_0 {
            get {
                return ResourceManager.GetString("choixtravaildomicile.ss.0", resourceCulture);
            }
        }
        
        public static string choixtravaildomicile_ss_1 {
            get {
                return ResourceManager.GetString("choixtravaildomicile.ss.1", resourceCulture);
            }
        }
        
        public static string choixtravaildomicile_ss_2 {
            get {
                return ResourceManager.GetString("choixtravaildomicile.ss.2", resourceCulture);
            }
        }
        
        public static string choixtravaildomicile_ss_3 {
            get {
                return ResourceManager.GetString("choixtravaildomicile.ss.3", resourceCulture);
            }
        }
        
        public static string client_age {
            get {
                return ResourceManager.GetString("client.age", resourceCulture);
            }
        }
        
        public static string client_age_proche {
            get {
                return ResourceManager.GetString("client.age_proche", resourceCulture);
            }
        }
        
        public static string client_ajouter {
            get {
                return ResourceManager.GetString("client.ajouter", resourceCulture);
            }
        }
        
        public static string client_analyse_besoin_affaires {
            get {
                return ResourceManager.GetString("client.analyse_besoin_affaires", resourceCulture);
            }
        }
        
        public static string client_client {
            get {
                return ResourceManager.GetString("client.client", resourceCulture);
            }
        }
        
        public static string client_date_naissance {
            get {
                return ResourceManager.GetString("client.date_naissance", resourceCulture);
            }
        }
        
        public static string client_initiale {
            get {
                return ResourceManager.GetString("client.initiale", resourceCulture);
            }
        }
        
        public static string client_nom {
            get {
                return ResourceManager.GetString("client.nom", resourceCulture);
            }
        }
        
        public static string client_nouveau {
            get {
                return ResourceManager.GetString("client.nouveau", resourceCulture);
            }
        }
        
        public static string client_prenom {
            get {
                return ResourceManager.GetString("client.prenom", resourceCulture);
            }
        }
        
        public static string client_sexe {
            get {
                return ResourceManager.GetString("client.sexe", resourceCulture);
            }
        }
        
        public static string client_statut {
            get {
                return ResourceManager.GetString("client.statut", resourceCulture);
            }
        }
        
        public static string client_supprimer {
            get {
                return ResourceManager.GetString("client.supprimer", resourceCulture);
            }
        }
        
        public static string clients_fichier_analyse_besoin_affaires {
            get {
                return ResourceManager.GetString("clients.fichier_analyse_besoin_affaires", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_A {
            get {
                return ResourceManager.GetString("CodeCIA.A.A", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_E {
            get {
                return ResourceManager.GetString("CodeCIA.A.E", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_F {
            get {
                return ResourceManager.GetString("CodeCIA.A.F", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_G {
            get {
                return ResourceManager.GetString("CodeCIA.A.G", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_I {
            get {
                return ResourceManager.GetString("CodeCIA.A.I", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_J {
            get {
                return ResourceManager.GetString("CodeCIA.A.J", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_K {
            get {
                return ResourceManager.GetString("CodeCIA.A.K", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_M {
            get {
                return ResourceManager.GetString("CodeCIA.A.M", resourceCulture);
            }
        }
        
        public static string CodeCIA_A_N {
            get {
                return ResourceManager.GetString("CodeCIA.A.N", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_2 {
            get {
                return ResourceManager.GetString("CodeCIA.C.2", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_3 {
            get {
                return ResourceManager.GetString("CodeCIA.C.3", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_4 {
            get {
                return ResourceManager.GetString("CodeCIA.C.4", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_5B {
            get {
                return ResourceManager.GetString("CodeCIA.C.5B", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_A {
            get {
                return ResourceManager.GetString("CodeCIA.C.A", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_B {
            get {
                return ResourceManager.GetString("CodeCIA.C.B", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_CI {
            get {
                return ResourceManager.GetString("CodeCIA.C.CI", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_F {
            get {
                return ResourceManager.GetString("CodeCIA.C.F", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_G {
            get {
                return ResourceManager.GetString("CodeCIA.C.G", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_H {
            get {
                return ResourceManager.GetString("CodeCIA.C.H", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_I {
            get {
                return ResourceManager.GetString("CodeCIA.C.I", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_J {
            get {
                return ResourceManager.GetString("CodeCIA.C.J", resourceCulture);
            }
        }
        
        public static string CodeCIA_C_X {
            get {
                return ResourceManager.GetString("CodeCIA.C.X", resourceCulture);
            }
        }
        
        public static string CodeCIA_H_5 {
            get {
                return ResourceManager.GetString("CodeCIA.H.5", resourceCulture);
            }
        }
        
        public static string CodeCIA_H_B {
            get {
                return ResourceManager.GetString("CodeCIA.H.B", resourceCulture);
            }
        }
        
        public static string CodeCIA_I_2 {
            get {
                return ResourceManager.GetString("CodeCIA.I.2", resourceCulture);
            }
        }
        
        public static string CodeCIA_I_5 {
            get {
                return ResourceManager.GetString("CodeCIA.I.5", resourceCulture);
            }
        }
        
        public static string CodeCIA_I_B {
            get {
                return ResourceManager.GetString("CodeCIA.I.B", resourceCulture);
            }
        }
        
        public static string CodeCIA_I_C {
            get {
                return ResourceManager.GetString("CodeCIA.I.C", resourceCulture);
            }
        }
        
        public static string CodeCIA_P_C {
            get {
                return ResourceManager.GetString("CodeCIA.P.C", resourceCulture);
            }
        }
        
        public static string CodeCIA_P_D {
            get {
                return ResourceManager.GetString("CodeCIA.P.D", resourceCulture);
            }
        }
        
        public static string codereleveclasse_ss_1_2 {
            get {
                return ResourceManager.GetString("codereleveclasse.ss.1_2", resourceCulture);
            }
        }
        
        public static string codereleveclasse_ss_2_3 {
            get {
                return ResourceManager.GetString("codereleveclasse.ss.2_3", resourceCulture);
            }
        }
        
        public static string codereleveclasse_ss_3_4 {
            get {
                return ResourceManager.GetString("codereleveclasse.ss.3_4", resourceCulture);
            }
        }
        
        public static string codereleveclasse_ss_7_1 {
            get {
                return ResourceManager.GetString("codereleveclasse.ss.7_1", resourceCulture);
            }
        }
        
        public static string commission_accelere {
            get {
                return ResourceManager.GetString("commission.accelere", resourceCulture);
            }
        }
        
        public static string commission_carriere {
            get {
                return ResourceManager.GetString("commission.carriere", resourceCulture);
            }
        }
        
        public static string comparaison_boutonPDF {
            get {
                return ResourceManager.GetString("comparaison.boutonPDF", resourceCulture);
            }
        }
        
        public static string comparaison_fermer {
            get {
                return ResourceManager.GetString("comparaison.fermer", resourceCulture);
            }
        }
        
        public static string comparaison_InfoBoutonPDF {
            get {
                return ResourceManager.GetString("comparaison.InfoBoutonPDF", resourceCulture);
            }
        }
        
        public static string comparaison_liste {
            get {
                return ResourceManager.GetString("comparaison.liste", resourceCulture);
            }
        }
        
        public static string congeparental_sas_0 {
            get {
                return ResourceManager.GetString("congeparental.sas.0", resourceCulture);
            }
        }
        
        public static string congeparental_sas_1 {
            get {
                return ResourceManager.GetString("congeparental.sas.1", resourceCulture);
            }
        }
        
        public static string congeparental_sp_0 {
            get {
                return ResourceManager.GetString("congeparental.sp.0", resourceCulture);
            }
        }
        
        public static string congeparental_sp_1 {
            get {
                return ResourceManager.GetString("congeparental.sp.1", resourceCulture);
            }
        }
        
        public static string cotation_speciale_avec {
            get {
                return ResourceManager.GetString("cotation_speciale.avec", resourceCulture);
            }
        }
        
        public static string cotation_speciale_avenant {
            get {
                return ResourceManager.GetString("cotation_speciale.avenant", resourceCulture);
            }
        }
        
        public static string cotation_speciale_calcul_rabais {
            get {
                return ResourceManager.GetString("cotation_speciale.calcul_rabais", resourceCulture);
            }
        }
        
        public static string cotation_speciale_code_plan {
            get {
                return ResourceManager.GetString("cotation_speciale.code_plan", resourceCulture);
            }
        }
        
        public static string cotation_speciale_code_plan_au {
            get {
                return ResourceManager.GetString("cotation_speciale.code_plan_au", resourceCulture);
            }
        }
        
        public static string cotation_speciale_code_plan_info {
            get {
                return ResourceManager.GetString("cotation_speciale.code_plan.info", resourceCulture);
            }
        }
        
        public static string cotation_speciale_commission {
            get {
                return ResourceManager.GetString("cotation_speciale.commission", resourceCulture);
            }
        }
        
        public static string cotation_speciale_date_tarif {
            get {
                return ResourceManager.GetString("cotation_speciale.date_tarif", resourceCulture);
            }
        }
        
        public static string cotation_speciale_date_tarif_info {
            get {
                return ResourceManager.GetString("cotation_speciale.date_tarif.info", resourceCulture);
            }
        }
        
        public static string cotation_speciale_duree {
            get {
                return ResourceManager.GetString("cotation_speciale.duree", resourceCulture);
            }
        }
        
        public static string cotation_speciale_frais_secondaire {
            get {
                return ResourceManager.GetString("cotation_speciale.frais_secondaire", resourceCulture);
            }
        }
        
        public static string cotation_speciale_info_code_plan {
            get {
                return ResourceManager.GetString("cotation_speciale.info_code_plan", resourceCulture);
            }
        }
        
        public static string cotation_speciale_liste_code_plan {
            get {
                return ResourceManager.GetString("cotation_speciale.liste_code_plan", resourceCulture);
            }
        }
        
        public static string cotation_speciale_prime {
            get {
                return ResourceManager.GetString("cotation_speciale.prime", resourceCulture);
            }
        }
        
        public static string cotation_speciale_sur {
            get {
                return ResourceManager.GetString("cotation_speciale.sur", resourceCulture);
            }
        }
    }
}
