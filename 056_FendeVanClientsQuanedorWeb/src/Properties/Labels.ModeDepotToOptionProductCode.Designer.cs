namespace FendeVan.Clients.Quanedor.Web.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class Labels {

        public static string ModeDepot_3_info {
            get {
                return ResourceManager.GetString("ModeDepot.3.info", resourceCulture);
            }
        }
        
        public static string ModeDepot_4 {
            get {
                return ResourceManager.GetString("ModeDepot.4", resourceCulture);
            }
        }
        
        public static string ModeDepot_4_info {
            get {
                return ResourceManager.GetString("ModeDepot.4.info", resourceCulture);
            }
        }
        
        public static string modificationfuture_bouton_annuler {
            get {
                return ResourceManager.GetString("modificationfuture.bouton.annuler", resourceCulture);
            }
        }
        
        public static string modificationfuture_bouton_enregistrer {
            get {
                return ResourceManager.GetString("modificationfuture.bouton.enregistrer", resourceCulture);
            }
        }
        
        public static string modificationfuture_fermer {
            get {
                return ResourceManager.GetString("modificationfuture.fermer", resourceCulture);
            }
        }
        
        public static string modificationfuture_tableau_age {
            get {
                return ResourceManager.GetString("modificationfuture.tableau.age", resourceCulture);
            }
        }
        
        public static string modificationfuture_tableau_annee {
            get {
                return ResourceManager.GetString("modificationfuture.tableau.annee", resourceCulture);
            }
        }
        
        public static string modificationfuture_tableau_duree {
            get {
                return ResourceManager.GetString("modificationfuture.tableau.duree", resourceCulture);
            }
        }
        
        public static string modificationfuture_tableau_montant {
            get {
                return ResourceManager.GetString("modificationfuture.tableau.montant", resourceCulture);
            }
        }
        
        public static string modificationfuture_texte {
            get {
                return ResourceManager.GetString("modificationfuture.texte", resourceCulture);
            }
        }
        
        public static string modificationfuture_titre {
            get {
                return ResourceManager.GetString("modificationfuture.titre", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sas_0 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sas.0", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sas_1 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sas.1", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sas_2 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sas.2", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sas_3 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sas.3", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sp_0 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sp.0", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sp_1 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sp.1", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sp_2 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sp.2", resourceCulture);
            }
        }
        
        public static string nbhrstravail_mod_sp_3 {
            get {
                return ResourceManager.GetString("nbhrstravail.mod.sp.3", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sas_0 {
            get {
                return ResourceManager.GetString("nbhrstravail.sas.0", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sas_1 {
            get {
                return ResourceManager.GetString("nbhrstravail.sas.1", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sas_2 {
            get {
                return ResourceManager.GetString("nbhrstravail.sas.2", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sas_3 {
            get {
                return ResourceManager.GetString("nbhrstravail.sas.3", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sp_0 {
            get {
                return ResourceManager.GetString("nbhrstravail.sp.0", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sp_1 {
            get {
                return ResourceManager.GetString("nbhrstravail.sp.1", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sp_2 {
            get {
                return ResourceManager.GetString("nbhrstravail.sp.2", resourceCulture);
            }
        }
        
        public static string nbhrstravail_sp_3 {
            get {
                return ResourceManager.GetString("nbhrstravail.sp.3", resourceCulture);
            }
        }
        
        public static string nom_produit_AIBDL {
            get {
                return ResourceManager.GetString("nom.produit.AIBDL", resourceCulture);
            }
        }
        
        public static string nom_produit_AIBDR {
            get {
                return ResourceManager.GetString("nom.produit.AIBDR", resourceCulture);
            }
        }
        
        public static string nom_produit_CACCI {
            get {
                return ResourceManager.GetString("nom.produit.CACCI", resourceCulture);
            }
        }
        
        public static string nom_produit_CGA {
            get {
                return ResourceManager.GetString("nom.produit.CGA", resourceCulture);
            }
        }
        
        public static string nom_produit_CGASE {
            get {
                return ResourceManager.GetString("nom.produit.CGASE", resourceCulture);
            }
        }
        
        public static string nom_produit_CMM {
            get {
                return ResourceManager.GetString("nom.produit.CMM", resourceCulture);
            }
        }
        
        public static string nom_produit_CVM {
            get {
                return ResourceManager.GetString("nom.produit.CVM", resourceCulture);
            }
        }
        
        public static string nom_produit_GAC {
            get {
                return ResourceManager.GetString("nom.produit.GAC", resourceCulture);
            }
        }
        
        public static string nom_produit_GAE {
            get {
                return ResourceManager.GetString("nom.produit.GAE", resourceCulture);
            }
        }
        
        public static string nom_produit_GEI {
            get {
                return ResourceManager.GetString("nom.produit.GEI", resourceCulture);
            }
        }
        
        public static string nom_produit_GFR {
            get {
                return ResourceManager.GetString("nom.produit.GFR", resourceCulture);
            }
        }
        
        public static string nom_produit_GFREN {
            get {
                return ResourceManager.GetString("nom.produit.GFREN", resourceCulture);
            }
        }
        
        public static string nom_produit_GGA {
            get {
                return ResourceManager.GetString("nom.produit.GGA", resourceCulture);
            }
        }
        
        public static string nom_produit_GGASE {
            get {
                return ResourceManager.GetString("nom.produit.GGASE", resourceCulture);
            }
        }
        
        public static string nom_produit_GMM {
            get {
                return ResourceManager.GetString("nom.produit.GMM", resourceCulture);
            }
        }
        
        public static string nom_produit_GMU {
            get {
                return ResourceManager.GetString("nom.produit.GMU", resourceCulture);
            }
        }
        
        public static string nom_produit_GOA20 {
            get {
                return ResourceManager.GetString("nom.produit.GOA20", resourceCulture);
            }
        }
        
        public static string nom_produit_GOS00 {
            get {
                return ResourceManager.GetString("nom.produit.GOS00", resourceCulture);
            }
        }
        
        public static string nom_produit_GOS15 {
            get {
                return ResourceManager.GetString("nom.produit.GOS15", resourceCulture);
            }
        }
        
        public static string nom_produit_GOS65 {
            get {
                return ResourceManager.GetString("nom.produit.GOS65", resourceCulture);
            }
        }
        
        public static string nom_produit_LT00 {
            get {
                return ResourceManager.GetString("nom.produit.LT00", resourceCulture);
            }
        }
        
        public static string nom_produit_LT10 {
            get {
                return ResourceManager.GetString("nom.produit.LT10", resourceCulture);
            }
        }
        
        public static string nom_produit_LT20 {
            get {
                return ResourceManager.GetString("nom.produit.LT20", resourceCulture);
            }
        }
        
        public static string nom_produit_LT30 {
            get {
                return ResourceManager.GetString("nom.produit.LT30", resourceCulture);
            }
        }
        
        public static string nom_produit_LT65 {
            get {
                return ResourceManager.GetString("nom.produit.LT65", resourceCulture);
            }
        }
        
        public static string nom_produit_LW00 {
            get {
                return ResourceManager.GetString("nom.produit.LW00", resourceCulture);
            }
        }
        
        public static string nom_produit_LW10 {
            get {
                return ResourceManager.GetString("nom.produit.LW10", resourceCulture);
            }
        }
        
        public static string nom_produit_LW15 {
            get {
                return ResourceManager.GetString("nom.produit.LW15", resourceCulture);
            }
        }
        
        public static string nom_produit_LW20 {
            get {
                return ResourceManager.GetString("nom.produit.LW20", resourceCulture);
            }
        }
        
        public static string nom_produit_LW65 {
            get {
                return ResourceManager.GetString("nom.produit.LW65", resourceCulture);
            }
        }
        
        public static string nom_produit_MC00 {
            get {
                return ResourceManager.GetString("nom.produit.MC00", resourceCulture);
            }
        }
        
        public static string nom_produit_MC75 {
            get {
                return ResourceManager.GetString("nom.produit.MC75", resourceCulture);
            }
        }
        
        public static string nom_produit_ME2 {
            get {
                return ResourceManager.GetString("nom.produit.ME2", resourceCulture);
            }
        }
        
        public static string nom_produit_MP10 {
            get {
                return ResourceManager.GetString("nom.produit.MP10", resourceCulture);
            }
        }
        
        public static string nom_produit_MP20 {
            get {
                return ResourceManager.GetString("nom.produit.MP20", resourceCulture);
            }
        }
        
        public static string nom_produit_MR10B {
            get {
                return ResourceManager.GetString("nom.produit.MR10B", resourceCulture);
            }
        }
        
        public static string nom_produit_MR10D {
            get {
                return ResourceManager.GetString("nom.produit.MR10D", resourceCulture);
            }
        }
        
        public static string nom_produit_MR20B {
            get {
                return ResourceManager.GetString("nom.produit.MR20B", resourceCulture);
            }
        }
        
        public static string nom_produit_MR20D {
            get {
                return ResourceManager.GetString("nom.produit.MR20D", resourceCulture);
            }
        }
        
        public static string nom_produit_MR715 {
            get {
                return ResourceManager.GetString("nom.produit.MR715", resourceCulture);
            }
        }
        
        public static string nom_produit_MR720 {
            get {
                return ResourceManager.GetString("nom.produit.MR720", resourceCulture);
            }
        }
        
        public static string nom_produit_MRC0Q {
            get {
                return ResourceManager.GetString("nom.produit.MRC0Q", resourceCulture);
            }
        }
        
        public static string nom_produit_MRC0V {
            get {
                return ResourceManager.GetString("nom.produit.MRC0V", resourceCulture);
            }
        }
        
        public static string nom_produit_MRC7Q {
            get {
                return ResourceManager.GetString("nom.produit.MRC7Q", resourceCulture);
            }
        }
        
        public static string nom_produit_MRC7V {
            get {
                return ResourceManager.GetString("nom.produit.MRC7V", resourceCulture);
            }
        }
        
        public static string nom_produit_MRQPB {
            get {
                return ResourceManager.GetString("nom.produit.MRQPB", resourceCulture);
            }
        }
        
        public static string nom_produit_MRQPD {
            get {
                return ResourceManager.GetString("nom.produit.MRQPD", resourceCulture);
            }
        }
        
        public static string nom_produit_MRT65 {
            get {
                return ResourceManager.GetString("nom.produit.MRT65", resourceCulture);
            }
        }
        
        public static string nom_produit_MRVPB {
            get {
                return ResourceManager.GetString("nom.produit.MRVPB", resourceCulture);
            }
        }
        
        public static string nom_produit_MRVPD {
            get {
                return ResourceManager.GetString("nom.produit.MRVPD", resourceCulture);
            }
        }
        
        public static string nom_produit_MT00 {
            get {
                return ResourceManager.GetString("nom.produit.MT00", resourceCulture);
            }
        }
        
        public static string nom_produit_MT10 {
            get {
                return ResourceManager.GetString("nom.produit.MT10", resourceCulture);
            }
        }
        
        public static string nom_produit_MT20 {
            get {
                return ResourceManager.GetString("nom.produit.MT20", resourceCulture);
            }
        }
        
        public static string nom_produit_MT65 {
            get {
                return ResourceManager.GetString("nom.produit.MT65", resourceCulture);
            }
        }
        
        public static string nom_produit_MT75 {
            get {
                return ResourceManager.GetString("nom.produit.MT75", resourceCulture);
            }
        }
        
        public static string nom_produit_PC00 {
            get {
                return ResourceManager.GetString("nom.produit.PC00", resourceCulture);
            }
        }
        
        public static string nom_produit_PC0D {
            get {
                return ResourceManager.GetString("nom.produit.PC0D", resourceCulture);
            }
        }
        
        public static string nom_produit_PC0V {
            get {
                return ResourceManager.GetString("nom.produit.PC0V", resourceCulture);
            }
        }
        
        public static string nom_produit_PC20 {
            get {
                return ResourceManager.GetString("nom.produit.PC20", resourceCulture);
            }
        }
        
        public static string nom_produit_PC2D {
            get {
                return ResourceManager.GetString("nom.produit.PC2D", resourceCulture);
            }
        }
        
        public static string nom_produit_PC2V {
            get {
                return ResourceManager.GetString("nom.produit.PC2V", resourceCulture);
            }
        }
        
        public static string nom_produit_PP00 {
            get {
                return ResourceManager.GetString("nom.produit.PP00", resourceCulture);
            }
        }
        
        public static string nom_produit_PP0D {
            get {
                return ResourceManager.GetString("nom.produit.PP0D", resourceCulture);
            }
        }
        
        public static string nom_produit_PP0V {
            get {
                return ResourceManager.GetString("nom.produit.PP0V", resourceCulture);
            }
        }
        
        public static string nom_produit_PP20 {
            get {
                return ResourceManager.GetString("nom.produit.PP20", resourceCulture);
            }
        }
        
        public static string nom_produit_PP2D {
            get {
                return ResourceManager.GetString("nom.produit.PP2D", resourceCulture);
            }
        }
        
        public static string nom_produit_PP2V {
            get {
                return ResourceManager.GetString("nom.produit.PP2V", resourceCulture);
            }
        }
        
        public static string nom_produit_SEA {
            get {
                return ResourceManager.GetString("nom.produit.SEA", resourceCulture);
            }
        }
        
        public static string nom_produit_SEAN {
            get {
                return ResourceManager.GetString("nom.produit.SEAN", resourceCulture);
            }
        }
        
        public static string nom_produit_SEM {
            get {
                return ResourceManager.GetString("nom.produit.SEM", resourceCulture);
            }
        }
        
        public static string nom_produit_SPBDL {
            get {
                return ResourceManager.GetString("nom.produit.SPBDL", resourceCulture);
            }
        }
        
        public static string nom_produit_SPBDR {
            get {
                return ResourceManager.GetString("nom.produit.SPBDR", resourceCulture);
            }
        }
        
        public static string nom_produit_VT00 {
            get {
                return ResourceManager.GetString("nom.produit.VT00", resourceCulture);
            }
        }
        
        public static string nom_produit_VT10 {
            get {
                return ResourceManager.GetString("nom.produit.VT10", resourceCulture);
            }
        }
        
        public static string nom_produit_VT20 {
            get {
                return ResourceManager.GetString("nom.produit.VT20", resourceCulture);
            }
        }
        
        public static string nomfichier_pdf_declarationsignature_dsignp {
            get {
                return ResourceManager.GetString("nomfichier.pdf.declarationsignature.dsignp", resourceCulture);
            }
        }
        
        public static string nomfichier_pdf_illustration_dsignp {
            get {
                return ResourceManager.GetString("nomfichier.pdf.illustration.dsignp", resourceCulture);
            }
        }
        
        public static string nomfichier_pdf_siegesocial_dsignp {
            get {
                return ResourceManager.GetString("nomfichier.pdf.siegesocial.dsignp", resourceCulture);
            }
        }
        
        public static string NS_1 {
            get {
                return ResourceManager.GetString("NS_1", resourceCulture);
            }
        }
        
        public static string NS_19 {
            get {
                return ResourceManager.GetString("NS_19", resourceCulture);
            }
        }
        
        public static string NS_2 {
            get {
                return ResourceManager.GetString("NS_2", resourceCulture);
            }
        }
        
        public static string option_1037418000 {
            get {
                return ResourceManager.GetString("option.1037418000", resourceCulture);
            }
        }
        
        public static string option_1037418000_abrg {
            get {
                return ResourceManager.GetString("option.1037418000.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418000_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418000.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418000_info {
            get {
                return ResourceManager.GetString("option.1037418000.info", resourceCulture);
            }
        }
        
        public static string option_1037418000_rapport {
            get {
                return ResourceManager.GetString("option.1037418000.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418015 {
            get {
                return ResourceManager.GetString("option.1037418015", resourceCulture);
            }
        }
        
        public static string option_1037418015_abrg {
            get {
                return ResourceManager.GetString("option.1037418015.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418015_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418015.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418015_info {
            get {
                return ResourceManager.GetString("option.1037418015.info", resourceCulture);
            }
        }
        
        public static string option_1037418015_rapport {
            get {
                return ResourceManager.GetString("option.1037418015.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418020 {
            get {
                return ResourceManager.GetString("option.1037418020", resourceCulture);
            }
        }
        
        public static string option_1037418020_abrg {
            get {
                return ResourceManager.GetString("option.1037418020.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418020_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418020.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418020_info {
            get {
                return ResourceManager.GetString("option.1037418020.info", resourceCulture);
            }
        }
        
        public static string option_1037418020_rapport {
            get {
                return ResourceManager.GetString("option.1037418020.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418065 {
            get {
                return ResourceManager.GetString("option.1037418065", resourceCulture);
            }
        }
        
        public static string option_1037418065_abrg {
            get {
                return ResourceManager.GetString("option.1037418065.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418065_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418065.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418065_info {
            get {
                return ResourceManager.GetString("option.1037418065.info", resourceCulture);
            }
        }
        
        public static string option_1037418065_rapport {
            get {
                return ResourceManager.GetString("option.1037418065.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418120 {
            get {
                return ResourceManager.GetString("option.1037418120", resourceCulture);
            }
        }
        
        public static string option_1037418120_abrg {
            get {
                return ResourceManager.GetString("option.1037418120.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418120_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418120.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418120_info {
            get {
                return ResourceManager.GetString("option.1037418120.info", resourceCulture);
            }
        }
        
        public static string option_1037418120_rapport {
            get {
                return ResourceManager.GetString("option.1037418120.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418200 {
            get {
                return ResourceManager.GetString("option.1037418200", resourceCulture);
            }
        }
        
        public static string option_1037418200_abrg {
            get {
                return ResourceManager.GetString("option.1037418200.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418200_abrg_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418200.abrg.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418200_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418200.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418200_cpp {
            get {
                return ResourceManager.GetString("option.1037418200.cpp", resourceCulture);
            }
        }
        
        public static string option_1037418200_cpp_abrg {
            get {
                return ResourceManager.GetString("option.1037418200.cpp.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418200_cpp_info {
            get {
                return ResourceManager.GetString("option.1037418200.cpp.info", resourceCulture);
            }
        }
        
        public static string option_1037418200_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418200.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418200_info {
            get {
                return ResourceManager.GetString("option.1037418200.info", resourceCulture);
            }
        }
        
        public static string option_1037418200_rapport {
            get {
                return ResourceManager.GetString("option.1037418200.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418315 {
            get {
                return ResourceManager.GetString("option.1037418315", resourceCulture);
            }
        }
        
        public static string option_1037418315_abrg {
            get {
                return ResourceManager.GetString("option.1037418315.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418315_abrg_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418315.abrg.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418315_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418315.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418315_cpp_abrg {
            get {
                return ResourceManager.GetString("option.1037418315.cpp.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418315_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418315.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418315_rapport {
            get {
                return ResourceManager.GetString("option.1037418315.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418316 {
            get {
                return ResourceManager.GetString("option.1037418316", resourceCulture);
            }
        }
        
        public static string option_1037418316_abrg {
            get {
                return ResourceManager.GetString("option.1037418316.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418316_abrg_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418316.abrg.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418316_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418316.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418316_cpp_abrg {
            get {
                return ResourceManager.GetString("option.1037418316.cpp.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418316_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418316.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418316_rapport {
            get {
                return ResourceManager.GetString("option.1037418316.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418320 {
            get {
                return ResourceManager.GetString("option.1037418320", resourceCulture);
            }
        }
        
        public static string option_1037418320_abrg {
            get {
                return ResourceManager.GetString("option.1037418320.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418320_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418320.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418320_cpp_abrg {
            get {
                return ResourceManager.GetString("option.1037418320.cpp.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418320_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418320.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418320_rapport {
            get {
                return ResourceManager.GetString("option.1037418320.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418321 {
            get {
                return ResourceManager.GetString("option.1037418321", resourceCulture);
            }
        }
        
        public static string option_1037418321_abrg {
            get {
                return ResourceManager.GetString("option.1037418321.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418321_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418321.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418321_cpp_abrg {
            get {
                return ResourceManager.GetString("option.1037418321.cpp.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418321_cpp_rapport {
            get {
                return ResourceManager.GetString("option.1037418321.cpp.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418321_rapport {
            get {
                return ResourceManager.GetString("option.1037418321.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418365 {
            get {
                return ResourceManager.GetString("option.1037418365", resourceCulture);
            }
        }
        
        public static string option_1037418365_abrg {
            get {
                return ResourceManager.GetString("option.1037418365.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418365_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418365.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418365_rapport {
            get {
                return ResourceManager.GetString("option.1037418365.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418400 {
            get {
                return ResourceManager.GetString("option.1037418400", resourceCulture);
            }
        }
        
        public static string option_1037418400_abrg {
            get {
                return ResourceManager.GetString("option.1037418400.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418400_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418400.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418400_info {
            get {
                return ResourceManager.GetString("option.1037418400.info", resourceCulture);
            }
        }
        
        public static string option_1037418400_rapport {
            get {
                return ResourceManager.GetString("option.1037418400.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418500 {
            get {
                return ResourceManager.GetString("option.1037418500", resourceCulture);
            }
        }
        
        public static string option_1037418500_abrg {
            get {
                return ResourceManager.GetString("option.1037418500.abrg", resourceCulture);
            }
        }
        
        public static string option_1037418500_abrg_rapport {
            get {
                return ResourceManager.GetString("option.1037418500.abrg.rapport", resourceCulture);
            }
        }
        
        public static string option_1037418500_info {
            get {
                return ResourceManager.GetString("option.1037418500.info", resourceCulture);
            }
        }
        
        public static string option_1037418500_rapport {
            get {
                return ResourceManager.GetString("option.1037418500.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_2 {
            get {
                return ResourceManager.GetString("OptionParticipation.2", resourceCulture);
            }
        }
        
        public static string OptionParticipation_2_info {
            get {
                return ResourceManager.GetString("OptionParticipation.2.info", resourceCulture);
            }
        }
        
        public static string OptionParticipation_2_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.2.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_2_ss {
            get {
                return ResourceManager.GetString("OptionParticipation.2.ss", resourceCulture);
            }
        }
        
        public static string OptionParticipation_2_vs {
            get {
                return ResourceManager.GetString("OptionParticipation.2.vs", resourceCulture);
            }
        }
        
        public static string OptionParticipation_3 {
            get {
                return ResourceManager.GetString("OptionParticipation.3", resourceCulture);
            }
        }
        
        public static string OptionParticipation_3_info {
            get {
                return ResourceManager.GetString("OptionParticipation.3.info", resourceCulture);
            }
        }
        
        public static string OptionParticipation_3_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.3.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_3_ss {
            get {
                return ResourceManager.GetString("OptionParticipation.3.ss", resourceCulture);
            }
        }
        
        public static string OptionParticipation_3_vs {
            get {
                return ResourceManager.GetString("OptionParticipation.3.vs", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32 {
            get {
                return ResourceManager.GetString("OptionParticipation.32", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32_10_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.32.10.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32_info {
            get {
                return ResourceManager.GetString("OptionParticipation.32.info", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.32.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32_ss {
            get {
                return ResourceManager.GetString("OptionParticipation.32.ss", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32_V_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.32.V.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_32_vs {
            get {
                return ResourceManager.GetString("OptionParticipation.32.vs", resourceCulture);
            }
        }
        
        public static string OptionParticipation_4 {
            get {
                return ResourceManager.GetString("OptionParticipation.4", resourceCulture);
            }
        }
        
        public static string OptionParticipation_4_info {
            get {
                return ResourceManager.GetString("OptionParticipation.4.info", resourceCulture);
            }
        }
        
        public static string OptionParticipation_4_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.4.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_4_ss {
            get {
                return ResourceManager.GetString("OptionParticipation.4.ss", resourceCulture);
            }
        }
        
        public static string OptionParticipation_4_vs {
            get {
                return ResourceManager.GetString("OptionParticipation.4.vs", resourceCulture);
            }
        }
        
        public static string OptionParticipation_5 {
            get {
                return ResourceManager.GetString("OptionParticipation.5", resourceCulture);
            }
        }
        
        public static string OptionParticipation_5_info {
            get {
                return ResourceManager.GetString("OptionParticipation.5.info", resourceCulture);
            }
        }
        
        public static string OptionParticipation_5_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.5.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_5_ss {
            get {
                return ResourceManager.GetString("OptionParticipation.5.ss", resourceCulture);
            }
        }
        
        public static string OptionParticipation_5_vs {
            get {
                return ResourceManager.GetString("OptionParticipation.5.vs", resourceCulture);
            }
        }
        
        public static string OptionParticipation_description_2_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.description.2.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_description_3_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.description.3.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_description_32_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.description.32.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_description_4_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.description.4.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_description_5_rapport {
            get {
                return ResourceManager.GetString("OptionParticipation.description.5.rapport", resourceCulture);
            }
        }
        
        public static string OptionParticipation_sommeassuree_ss {
            get {
                return ResourceManager.GetString("OptionParticipation.sommeassuree.ss", resourceCulture);
            }
        }
        
        public static string optionproductcode_lmg_GAV_dsignp {
            get {
                return ResourceManager.GetString("optionproductcode.lmg.GAV.dsignp", resourceCulture);
            }
        }
    }
}
