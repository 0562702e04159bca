namespace VALVIVIO.TPP.Exceptions.Commun.My.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TPPErreurFonctionnel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TPPErreurFonctionnel() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.TPP.Exceptions.Commun.TPPErreurFonctionnel", typeof(TPPErreurFonctionnel).Assembly);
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
        
        internal static string TPP000001 {
            get {
                return ResourceManager.GetString("TPP000001", resourceCulture);
            }
        }
        
        internal static string TPP000002 {
            get {
                return ResourceManager.GetString("TPP000002", resourceCulture);
            }
        }
        
        internal static string TPP000003 {
            get {
                return ResourceManager.GetString("TPP000003", resourceCulture);
            }
        }
        
        internal static string TPP000004 {
            get {
                return ResourceManager.GetString("TPP000004", resourceCulture);
            }
        }
        
        internal static string TPP000005 {
            get {
                return ResourceManager.GetString("TPP000005", resourceCulture);
            }
        }
        
        internal static string TPP000006 {
            get {
                return ResourceManager.GetString("TPP000006", resourceCulture);
            }
        }
        
        internal static string TPP15100 {
            get {
                return ResourceManager.GetString("TPP15100", resourceCulture);
            }
        }
        
        internal static string TPP15101 {
            get {
                return ResourceManager.GetString("TPP15101", resourceCulture);
            }
        }
        
        internal static string TPP15102 {
            get {
                return ResourceManager.GetString("TPP15102", resourceCulture);
            }
        }
        
        internal static string TPP15103 {
            get {
                return ResourceManager.GetString("TPP15103", resourceCulture);
            }
        }
        
        internal static string TPP15104 {
            get {
                return ResourceManager.GetString("TPP15104", resourceCulture);
            }
        }
        
        internal static string TPP15109 {
            get {
                return ResourceManager.GetString("TPP15109", resourceCulture);
            }
        }
        
        internal static string TPP15204 {
            get {
                return ResourceManager.GetString("TPP15204", resourceCulture);
            }
        }
        
        internal static string TPP15205 {
            get {
                return ResourceManager.GetString("TPP15205", resourceCulture);
            }
        }
        
        internal static string TPP15206 {
            get {
                return ResourceManager.GetString("TPP15206", resourceCulture);
            }
        }
        
        internal static string TPP15207 {
            get {
                return ResourceManager.GetString("TPP15207", resourceCulture);
            }
        }
        
        internal static string TPP15208 {
            get {
                return ResourceManager.GetString("TPP15208", resourceCulture);
            }
        }
        
        internal static string TPP15209 {
            get {
                return ResourceManager.GetString("TPP15209", resourceCulture);
            }
        }
        
        internal static string TPP15210 {
            get {
                return ResourceManager.GetString("TPP15210", resourceCulture);
            }
        }
        
        internal static string TPP15211 {
            get {
                return ResourceManager.GetString("TPP15211", resourceCulture);
            }
        }
        
        internal static string TPP15212 {
            get {
                return ResourceManager.GetString("TPP15212", resourceCulture);
            }
        }
        
        internal static string TPP15213 {
            get {
                return ResourceManager.GetString("TPP15213", resourceCulture);
            }
        }
        
        internal static string TPP15899 {
            get {
                return ResourceManager.GetString("TPP15899", resourceCulture);
            }
        }
        
        internal static string TPP16399 {
            get {
                return ResourceManager.GetString("TPP16399", resourceCulture);
            }
        }
        
        internal static string TPP16805 {
            get {
                return ResourceManager.GetString("TPP16805", resourceCulture);
            }
        }
        
        internal static string TPP16806 {
            get {
                return ResourceManager.GetString("TPP16806", resourceCulture);
            }
        }
        
        internal static string TPP16807 {
            get {
                return ResourceManager.GetString("TPP16807", resourceCulture);
            }
        }
        
        internal static string TPP16901 {
            get {
                return ResourceManager.GetString("TPP16901", resourceCulture);
            }
        }
        
        internal static string TPP16902 {
            get {
                return ResourceManager.GetString("TPP16902", resourceCulture);
            }
        }
        
        internal static string TPP16903 {
            get {
                return ResourceManager.GetString("TPP16903", resourceCulture);
            }
        }
        
        internal static string TPP16904 {
            get {
                return ResourceManager.GetString("TPP16904", resourceCulture);
            }
        }
        
        internal static string TPP16905 {
            get {
                return ResourceManager.GetString("TPP16905", resourceCulture);
            }
        }
        
        internal static string TPP16906 {
            get {
                return ResourceManager.GetString("TPP16906", resourceCulture);
            }
        }
        
        internal static string TPP16907 {
            get {
                return ResourceManager.GetString("TPP16907", resourceCulture);
            }
        }
        
        internal static string TPP16908 {
            get {
                return ResourceManager.GetString("TPP16908", resourceCulture);
            }
        }
        
        internal static string TPP16909 {
            get {
                return ResourceManager.GetString("TPP16909", resourceCulture);
            }
        }
        
        internal static string TPP16910 {
            get {
                return ResourceManager.GetString("TPP16910", resourceCulture);
            }
        }
        
        internal static string TPP16911 {
            get {
                return ResourceManager.GetString("TPP16911", resourceCulture);
            }
        }
        
        internal static string TPP16912 {
            get {
                return ResourceManager.GetString("TPP16912", resourceCulture);
            }
        }
        
        internal static string TPP16913 {
            get {
                return ResourceManager.GetString("TPP16913", resourceCulture);
            }
        }
        
        internal static string TPP16914 {
            get {
                return ResourceManager.GetString("TPP16914", resourceCulture);
            }
        }
        
        internal static string TPP16915 {
            get {
                return ResourceManager.GetString("TPP16915", resourceCulture);
            }
        }
        
        internal static string TPP16916 {
            get {
                return ResourceManager.GetString("TPP16916", resourceCulture);
            }
        }
        
        internal static string TPP16917 {
            get {
                return ResourceManager.GetString("TPP16917", resourceCulture);
            }
        }
        
        internal static string TPP16918 {
            get {
                return ResourceManager.GetString("TPP16918", resourceCulture);
            }
        }
        
        internal static string TPP16919 {
            get {
                return ResourceManager.GetString("TPP16919", resourceCulture);
            }
        }
        
        internal static string TPP16920 {
            get {
                return ResourceManager.GetString("TPP16920", resourceCulture);
            }
        }
        
        internal static string TPP16921 {
            get {
                return ResourceManager.GetString("TPP16921", resourceCulture);
            }
        }
        
        internal static string TPP16922 {
            get {
                return ResourceManager.GetString("TPP16922", resourceCulture);
            }
        }
        
        internal static string TPP16923 {
            get {
                return ResourceManager.GetString("TPP16923", resourceCulture);
            }
        }
        
        internal static string TPP16924 {
            get {
                return ResourceManager.GetString("TPP16924", resourceCulture);
            }
        }
        
        internal static string TPP16926 {
            get {
                return ResourceManager.GetString("TPP16926", resourceCulture);
            }
        }
        
        internal static string TPP16999 {
            get {
                return ResourceManager.GetString("TPP16999", resourceCulture);
            }
        }
        
        internal static string TPP17101 {
            get {
                return ResourceManager.GetString("TPP17101", resourceCulture);
            }
        }
        
        internal static string TPP17102 {
            get {
                return ResourceManager.GetString("TPP17102", resourceCulture);
            }
        }
        
        internal static string TPP17103 {
            get {
                return ResourceManager.GetString("TPP17103", resourceCulture);
            }
        }
        
        internal static string TPP17104 {
            get {
                return ResourceManager.GetString("TPP17104", resourceCulture);
            }
        }
        
        internal static string TPP17105 {
            get {
                return ResourceManager.GetString("TPP17105", resourceCulture);
            }
        }
        
        internal static string TPP17106 {
            get {
                return ResourceManager.GetString("TPP17106", resourceCulture);
            }
        }
        
        internal static string TPP17107 {
            get {
                return ResourceManager.GetString("TPP17107", resourceCulture);
            }
        }
        
        internal static string TPP17108 {
            get {
                return ResourceManager.GetString("TPP17108", resourceCulture);
            }
        }
        
        internal static string TPP17109 {
            get {
                return ResourceManager.GetString("TPP17109", resourceCulture);
            }
        }
        
        internal static string TPP17110 {
            get {
                return ResourceManager.GetString("TPP17110", resourceCulture);
            }
        }
        
        internal static string TPP17201 {
            get {
                return ResourceManager.GetString("TPP17201", resourceCulture);
            }
        }
        
        internal static string TPP17202 {
            get {
                return ResourceManager.GetString("TPP17202", resourceCulture);
            }
        }
        
        internal static string TPP17203 {
            get {
                return ResourceManager.GetString("TPP17203", resourceCulture);
            }
        }
        
        internal static string TPP17204 {
            get {
                return ResourceManager.GetString("TPP17204", resourceCulture);
            }
        }
        
        internal static string TPP17205 {
            get {
                return ResourceManager.GetString("TPP17205", resourceCulture);
            }
        }
        
        internal static string TPP17206 {
            get {
                return ResourceManager.GetString("TPP17206", resourceCulture);
            }
        }
        
        internal static string TPP17207 {
            get {
                return ResourceManager.GetString("TPP17207", resourceCulture);
            }
        }
        
        internal static string TPP17208 {
            get {
                return ResourceManager.GetString("TPP17208", resourceCulture);
            }
        }
        
        internal static string TPP17209 {
            get {
                return ResourceManager.GetString("TPP17209", resourceCulture);
            }
        }
        
        internal static string TPP17210 {
            get {
                return ResourceManager.GetString("TPP17210", resourceCulture);
            }
        }
        
        internal static string TPP17303 {
            get {
                return ResourceManager.GetString("TPP17303", resourceCulture);
            }
        }
        
        internal static string TPP17305 {
            get {
                return ResourceManager.GetString("TPP17305", resourceCulture);
            }
        }
        
        internal static string TPP19993 {
            get {
                return ResourceManager.GetString("TPP19993", resourceCulture);
            }
        }
        
        internal static string TPP210001 {
            get {
                return ResourceManager.GetString("TPP210001", resourceCulture);
            }
        }
        
        internal static string TPP210002 {
            get {
                return ResourceManager.GetString("TPP210002", resourceCulture);
            }
        }
        
        internal static string TPP210003 {
            get {
                return ResourceManager.GetString("TPP210003", resourceCulture);
            }
        }
        
        internal static string TPP210004 {
            get {
                return ResourceManager.GetString("TPP210004", resourceCulture);
            }
        }
        
        internal static string TPP210005 {
            get {
                return ResourceManager.GetString("TPP210005", resourceCulture);
            }
        }
        
        internal static string TPP210007 {
            get {
                return ResourceManager.GetString("TPP210007", resourceCulture);
            }
        }
        
        internal static string TPP210008 {
            get {
                return ResourceManager.GetString("TPP210008", resourceCulture);
            }
        }
        
        internal static string TPP210009 {
            get {
                return ResourceManager.GetString("TPP210009", resourceCulture);
            }
        }
        
        internal static string TPP210010 {
            get {
                return ResourceManager.GetString("TPP210010", resourceCulture);
            }
        }
        
        internal static string TPP210011 {
            get {
                return ResourceManager.GetString("TPP210011", resourceCulture);
            }
        }
        
        internal static string TPP240001 {
            get {
                return ResourceManager.GetString("TPP240001", resourceCulture);
            }
        }
        
        internal static string TPP240002 {
            get {
                return ResourceManager.GetString("TPP240002", resourceCulture);
            }
        }
        
        internal static string TPP320001 {
            get {
                return ResourceManager.GetString("TPP320001", resourceCulture);
            }
        }
        
        internal static string TPP320002 {
            get {
                return ResourceManager.GetString("TPP320002", resourceCulture);
            }
        }
        
        internal static string TPP320003 {
            get {
                return ResourceManager.GetString("TPP320003", resourceCulture);
            }
        }
        
        internal static string TPP330001 {
            get {
                return ResourceManager.GetString("TPP330001", resourceCulture);
            }
        }
        
        internal static string TPP330002 {
            get {
                return ResourceManager.GetString("TPP330002", resourceCulture);
            }
        }
        
        internal static string TPP330003 {
            get {
                return ResourceManager.GetString("TPP330003", resourceCulture);
            }
        }
        
        internal static string TPP330004 {
            get {
                return ResourceManager.GetString("TPP330004", resourceCulture);
            }
        }
        
        internal static string TPP330005 {
            get {
                return ResourceManager.GetString("TPP330005", resourceCulture);
            }
        }
        
        internal static string TPP350001 {
            get {
                return ResourceManager.GetString("TPP350001", resourceCulture);
            }
        }
        
        internal static string TPP350002 {
            get {
                return ResourceManager.GetString("TPP350002", resourceCulture);
            }
        }
        
        internal static string TPP350003 {
            get {
                return ResourceManager.GetString("TPP350003", resourceCulture);
            }
        }
        
        internal static string TPP350004 {
            get {
                return ResourceManager.GetString("TPP350004", resourceCulture);
            }
        }
        
        internal static string TPP350005 {
            get {
                return ResourceManager.GetString("TPP350005", resourceCulture);
            }
        }
        
        internal static string TPP350006 {
            get {
                return ResourceManager.GetString("TPP350006", resourceCulture);
            }
        }
        
        internal static string TPP350007 {
            get {
                return ResourceManager.GetString("TPP350007", resourceCulture);
            }
        }
        
        internal static string TPP350008 {
            get {
                return ResourceManager.GetString("TPP350008", resourceCulture);
            }
        }
        
        internal static string TPP350009 {
            get {
                return ResourceManager.GetString("TPP350009", resourceCulture);
            }
        }
        
        internal static string TPP350010 {
            get {
                return ResourceManager.GetString("TPP350010", resourceCulture);
            }
        }
        
        internal static string TPP350011 {
            get {
                return ResourceManager.GetString("TPP350011", resourceCulture);
            }
        }
        
        internal static string TPP350012 {
            get {
                return ResourceManager.GetString("TPP350012", resourceCulture);
            }
        }
        
        internal static string TPP370002 {
            get {
                return ResourceManager.GetString("TPP370002", resourceCulture);
            }
        }
        
        internal static string TPP370003 {
            get {
                return ResourceManager.GetString("TPP370003", resourceCulture);
            }
        }
        
        internal static string TPP370004 {
            get {
                return ResourceManager.GetString("TPP370004", resourceCulture);
            }
        }
        
        internal static string TPP370005 {
            get {
                return ResourceManager.GetString("TPP370005", resourceCulture);
            }
        }
        
        internal static string TPP370006 {
            get {
                return ResourceManager.GetString("TPP370006", resourceCulture);
            }
        }
        
        internal static string TPP370007 {
            get {
                return ResourceManager.GetString("TPP370007", resourceCulture);
            }
        }
        
        internal static string TPP370008 {
            get {
                return ResourceManager.GetString("TPP370008", resourceCulture);
            }
        }
        
        internal static string TPP370009 {
            get {
                return ResourceManager.GetString("TPP370009", resourceCulture);
            }
        }
        
        internal static string TPP370010 {
            get {
                return ResourceManager.GetString("TPP370010", resourceCulture);
            }
        }
        
        internal static string TPP370011 {
            get {
                return ResourceManager.GetString("TPP370011", resourceCulture);
            }
        }
        
        internal static string TPP370012 {
            get {
                return ResourceManager.GetString("TPP370012", resourceCulture);
            }
        }
        
        internal static string TPP370013 {
            get {
                return ResourceManager.GetString("TPP370013", resourceCulture);
            }
        }
        
        internal static string TPP370014 {
            get {
                return ResourceManager.GetString("TPP370014", resourceCulture);
            }
        }
        
        internal static string TPP370015 {
            get {
                return ResourceManager.GetString("TPP370015", resourceCulture);
            }
        }
        
        internal static string TPP370016 {
            get {
                return ResourceManager.GetString("TPP370016", resourceCulture);
            }
        }
        
        internal static string TPP370017 {
            get {
                return ResourceManager.GetString("TPP370017", resourceCulture);
            }
        }
        
        internal static string TPP370018 {
            get {
                return ResourceManager.GetString("TPP370018", resourceCulture);
            }
        }
        
        internal static string TPP370019 {
            get {
                return ResourceManager.GetString("TPP370019", resourceCulture);
            }
        }
        
        internal static string TPP370020 {
            get {
                return ResourceManager.GetString("TPP370020", resourceCulture);
            }
        }
        
        internal static string TPP370021 {
            get {
                return ResourceManager.GetString("TPP370021", resourceCulture);
            }
        }
        
        internal static string TPP370022 {
            get {
                return ResourceManager.GetString("TPP370022", resourceCulture);
            }
        }
    }
}
