namespace FendeVan.Clients.Quanedor.Web.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Journal {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Journal() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FendeVan.Clients.Quanedor.Web.Properties.Journal", typeof(Journal).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string journal_0001 {
            get {
                return ResourceManager.GetString("journal.0001", resourceCulture);
            }
        }
        
        internal static string journal_0002 {
            get {
                return ResourceManager.GetString("journal.0002", resourceCulture);
            }
        }
        
        internal static string journal_0003 {
            get {
                return ResourceManager.GetString("journal.0003", resourceCulture);
            }
        }
        
        internal static string journal_0004 {
            get {
                return ResourceManager.GetString("journal.0004", resourceCulture);
            }
        }
        
        internal static string journal_0005 {
            get {
                return ResourceManager.GetString("journal.0005", resourceCulture);
            }
        }
        
        internal static string journal_0006 {
            get {
                return ResourceManager.GetString("journal.0006", resourceCulture);
            }
        }
        
        internal static string journal_0007 {
            get {
                return ResourceManager.GetString("journal.0007", resourceCulture);
            }
        }
        
        internal static string journal_0008 {
            get {
                return ResourceManager.GetString("journal.0008", resourceCulture);
            }
        }
        
        internal static string journal_0009 {
            get {
                return ResourceManager.GetString("journal.0009", resourceCulture);
            }
        }
        
        internal static string journal_0010 {
            get {
                return ResourceManager.GetString("journal.0010", resourceCulture);
            }
        }
        
        internal static string journal_0011 {
            get {
                return ResourceManager.GetString("journal.0011", resourceCulture);
            }
        }
        
        internal static string journal_0012 {
            get {
                return ResourceManager.GetString("journal.0012", resourceCulture);
            }
        }
        
        internal static string journal_0013 {
            get {
                return ResourceManager.GetString("journal.0013", resourceCulture);
            }
        }
        
        internal static string journal_0017 {
            get {
                return ResourceManager.GetString("journal.0017", resourceCulture);
            }
        }
        
        internal static string journal_0018 {
            get {
                return ResourceManager.GetString("journal.0018", resourceCulture);
            }
        }
        
        internal static string journal_0019 {
            get {
                return ResourceManager.GetString("journal.0019", resourceCulture);
            }
        }
        
        internal static string journal_0020 {
            get {
                return ResourceManager.GetString("journal.0020", resourceCulture);
            }
        }
        
        internal static string journal_0021 {
            get {
                return ResourceManager.GetString("journal.0021", resourceCulture);
            }
        }
        
        internal static string journal_0022 {
            get {
                return ResourceManager.GetString("journal.0022", resourceCulture);
            }
        }
        
        internal static string journal_0023 {
            get {
                return ResourceManager.GetString("journal.0023", resourceCulture);
            }
        }
        
        internal static string journal_0024 {
            get {
                return ResourceManager.GetString("journal.0024", resourceCulture);
            }
        }
        
        internal static string journal_0025 {
            get {
                return ResourceManager.GetString("journal.0025", resourceCulture);
            }
        }
        
        internal static string journal_0026 {
            get {
                return ResourceManager.GetString("journal.0026", resourceCulture);
            }
        }
        
        internal static string journal_0027 {
            get {
                return ResourceManager.GetString("journal.0027", resourceCulture);
            }
        }
        
        internal static string journal_0028 {
            get {
                return ResourceManager.GetString("journal.0028", resourceCulture);
            }
        }
        
        internal static string journal_0029 {
            get {
                return ResourceManager.GetString("journal.0029", resourceCulture);
            }
        }
        
        internal static string journal_0030 {
            get {
                return ResourceManager.GetString("journal.0030", resourceCulture);
            }
        }
        
        internal static string journal_0031 {
            get {
                return ResourceManager.GetString("journal.0031", resourceCulture);
            }
        }
        
        internal static string journal_0032 {
            get {
                return ResourceManager.GetString("journal.0032", resourceCulture);
            }
        }
        
        internal static string journal_0033 {
            get {
                return ResourceManager.GetString("journal.0033", resourceCulture);
            }
        }
        
        internal static string journal_0034 {
            get {
                return ResourceManager.GetString("journal.0034", resourceCulture);
            }
        }
        
        internal static string journal_0035 {
            get {
                return ResourceManager.GetString("journal.0035", resourceCulture);
            }
        }
        
        internal static string journal_0036 {
            get {
                return ResourceManager.GetString("journal.0036", resourceCulture);
            }
        }
        
        internal static string journal_0037 {
            get {
                return ResourceManager.GetString("journal.0037", resourceCulture);
            }
        }
        
        internal static string journal_0038 {
            get {
                return ResourceManager.GetString("journal.0038", resourceCulture);
            }
        }
        
        internal static string journal_0039 {
            get {
                return ResourceManager.GetString("journal.0039", resourceCulture);
            }
        }
        
        internal static string journal_0040 {
            get {
                return ResourceManager.GetString("journal.0040", resourceCulture);
            }
        }
        
        internal static string journal_0041 {
            get {
                return ResourceManager.GetString("journal.0041", resourceCulture);
            }
        }
        
        internal static string journal_0042 {
            get {
                return ResourceManager.GetString("journal.0042", resourceCulture);
            }
        }
        
        internal static string journal_0043 {
            get {
                return ResourceManager.GetString("journal.0043", resourceCulture);
            }
        }
        
        internal static string journal_0044 {
            get {
                return ResourceManager.GetString("journal.0044", resourceCulture);
            }
        }
        
        internal static string journal_0045 {
            get {
                return ResourceManager.GetString("journal.0045", resourceCulture);
            }
        }
        
        internal static string journal_0046 {
            get {
                return ResourceManager.GetString("journal.0046", resourceCulture);
            }
        }
        
        internal static string journal_0047 {
            get {
                return ResourceManager.GetString("journal.0047", resourceCulture);
            }
        }
        
        internal static string journal_0048 {
            get {
                return ResourceManager.GetString("journal.0048", resourceCulture);
            }
        }
        
        internal static string journal_0049 {
            get {
                return ResourceManager.GetString("journal.0049", resourceCulture);
            }
        }
        
        internal static string journal_0050 {
            get {
                return ResourceManager.GetString("journal.0050", resourceCulture);
            }
        }
        
        internal static string journal_0051 {
            get {
                return ResourceManager.GetString("journal.0051", resourceCulture);
            }
        }
        
        internal static string journal_0052 {
            get {
                return ResourceManager.GetString("journal.0052", resourceCulture);
            }
        }
        
        internal static string journal_0053 {
            get {
                return ResourceManager.GetString("journal.0053", resourceCulture);
            }
        }
        
        internal static string journal_0054 {
            get {
                return ResourceManager.GetString("journal.0054", resourceCulture);
            }
        }
        
        internal static string journal_0055 {
            get {
                return ResourceManager.GetString("journal.0055", resourceCulture);
            }
        }
        
        internal static string journal_0056 {
            get {
                return ResourceManager.GetString("journal.0056", resourceCulture);
            }
        }
        
        internal static string journal_0057 {
            get {
                return ResourceManager.GetString("journal.0057", resourceCulture);
            }
        }
        
        internal static string journal_0058 {
            get {
                return ResourceManager.GetString("journal.0058", resourceCulture);
            }
        }
        
        internal static string journal_0059 {
            get {
                return ResourceManager.GetString("journal.0059", resourceCulture);
            }
        }
        
        internal static string journal_0060 {
            get {
                return ResourceManager.GetString("journal.0060", resourceCulture);
            }
        }
        
        internal static string journal_0061 {
            get {
                return ResourceManager.GetString("journal.0061", resourceCulture);
            }
        }
        
        internal static string journal_0062 {
            get {
                return ResourceManager.GetString("journal.0062", resourceCulture);
            }
        }
        
        internal static string journal_0063 {
            get {
                return ResourceManager.GetString("journal.0063", resourceCulture);
            }
        }
        
        internal static string journal_0064 {
            get {
                return ResourceManager.GetString("journal.0064", resourceCulture);
            }
        }
        
        internal static string journal_0065 {
            get {
                return ResourceManager.GetString("journal.0065", resourceCulture);
            }
        }
        
        internal static string journal_0066 {
            get {
                return ResourceManager.GetString("journal.0066", resourceCulture);
            }
        }
        
        internal static string journal_0067 {
            get {
                return ResourceManager.GetString("journal.0067", resourceCulture);
            }
        }
        
        internal static string journal_0068 {
            get {
                return ResourceManager.GetString("journal.0068", resourceCulture);
            }
        }
        
        internal static string journal_0069 {
            get {
                return ResourceManager.GetString("journal.0069", resourceCulture);
            }
        }
        
        internal static string journal_0070 {
            get {
                return ResourceManager.GetString("journal.0070", resourceCulture);
            }
        }
        
        internal static string journal_0071 {
            get {
                return ResourceManager.GetString("journal.0071", resourceCulture);
            }
        }
        
        internal static string journal_0072 {
            get {
                return ResourceManager.GetString("journal.0072", resourceCulture);
            }
        }
        
        internal static string journal_0073 {
            get {
                return ResourceManager.GetString("journal.0073", resourceCulture);
            }
        }
        
        internal static string journal_0074 {
            get {
                return ResourceManager.GetString("journal.0074", resourceCulture);
            }
        }
        
        internal static string journal_0075 {
            get {
                return ResourceManager.GetString("journal.0075", resourceCulture);
            }
        }
        
        internal static string journal_0076 {
            get {
                return ResourceManager.GetString("journal.0076", resourceCulture);
            }
        }
        
        internal static string journal_0077 {
            get {
                return ResourceManager.GetString("journal.0077", resourceCulture);
            }
        }
        
        internal static string journal_0078 {
            get {
                return ResourceManager.GetString("journal.0078", resourceCulture);
            }
        }
        
        internal static string journal_0079 {
            get {
                return ResourceManager.GetString("journal.0079", resourceCulture);
            }
        }
        
        internal static string journal_0080 {
            get {
                return ResourceManager.GetString("journal.0080", resourceCulture);
            }
        }
        
        internal static string journal_0081 {
            get {
                return ResourceManager.GetString("journal.0081", resourceCulture);
            }
        }
        
        internal static string journal_0082 {
            get {
                return ResourceManager.GetString("journal.0082", resourceCulture);
            }
        }
        
        internal static string journal_0083 {
            get {
                return ResourceManager.GetString("journal.0083", resourceCulture);
            }
        }
        
        internal static string journal_0084 {
            get {
                return ResourceManager.GetString("journal.0084", resourceCulture);
            }
        }
        
        internal static string journal_0085 {
            get {
                return ResourceManager.GetString("journal.0085", resourceCulture);
            }
        }
        
        internal static string journal_0086 {
            get {
                return ResourceManager.GetString("journal.0086", resourceCulture);
            }
        }
        
        internal static string journal_0087 {
            get {
                return ResourceManager.GetString("journal.0087", resourceCulture);
            }
        }
        
        internal static string journal_0088 {
            get {
                return ResourceManager.GetString("journal.0088", resourceCulture);
            }
        }
        
        internal static string journal_0089 {
            get {
                return ResourceManager.GetString("journal.0089", resourceCulture);
            }
        }
        
        internal static string journal_0090 {
            get {
                return ResourceManager.GetString("journal.0090", resourceCulture);
            }
        }
        
        internal static string journal_0091 {
            get {
                return ResourceManager.GetString("journal.0091", resourceCulture);
            }
        }
        
        internal static string journal_0092 {
            get {
                return ResourceManager.GetString("journal.0092", resourceCulture);
            }
        }
        
        internal static string journal_0093 {
            get {
                return ResourceManager.GetString("journal.0093", resourceCulture);
            }
        }
        
        internal static string journal_0094 {
            get {
                return ResourceManager.GetString("journal.0094", resourceCulture);
            }
        }
        
        internal static string journal_0095 {
            get {
                return ResourceManager.GetString("journal.0095", resourceCulture);
            }
        }
        
        internal static string journal_0096 {
            get {
                return ResourceManager.GetString("journal.0096", resourceCulture);
            }
        }
        
        internal static string journal_0097 {
            get {
                return ResourceManager.GetString("journal.0097", resourceCulture);
            }
        }
        
        internal static string journal_0098 {
            get {
                return ResourceManager.GetString("journal.0098", resourceCulture);
            }
        }
        
        internal static string journal_0099 {
            get {
                return ResourceManager.GetString("journal.0099", resourceCulture);
            }
        }
        
        internal static string journal_0100 {
            get {
                return ResourceManager.GetString("journal.0100", resourceCulture);
            }
        }
        
        internal static string journal_0101 {
            get {
                return ResourceManager.GetString("journal.0101", resourceCulture);
            }
        }
        
        internal static string journal_0102 {
            get {
                return ResourceManager.GetString("journal.0102", resourceCulture);
            }
        }
        
        internal static string journal_0103 {
            get {
                return ResourceManager.GetString("journal.0103", resourceCulture);
            }
        }
        
        internal static string journal_0105 {
            get {
                return ResourceManager.GetString("journal.0105", resourceCulture);
            }
        }
        
        internal static string journal_IPA0014 {
            get {
                return ResourceManager.GetString("journal.IPA0014", resourceCulture);
            }
        }
        
        internal static string journal_IPA0015 {
            get {
                return ResourceManager.GetString("journal.IPA0015", resourceCulture);
            }
        }
        
        internal static string journal_IPA0016 {
            get {
                return ResourceManager.GetString("journal.IPA0016", resourceCulture);
            }
        }
    }
}
