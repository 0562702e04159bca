namespace VALVIVIO.IPA.Desktop.Updater.Properties {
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
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.IPA.Desktop.Updater.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Additional External Content.
        /// </summary>
        public static string Client_Update_AdditionalExternalContent {
            get {
                return ResourceManager.GetString("Client_Update_AdditionalExternalContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update comment.
        /// </summary>
        public static string Client_Update_Comment {
            get {
                return ResourceManager.GetString("Client_Update_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update created on.
        /// </summary>
        public static string Client_Update_CreatedOn {
            get {
                return ResourceManager.GetString("Client_Update_CreatedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update creator.
        /// </summary>
        public static string Client_Update_Creator {
            get {
                return ResourceManager.GetString("Client_Update_Creator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something went wrong while applying an update. Please try again.
        /// </summary>
        public static string Error_ApplyUpdateError {
            get {
                return ResourceManager.GetString("Error_ApplyUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something went wrong with the database while fetching the latest updates. Please try again.
        /// </summary>
        public static string Error_CheckUpdateDatabaseError {
            get {
                return ResourceManager.GetString("Error_CheckUpdateDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manifest is empty or not sent.
        /// </summary>
        public static string Error_EmptyManifest {
            get {
                return ResourceManager.GetString("Error_EmptyManifest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something went wrong fetching the latest updates. Please try again.
        /// </summary>
        public static string Error_FetchUpdateServiceError {
            get {
                return ResourceManager.GetString("Error_FetchUpdateServiceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something went wrong with the update service while loading the manifest. Please try again later.
        /// </summary>
        public static string Error_LoadManifestServiceError {
            get {
                return ResourceManager.GetString("Error_LoadManifestServiceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something bad happened with the update service. Please contact support.
        /// </summary>
        public static string Error_UpdateServiceUnknownError {
            get {
                return ResourceManager.GetString("Error_UpdateServiceUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Something went wrong while updating update history. Please try again.
        /// </summary>
        public static string Error_UpdateUpdatedDatabaseHistoryError {
            get {
                return ResourceManager.GetString("Error_UpdateUpdatedDatabaseHistoryError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle version.
        /// </summary>
        public static string miseajour_progress_attente {
            get {
                return ResourceManager.GetString("miseajour.progress_attente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminé.
        /// </summary>
        public static string miseajour_progress_complet {
            get {
                return ResourceManager.GetString("miseajour.progress_complet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En cours....
        /// </summary>
        public static string miseajour_progress_encours {
            get {
                return ResourceManager.GetString("miseajour.progress_encours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur inconnue :(.
        /// </summary>
        public static string miseajour_progress_erreurInconnue {
            get {
                return ResourceManager.GetString("miseajour.progress_erreurInconnue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier manquant.
        /// </summary>
        public static string miseajour_progress_fichierManquant {
            get {
                return ResourceManager.GetString("miseajour.progress_fichierManquant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour {0} de {1}.
        /// </summary>
        public static string miseajour_progress_nombre {
            get {
                return ResourceManager.GetString("miseajour.progress_nombre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour.
        /// </summary>
        public static string miseajour_progress_titre {
            get {
                return ResourceManager.GetString("miseajour.progress_titre", resourceCulture);
            }
        }
    }
}
