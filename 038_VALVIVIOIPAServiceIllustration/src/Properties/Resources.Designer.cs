namespace VALVIVIO.IPA.Service.Illustration.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.IPA.Service.Illustration.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0001.
        /// </summary>
        internal static string journal_0001 {
            get {
                return ResourceManager.GetString("journal.0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0002.
        /// </summary>
        internal static string journal_0002 {
            get {
                return ResourceManager.GetString("journal.0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0003.
        /// </summary>
        internal static string journal_0003 {
            get {
                return ResourceManager.GetString("journal.0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0004.
        /// </summary>
        internal static string journal_0004 {
            get {
                return ResourceManager.GetString("journal.0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0007.
        /// </summary>
        internal static string journal_0007 {
            get {
                return ResourceManager.GetString("journal.0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0037.
        /// </summary>
        internal static string journal_0037 {
            get {
                return ResourceManager.GetString("journal.0037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0039.
        /// </summary>
        internal static string journal_0039 {
            get {
                return ResourceManager.GetString("journal.0039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0040.
        /// </summary>
        internal static string journal_0040 {
            get {
                return ResourceManager.GetString("journal.0040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0041.
        /// </summary>
        internal static string journal_0041 {
            get {
                return ResourceManager.GetString("journal.0041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0042.
        /// </summary>
        internal static string journal_0042 {
            get {
                return ResourceManager.GetString("journal.0042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0043.
        /// </summary>
        internal static string journal_0043 {
            get {
                return ResourceManager.GetString("journal.0043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0044.
        /// </summary>
        internal static string journal_0044 {
            get {
                return ResourceManager.GetString("journal.0044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0045.
        /// </summary>
        internal static string journal_0045 {
            get {
                return ResourceManager.GetString("journal.0045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0046.
        /// </summary>
        internal static string journal_0046 {
            get {
                return ResourceManager.GetString("journal.0046", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0047.
        /// </summary>
        internal static string journal_0047 {
            get {
                return ResourceManager.GetString("journal.0047", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0048.
        /// </summary>
        internal static string journal_0048 {
            get {
                return ResourceManager.GetString("journal.0048", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0051.
        /// </summary>
        internal static string journal_0051 {
            get {
                return ResourceManager.GetString("journal.0051", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0067.
        /// </summary>
        internal static string journal_0067 {
            get {
                return ResourceManager.GetString("journal.0067", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0077.
        /// </summary>
        internal static string journal_0077 {
            get {
                return ResourceManager.GetString("journal.0077", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal 0123.
        /// </summary>
        internal static string journal_0123 {
            get {
                return ResourceManager.GetString("journal.0123", resourceCulture);
            }
        }
    }
}
