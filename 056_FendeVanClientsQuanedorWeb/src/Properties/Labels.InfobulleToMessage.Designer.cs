namespace FendeVan.Clients.Quanedor.Web.Properties {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class Labels {
        
        public static string infobullegrp_1037413120 {
            get {
                return ResourceManager.GetString("infobullegrp.1037413120", resourceCulture);
            }
        }
        
        public static string infobullegrp_1037413220 {
            get {
                return ResourceManager.GetString("infobullegrp.1037413220", resourceCulture);
            }
        }
        
        public static string infobullegrp_1037413500 {
            get {
                return ResourceManager.GetString("infobullegrp.1037413500", resourceCulture);
            }
        }
        
        public static string infobullegrp_1037413575 {
            get {
                return ResourceManager.GetString("infobullegrp.1037413575", resourceCulture);
            }
        }
        
        public static string langue_1 {
            get {
                return ResourceManager.GetString("langue.1", resourceCulture);
            }
        }
        
        public static string langue_2 {
            get {
                return ResourceManager.GetString("langue.2", resourceCulture);
            }
        }
        
        public static string majoration_revenu_applique_0 {
            get {
                return ResourceManager.GetString("majoration.revenu.applique.0", resourceCulture);
            }
        }
        
        public static string majoration_revenu_applique_1 {
            get {
                return ResourceManager.GetString("majoration.revenu.applique.1", resourceCulture);
            }
        }
        
        public static string menu_afficher_aide {
            get {
                return ResourceManager.GetString("menu.afficher_aide", resourceCulture);
            }
        }
        
        public static string menu_afficher_aide_url {
            get {
                return ResourceManager.GetString("menu.afficher_aide.url", resourceCulture);
            }
        }
        
        public static string menu_afficher_outils {
            get {
                return ResourceManager.GetString("menu.afficher_outils", resourceCulture);
            }
        }
        
        public static string menu_changer_langue {
            get {
                return ResourceManager.GetString("menu.changer_langue", resourceCulture);
            }
        }
        
        public static string menu_changer_langue_culture {
            get {
                return ResourceManager.GetString("menu.changer_langue.culture", resourceCulture);
            }
        }
        
        public static string menu_changer_mot_de_passe {
            get {
                return ResourceManager.GetString("menu.changer_mot_de_passe", resourceCulture);
            }
        }
        
        public static string menu_connecter {
            get {
                return ResourceManager.GetString("menu.connecter", resourceCulture);
            }
        }
        
        public static string menu_deconnecter {
            get {
                return ResourceManager.GetString("menu.deconnecter", resourceCulture);
            }
        }
        
        public static string menu_deconnecter_url {
            get {
                return ResourceManager.GetString("menu.deconnecter.url", resourceCulture);
            }
        }
        
        public static string menu_gerer_en_vigueur {
            get {
                return ResourceManager.GetString("menu.gerer_en_vigueur", resourceCulture);
            }
        }
        
        public static string menu_logo {
            get {
                return ResourceManager.GetString("menu.logo", resourceCulture);
            }
        }
        
        public static string menu_modifier_coordonnees {
            get {
                return ResourceManager.GetString("menu.modifier_coordonnees", resourceCulture);
            }
        }
        
        public static string menu_nouveautes {
            get {
                return ResourceManager.GetString("menu.nouveautes", resourceCulture);
            }
        }
        
        public static string menu_nouveautes_url {
            get {
                return ResourceManager.GetString("menu.nouveautes.url", resourceCulture);
            }
        }
        
        public static string menu_page_accueil {
            get {
                return ResourceManager.GetString("menu.page_accueil", resourceCulture);
            }
        }
        
        public static string menu_profil {
            get {
                return ResourceManager.GetString("menu.profil", resourceCulture);
            }
        }
        
        public static string menu_rechercher {
            get {
                return ResourceManager.GetString("menu.rechercher", resourceCulture);
            }
        }
        
        public static string menu_statistiques {
            get {
                return ResourceManager.GetString("menu.statistiques", resourceCulture);
            }
        }
        
        public static string menu_synchroniser {
            get {
                return ResourceManager.GetString("menu.synchroniser", resourceCulture);
            }
        }
        
        public static string menu_synchroniser_infobulle {
            get {
                return ResourceManager.GetString("menu.synchroniser_infobulle", resourceCulture);
            }
        }
        
        public static string message_IPA0002 {
            get {
                return ResourceManager.GetString("message.IPA0002", resourceCulture);
            }
        }
        
        public static string message_IPA0004 {
            get {
                return ResourceManager.GetString("message.IPA0004", resourceCulture);
            }
        }
        
        public static string message_IPA0005 {
            get {
                return ResourceManager.GetString("message.IPA0005", resourceCulture);
            }
        }
        
        public static string message_IPA0006 {
            get {
                return ResourceManager.GetString("message.IPA0006", resourceCulture);
            }
        }
        
        public static string message_IPA0007 {
            get {
                return ResourceManager.GetString("message.IPA0007", resourceCulture);
            }
        }
        
        public static string message_IPA0008 {
            get {
                return ResourceManager.GetString("message.IPA0008", resourceCulture);
            }
        }
        
        public static string message_IPA0009 {
            get {
                return ResourceManager.GetString("message.IPA0009", resourceCulture);
            }
        }
        
        public static string message_IPA0010 {
            get {
                return ResourceManager.GetString("message.IPA0010", resourceCulture);
            }
        }
        
        public static string message_IPA0011 {
            get {
                return ResourceManager.GetString("message.IPA0011", resourceCulture);
            }
        }
        
        public static string message_IPA0012 {
            get {
                return ResourceManager.GetString("message.IPA0012", resourceCulture);
            }
        }
        
        public static string message_IPA0013 {
            get {
                return ResourceManager.GetString("message.IPA0013", resourceCulture);
            }
        }
        
        public static string message_IPA0013_non {
            get {
                return ResourceManager.GetString("message.IPA0013.non", resourceCulture);
            }
        }
        
        public static string message_IPA0013_oui {
            get {
                return ResourceManager.GetString("message.IPA0013.oui", resourceCulture);
            }
        }
        
        public static string message_IPA0014 {
            get {
                return ResourceManager.GetString("message.IPA0014", resourceCulture);
            }
        }
        
        public static string message_IPA0015 {
            get {
                return ResourceManager.GetString("message.IPA0015", resourceCulture);
            }
        }
        
        public static string message_IPA0016 {
            get {
                return ResourceManager.GetString("message.IPA0016", resourceCulture);
            }
        }
        
        public static string message_IPA0017 {
            get {
                return ResourceManager.GetString("message.IPA0017", resourceCulture);
            }
        }
        
        public static string message_IPA0018 {
            get {
                return ResourceManager.GetString("message.IPA0018", resourceCulture);
            }
        }
        
        public static string message_IPA0019 {
            get {
                return ResourceManager.GetString("message.IPA0019", resourceCulture);
            }
        }
        
        public static string message_IPA0019_titre {
            get {
                return ResourceManager.GetString("message.IPA0019.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0020 {
            get {
                return ResourceManager.GetString("message.IPA0020", resourceCulture);
            }
        }
        
        public static string message_IPA0021 {
            get {
                return ResourceManager.GetString("message.IPA0021", resourceCulture);
            }
        }
        
        public static string message_IPA0022 {
            get {
                return ResourceManager.GetString("message.IPA0022", resourceCulture);
            }
        }
        
        public static string message_IPA0023 {
            get {
                return ResourceManager.GetString("message.IPA0023", resourceCulture);
            }
        }
        
        public static string message_IPA0024 {
            get {
                return ResourceManager.GetString("message.IPA0024", resourceCulture);
            }
        }
        
        public static string message_IPA0024_annuler {
            get {
                return ResourceManager.GetString("message.IPA0024.annuler", resourceCulture);
            }
        }
        
        public static string message_IPA0024_non {
            get {
                return ResourceManager.GetString("message.IPA0024.non", resourceCulture);
            }
        }
        
        public static string message_IPA0024_oui {
            get {
                return ResourceManager.GetString("message.IPA0024.oui", resourceCulture);
            }
        }
        
        public static string message_IPA0025 {
            get {
                return ResourceManager.GetString("message.IPA0025", resourceCulture);
            }
        }
        
        public static string message_IPA0026 {
            get {
                return ResourceManager.GetString("message.IPA0026", resourceCulture);
            }
        }
        
        public static string message_IPA0026_non {
            get {
                return ResourceManager.GetString("message.IPA0026.non", resourceCulture);
            }
        }
        
        public static string message_IPA0026_oui {
            get {
                return ResourceManager.GetString("message.IPA0026.oui", resourceCulture);
            }
        }
        
        public static string message_IPA0027 {
            get {
                return ResourceManager.GetString("message.IPA0027", resourceCulture);
            }
        }
        
        public static string message_IPA0027_non {
            get {
                return ResourceManager.GetString("message.IPA0027.non", resourceCulture);
            }
        }
        
        public static string message_IPA0027_oui {
            get {
                return ResourceManager.GetString("message.IPA0027.oui", resourceCulture);
            }
        }
        
        public static string message_IPA0028 {
            get {
                return ResourceManager.GetString("message.IPA0028", resourceCulture);
            }
        }
        
        public static string message_IPA0029 {
            get {
                return ResourceManager.GetString("message.IPA0029", resourceCulture);
            }
        }
        
        public static string message_IPA0030 {
            get {
                return ResourceManager.GetString("message.IPA0030", resourceCulture);
            }
        }
        
        public static string message_IPA0031 {
            get {
                return ResourceManager.GetString("message.IPA0031", resourceCulture);
            }
        }
        
        public static string message_IPA0031_titre {
            get {
                return ResourceManager.GetString("message.IPA0031.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0032 {
            get {
                return ResourceManager.GetString("message.IPA0032", resourceCulture);
            }
        }
        
        public static string message_IPA0032_non {
            get {
                return ResourceManager.GetString("message.IPA0032.non", resourceCulture);
            }
        }
        
        public static string message_IPA0032_oui {
            get {
                return ResourceManager.GetString("message.IPA0032.oui", resourceCulture);
            }
        }
        
        public static string message_IPA0032_plus {
            get {
                return ResourceManager.GetString("message.IPA0032.plus", resourceCulture);
            }
        }
        
        public static string message_IPA0033 {
            get {
                return ResourceManager.GetString("message.IPA0033", resourceCulture);
            }
        }
        
        public static string message_IPA0034 {
            get {
                return ResourceManager.GetString("message.IPA0034", resourceCulture);
            }
        }
        
        public static string message_IPA0035 {
            get {
                return ResourceManager.GetString("message.IPA0035", resourceCulture);
            }
        }
        
        public static string message_IPA0036 {
            get {
                return ResourceManager.GetString("message.IPA0036", resourceCulture);
            }
        }
        
        public static string message_IPA0036_non {
            get {
                return ResourceManager.GetString("message.IPA0036.non", resourceCulture);
            }
        }
        
        public static string message_IPA0036_oui {
            get {
                return ResourceManager.GetString("message.IPA0036.oui", resourceCulture);
            }
        }
        
        public static string message_IPA0037 {
            get {
                return ResourceManager.GetString("message.IPA0037", resourceCulture);
            }
        }
        
        public static string message_IPA0038 {
            get {
                return ResourceManager.GetString("message.IPA0038", resourceCulture);
            }
        }
        
        public static string message_IPA0039 {
            get {
                return ResourceManager.GetString("message.IPA0039", resourceCulture);
            }
        }
        
        public static string message_IPA0040 {
            get {
                return ResourceManager.GetString("message.IPA0040", resourceCulture);
            }
        }
        
        public static string message_IPA0041 {
            get {
                return ResourceManager.GetString("message.IPA0041", resourceCulture);
            }
        }
        
        public static string message_IPA0042 {
            get {
                return ResourceManager.GetString("message.IPA0042", resourceCulture);
            }
        }
        
        public static string message_IPA0042_titre {
            get {
                return ResourceManager.GetString("message.IPA0042.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0043 {
            get {
                return ResourceManager.GetString("message.IPA0043", resourceCulture);
            }
        }
        
        public static string message_IPA0044 {
            get {
                return ResourceManager.GetString("message.IPA0044", resourceCulture);
            }
        }
        
        public static string message_IPA0045 {
            get {
                return ResourceManager.GetString("message.IPA0045", resourceCulture);
            }
        }
        
        public static string message_IPA0045_titre {
            get {
                return ResourceManager.GetString("message.IPA0045.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0046 {
            get {
                return ResourceManager.GetString("message.IPA0046", resourceCulture);
            }
        }
        
        public static string message_IPA0047 {
            get {
                return ResourceManager.GetString("message.IPA0047", resourceCulture);
            }
        }
        
        public static string message_IPA0048 {
            get {
                return ResourceManager.GetString("message.IPA0048", resourceCulture);
            }
        }
        
        public static string message_IPA0049 {
            get {
                return ResourceManager.GetString("message.IPA0049", resourceCulture);
            }
        }
        
        public static string message_IPA0050 {
            get {
                return ResourceManager.GetString("message.IPA0050", resourceCulture);
            }
        }
        
        public static string message_IPA0051 {
            get {
                return ResourceManager.GetString("message.IPA0051", resourceCulture);
            }
        }
        
        public static string message_IPA0052 {
            get {
                return ResourceManager.GetString("message.IPA0052", resourceCulture);
            }
        }
        
        public static string message_IPA0053 {
            get {
                return ResourceManager.GetString("message.IPA0053", resourceCulture);
            }
        }
        
        public static string message_IPA0054 {
            get {
                return ResourceManager.GetString("message.IPA0054", resourceCulture);
            }
        }
        
        public static string message_IPA0055 {
            get {
                return ResourceManager.GetString("message.IPA0055", resourceCulture);
            }
        }
        
        public static string message_IPA0056 {
            get {
                return ResourceManager.GetString("message.IPA0056", resourceCulture);
            }
        }
        
        public static string message_IPA0057 {
            get {
                return ResourceManager.GetString("message.IPA0057", resourceCulture);
            }
        }
        
        public static string message_IPA0058 {
            get {
                return ResourceManager.GetString("message.IPA0058", resourceCulture);
            }
        }
        
        public static string message_IPA0059 {
            get {
                return ResourceManager.GetString("message.IPA0059", resourceCulture);
            }
        }
        
        public static string message_IPA0060 {
            get {
                return ResourceManager.GetString("message.IPA0060", resourceCulture);
            }
        }
        
        public static string message_IPA0061 {
            get {
                return ResourceManager.GetString("message.IPA0061", resourceCulture);
            }
        }
        
        public static string message_IPA0062 {
            get {
                return ResourceManager.GetString("message.IPA0062", resourceCulture);
            }
        }
        
        public static string message_IPA0062_titre {
            get {
                return ResourceManager.GetString("message.IPA0062.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0063 {
            get {
                return ResourceManager.GetString("message.IPA0063", resourceCulture);
            }
        }
        
        public static string message_IPA0064 {
            get {
                return ResourceManager.GetString("message.IPA0064", resourceCulture);
            }
        }
        
        public static string message_IPA0065 {
            get {
                return ResourceManager.GetString("message.IPA0065", resourceCulture);
            }
        }
        
        public static string message_IPA0066 {
            get {
                return ResourceManager.GetString("message.IPA0066", resourceCulture);
            }
        }
        
        public static string message_IPA0067 {
            get {
                return ResourceManager.GetString("message.IPA0067", resourceCulture);
            }
        }
        
        public static string message_IPA0068 {
            get {
                return ResourceManager.GetString("message.IPA0068", resourceCulture);
            }
        }
        
        public static string message_IPA0069 {
            get {
                return ResourceManager.GetString("message.IPA0069", resourceCulture);
            }
        }
        
        public static string message_IPA0070 {
            get {
                return ResourceManager.GetString("message.IPA0070", resourceCulture);
            }
        }
        
        public static string message_IPA0071 {
            get {
                return ResourceManager.GetString("message.IPA0071", resourceCulture);
            }
        }
        
        public static string message_IPA0072 {
            get {
                return ResourceManager.GetString("message.IPA0072", resourceCulture);
            }
        }
        
        public static string message_IPA0073 {
            get {
                return ResourceManager.GetString("message.IPA0073", resourceCulture);
            }
        }
        
        public static string message_IPA0074 {
            get {
                return ResourceManager.GetString("message.IPA0074", resourceCulture);
            }
        }
        
        public static string message_IPA0075 {
            get {
                return ResourceManager.GetString("message.IPA0075", resourceCulture);
            }
        }
        
        public static string message_IPA0076 {
            get {
                return ResourceManager.GetString("message.IPA0076", resourceCulture);
            }
        }
        
        public static string message_IPA0078 {
            get {
                return ResourceManager.GetString("message.IPA0078", resourceCulture);
            }
        }
        
        public static string message_IPA0079 {
            get {
                return ResourceManager.GetString("message.IPA0079", resourceCulture);
            }
        }
        
        public static string message_IPA0080 {
            get {
                return ResourceManager.GetString("message.IPA0080", resourceCulture);
            }
        }
        
        public static string message_IPA0081 {
            get {
                return ResourceManager.GetString("message.IPA0081", resourceCulture);
            }
        }
        
        public static string message_IPA0082 {
            get {
                return ResourceManager.GetString("message.IPA0082", resourceCulture);
            }
        }
        
        public static string message_IPA0083 {
            get {
                return ResourceManager.GetString("message.IPA0083", resourceCulture);
            }
        }
        
        public static string message_IPA0084 {
            get {
                return ResourceManager.GetString("message.IPA0084", resourceCulture);
            }
        }
        
        public static string message_IPA0085 {
            get {
                return ResourceManager.GetString("message.IPA0085", resourceCulture);
            }
        }
        
        public static string message_IPA0085_titre {
            get {
                return ResourceManager.GetString("message.IPA0085.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0086 {
            get {
                return ResourceManager.GetString("message.IPA0086", resourceCulture);
            }
        }
        
        public static string message_IPA0087 {
            get {
                return ResourceManager.GetString("message.IPA0087", resourceCulture);
            }
        }
        
        public static string message_IPA0088 {
            get {
                return ResourceManager.GetString("message.IPA0088", resourceCulture);
            }
        }
        
        public static string message_IPA0089 {
            get {
                return ResourceManager.GetString("message.IPA0089", resourceCulture);
            }
        }
        
        public static string message_IPA0090 {
            get {
                return ResourceManager.GetString("message.IPA0090", resourceCulture);
            }
        }
        
        public static string message_IPA0091 {
            get {
                return ResourceManager.GetString("message.IPA0091", resourceCulture);
            }
        }
        
        public static string message_IPA0091_titre {
            get {
                return ResourceManager.GetString("message.IPA0091.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0093 {
            get {
                return ResourceManager.GetString("message.IPA0093", resourceCulture);
            }
        }
        
        public static string message_IPA0093_titre {
            get {
                return ResourceManager.GetString("message.IPA0093.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0094 {
            get {
                return ResourceManager.GetString("message.IPA0094", resourceCulture);
            }
        }
        
        public static string message_IPA0094_titre {
            get {
                return ResourceManager.GetString("message.IPA0094.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0095 {
            get {
                return ResourceManager.GetString("message.IPA0095", resourceCulture);
            }
        }
        
        public static string message_IPA0095_Non {
            get {
                return ResourceManager.GetString("message.IPA0095.Non", resourceCulture);
            }
        }
        
        public static string message_IPA0095_Oui {
            get {
                return ResourceManager.GetString("message.IPA0095.Oui", resourceCulture);
            }
        }
        
        public static string message_IPA0096 {
            get {
                return ResourceManager.GetString("message.IPA0096", resourceCulture);
            }
        }
        
        public static string message_IPA0096_Non {
            get {
                return ResourceManager.GetString("message.IPA0096.Non", resourceCulture);
            }
        }
        
        public static string message_IPA0096_Oui {
            get {
                return ResourceManager.GetString("message.IPA0096.Oui", resourceCulture);
            }
        }
        
        public static string message_IPA0097 {
            get {
                return ResourceManager.GetString("message.IPA0097", resourceCulture);
            }
        }
        
        public static string message_IPA0098 {
            get {
                return ResourceManager.GetString("message.IPA0098", resourceCulture);
            }
        }
        
        public static string message_IPA0099 {
            get {
                return ResourceManager.GetString("message.IPA0099", resourceCulture);
            }
        }
        
        public static string message_IPA0099_titre {
            get {
                return ResourceManager.GetString("message.IPA0099.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0100 {
            get {
                return ResourceManager.GetString("message.IPA0100", resourceCulture);
            }
        }
        
        public static string message_IPA0100_titre {
            get {
                return ResourceManager.GetString("message.IPA0100.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0101 {
            get {
                return ResourceManager.GetString("message.IPA0101", resourceCulture);
            }
        }
        
        public static string message_IPA0101_titre {
            get {
                return ResourceManager.GetString("message.IPA0101.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0102 {
            get {
                return ResourceManager.GetString("message.IPA0102", resourceCulture);
            }
        }
        
        public static string message_IPA0103 {
            get {
                return ResourceManager.GetString("message.IPA0103", resourceCulture);
            }
        }
        
        public static string message_IPA0104 {
            get {
                return ResourceManager.GetString("message.IPA0104", resourceCulture);
            }
        }
        
        public static string message_IPA0105 {
            get {
                return ResourceManager.GetString("message.IPA0105", resourceCulture);
            }
        }
        
        public static string message_IPA0106 {
            get {
                return ResourceManager.GetString("message.IPA0106", resourceCulture);
            }
        }
        
        public static string message_IPA0107 {
            get {
                return ResourceManager.GetString("message.IPA0107", resourceCulture);
            }
        }
        
        public static string message_IPA0108 {
            get {
                return ResourceManager.GetString("message.IPA0108", resourceCulture);
            }
        }
        
        public static string message_IPA0109 {
            get {
                return ResourceManager.GetString("message.IPA0109", resourceCulture);
            }
        }
        
        public static string message_IPA0110 {
            get {
                return ResourceManager.GetString("message.IPA0110", resourceCulture);
            }
        }
        
        public static string message_IPA0111 {
            get {
                return ResourceManager.GetString("message.IPA0111", resourceCulture);
            }
        }
        
        public static string message_IPA0112 {
            get {
                return ResourceManager.GetString("message.IPA0112", resourceCulture);
            }
        }
        
        public static string message_IPA0113 {
            get {
                return ResourceManager.GetString("message.IPA0113", resourceCulture);
            }
        }
        
        public static string message_IPA0114 {
            get {
                return ResourceManager.GetString("message.IPA0114", resourceCulture);
            }
        }
        
        public static string message_IPA0115 {
            get {
                return ResourceManager.GetString("message.IPA0115", resourceCulture);
            }
        }
        
        public static string message_IPA0115_titre {
            get {
                return ResourceManager.GetString("message.IPA0115.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0116 {
            get {
                return ResourceManager.GetString("message.IPA0116", resourceCulture);
            }
        }
        
        public static string message_IPA0117 {
            get {
                return ResourceManager.GetString("message.IPA0117", resourceCulture);
            }
        }
        
        public static string message_IPA0118 {
            get {
                return ResourceManager.GetString("message.IPA0118", resourceCulture);
            }
        }
        
        public static string message_IPA0119 {
            get {
                return ResourceManager.GetString("message.IPA0119", resourceCulture);
            }
        }
        
        public static string message_IPA0120 {
            get {
                return ResourceManager.GetString("message.IPA0120", resourceCulture);
            }
        }
        
        public static string message_IPA0121 {
            get {
                return ResourceManager.GetString("message.IPA0121", resourceCulture);
            }
        }
        
        public static string message_IPA0122 {
            get {
                return ResourceManager.GetString("message.IPA0122", resourceCulture);
            }
        }
        
        public static string message_IPA0123 {
            get {
                return ResourceManager.GetString("message.IPA0123", resourceCulture);
            }
        }
        
        public static string message_IPA0124 {
            get {
                return ResourceManager.GetString("message.IPA0124", resourceCulture);
            }
        }
        
        public static string message_IPA0125 {
            get {
                return ResourceManager.GetString("message.IPA0125", resourceCulture);
            }
        }
        
        public static string message_IPA0125_titre {
            get {
                return ResourceManager.GetString("message.IPA0125.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0126 {
            get {
                return ResourceManager.GetString("message.IPA0126", resourceCulture);
            }
        }
        
        public static string message_IPA0126_titre {
            get {
                return ResourceManager.GetString("message.IPA0126.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0127 {
            get {
                return ResourceManager.GetString("message.IPA0127", resourceCulture);
            }
        }
        
        public static string message_IPA0127_titre {
            get {
                return ResourceManager.GetString("message.IPA0127.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0128 {
            get {
                return ResourceManager.GetString("message.IPA0128", resourceCulture);
            }
        }
        
        public static string message_IPA0128_titre {
            get {
                return ResourceManager.GetString("message.IPA0128.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0129 {
            get {
                return ResourceManager.GetString("message.IPA0129", resourceCulture);
            }
        }
        
        public static string message_IPA0130 {
            get {
                return ResourceManager.GetString("message.IPA0130", resourceCulture);
            }
        }
        
        public static string message_IPA0131 {
            get {
                return ResourceManager.GetString("message.IPA0131", resourceCulture);
            }
        }
        
        public static string message_IPA0132 {
            get {
                return ResourceManager.GetString("message.IPA0132", resourceCulture);
            }
        }
        
        public static string message_IPA0133 {
            get {
                return ResourceManager.GetString("message.IPA0133", resourceCulture);
            }
        }
        
        public static string message_IPA0134 {
            get {
                return ResourceManager.GetString("message.IPA0134", resourceCulture);
            }
        }
        
        public static string message_IPA0135 {
            get {
                return ResourceManager.GetString("message.IPA0135", resourceCulture);
            }
        }
        
        public static string message_IPA0135_titre {
            get {
                return ResourceManager.GetString("message.IPA0135.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0136 {
            get {
                return ResourceManager.GetString("message.IPA0136", resourceCulture);
            }
        }
        
        public static string message_IPA0136_titre {
            get {
                return ResourceManager.GetString("message.IPA0136.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0137 {
            get {
                return ResourceManager.GetString("message.IPA0137", resourceCulture);
            }
        }
        
        public static string message_IPA0137_titre {
            get {
                return ResourceManager.GetString("message.IPA0137.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0138 {
            get {
                return ResourceManager.GetString("message.IPA0138", resourceCulture);
            }
        }
        
        public static string message_IPA0138_titre {
            get {
                return ResourceManager.GetString("message.IPA0138.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0139 {
            get {
                return ResourceManager.GetString("message.IPA0139", resourceCulture);
            }
        }
        
        public static string message_IPA0139_titre {
            get {
                return ResourceManager.GetString("message.IPA0139.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0140 {
            get {
                return ResourceManager.GetString("message.IPA0140", resourceCulture);
            }
        }
        
        public static string message_IPA0140_titre {
            get {
                return ResourceManager.GetString("message.IPA0140.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0141 {
            get {
                return ResourceManager.GetString("message.IPA0141", resourceCulture);
            }
        }
        
        public static string message_IPA0141_titre {
            get {
                return ResourceManager.GetString("message.IPA0141.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0142 {
            get {
                return ResourceManager.GetString("message.IPA0142", resourceCulture);
            }
        }
        
        public static string message_IPA0142_titre {
            get {
                return ResourceManager.GetString("message.IPA0142.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0143 {
            get {
                return ResourceManager.GetString("message.IPA0143", resourceCulture);
            }
        }
        
        public static string message_IPA0144 {
            get {
                return ResourceManager.GetString("message.IPA0144", resourceCulture);
            }
        }
        
        public static string message_IPA0144_titre {
            get {
                return ResourceManager.GetString("message.IPA0144.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0145 {
            get {
                return ResourceManager.GetString("message.IPA0145", resourceCulture);
            }
        }
        
        public static string message_IPA0145_titre {
            get {
                return ResourceManager.GetString("message.IPA0145.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0146 {
            get {
                return ResourceManager.GetString("message.IPA0146", resourceCulture);
            }
        }
        
        public static string message_IPA0146_titre {
            get {
                return ResourceManager.GetString("message.IPA0146.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0147 {
            get {
                return ResourceManager.GetString("message.IPA0147", resourceCulture);
            }
        }
        
        public static string message_IPA0147_titre {
            get {
                return ResourceManager.GetString("message.IPA0147.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0148 {
            get {
                return ResourceManager.GetString("message.IPA0148", resourceCulture);
            }
        }
        
        public static string message_IPA0149 {
            get {
                return ResourceManager.GetString("message.IPA0149", resourceCulture);
            }
        }
        
        public static string message_IPA0149_titre {
            get {
                return ResourceManager.GetString("message.IPA0149.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0150 {
            get {
                return ResourceManager.GetString("message.IPA0150", resourceCulture);
            }
        }
        
        public static string message_IPA0150_titre {
            get {
                return ResourceManager.GetString("message.IPA0150.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0151 {
            get {
                return ResourceManager.GetString("message.IPA0151", resourceCulture);
            }
        }
        
        public static string message_IPA0151_titre {
            get {
                return ResourceManager.GetString("message.IPA0151.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0152 {
            get {
                return ResourceManager.GetString("message.IPA0152", resourceCulture);
            }
        }
        
        public static string message_IPA0152_titre {
            get {
                return ResourceManager.GetString("message.IPA0152.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0153 {
            get {
                return ResourceManager.GetString("message.IPA0153", resourceCulture);
            }
        }
        
        public static string message_IPA0154 {
            get {
                return ResourceManager.GetString("message.IPA0154", resourceCulture);
            }
        }
        
        public static string message_IPA0154_titre {
            get {
                return ResourceManager.GetString("message.IPA0154.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0155 {
            get {
                return ResourceManager.GetString("message.IPA0155", resourceCulture);
            }
        }
        
        public static string message_IPA0155_titre {
            get {
                return ResourceManager.GetString("message.IPA0155.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0156 {
            get {
                return ResourceManager.GetString("message.IPA0156", resourceCulture);
            }
        }
        
        public static string message_IPA0156_titre {
            get {
                return ResourceManager.GetString("message.IPA0156.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0157 {
            get {
                return ResourceManager.GetString("message.IPA0157", resourceCulture);
            }
        }
        
        public static string message_IPA0157_titre {
            get {
                return ResourceManager.GetString("message.IPA0157.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0158 {
            get {
                return ResourceManager.GetString("message.IPA0158", resourceCulture);
            }
        }
        
        public static string message_IPA0158_titre {
            get {
                return ResourceManager.GetString("message.IPA0158.titre", resourceCulture);
            }
        }
        
        public static string message_IPA0159 {
            get {
                return ResourceManager.GetString("message.IPA0159", resourceCulture);
            }
        }
        
        public static string message_IPA0159_titre {
            get {
                return ResourceManager.GetString("message.IPA0159.titre", resourceCulture);
            }
        }
    }
}
