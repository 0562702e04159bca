namespace VALVIVIO.IPA.Desktop.Properties {
    using System;
    
    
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.IPA.Desktop.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Recherche une chaîne localisée semblable à VALVIVIO.
        /// </summary>
        public static string application_nom {
            get {
                return ResourceManager.GetString("application.nom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez saisir votre jeton..
        /// </summary>
        public static string demarrage_signature {
            get {
                return ResourceManager.GetString("demarrage.signature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        public static string dialog_avertissement_titre {
            get {
                return ResourceManager.GetString("dialog.avertissement_titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation des mises à jour.
        /// </summary>
        public static string installation_fenetre_titre {
            get {
                return ResourceManager.GetString("installation.fenetre_titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous installer cette mise à jour?.
        /// </summary>
        public static string installation_message {
            get {
                return ResourceManager.GetString("installation.message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une mise à jour est en cours, veuillez refermer VALVIVIO et en profiter pour récupérer un café!.
        /// </summary>
        public static string installation_miseajour_encours {
            get {
                return ResourceManager.GetString("installation.miseajour_encours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre application sera mise à jour. Il faut :
        ///1- vous débrancher du serveur en fermant votre ouverture Remote Desktop;
        ///2- vous rebrancher, en ouvrant Remote Desktop, pour obtenir le changement..
        /// </summary>
        public static string installation_miseajour_erreur {
            get {
                return ResourceManager.GetString("installation.miseajour_erreur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0}%.
        /// </summary>
        public static string installation_progression {
            get {
                return ResourceManager.GetString("installation.progression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jeton non reconnu par le serveur..
        /// </summary>
        public static string jeton_connecter {
            get {
                return ResourceManager.GetString("jeton.connecter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre application VALVIVIO a dépassé le temps autorisé depuis votre dernière mise à jour de l&apos;application.
        ///Vous devez fermer votre session et vous reconnecter.
        ///
        ///..
        /// </summary>
        public static string jeton_hard {
            get {
                return ResourceManager.GetString("jeton.hard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jeton non reconnu par le serveur..
        /// </summary>
        public static string jeton_invalide {
            get {
                return ResourceManager.GetString("jeton.invalide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre application VALVIVIO est dépassée mais vous pouvez attendre à plus tard pour la mettre à jour.
        ///
        ///
        ///..
        /// </summary>
        public static string jeton_soft {
            get {
                return ResourceManager.GetString("jeton.soft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchroniser.
        /// </summary>
        public static string menu_synchroniser {
            get {
                return ResourceManager.GetString("menu.synchroniser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchroniser le cas actuel avec le serveur (Ctrl+F9).
        /// </summary>
        public static string menu_synchroniser_infobulle {
            get {
                return ResourceManager.GetString("menu.synchroniser_infobulle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        public static string message_erreur {
            get {
                return ResourceManager.GetString("message.erreur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème technique. Référez-vous à votre administrateur..
        /// </summary>
        public static string message_erreur_technique {
            get {
                return ResourceManager.GetString("message.erreur_technique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string miseajour_colonne_commentaire {
            get {
                return ResourceManager.GetString("miseajour.colonne_commentaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de création.
        /// </summary>
        public static string miseajour_colonne_creation {
            get {
                return ResourceManager.GetString("miseajour.colonne_creation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version.
        /// </summary>
        public static string miseajour_colonne_version {
            get {
                return ResourceManager.GetString("miseajour.colonne_version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation des mises à jour.
        /// </summary>
        public static string miseajour_fenetre_titre {
            get {
                return ResourceManager.GetString("miseajour.fenetre_titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string miseajour_fermer {
            get {
                return ResourceManager.GetString("miseajour.fermer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour obligatoire.
        /// </summary>
        public static string miseajour_hard {
            get {
                return ResourceManager.GetString("miseajour.hard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installer.
        /// </summary>
        public static string miseajour_installer {
            get {
                return ResourceManager.GetString("miseajour.installer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les mises à jour suivantes sont incompatibles avec votre application VALVIVIO :.
        /// </summary>
        public static string miseajour_message {
            get {
                return ResourceManager.GetString("miseajour.message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune mise à jour n&apos;est en cours.
        /// </summary>
        public static string miseajour_progress_attente {
            get {
                return ResourceManager.GetString("miseajour.progress_attente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour réussie!.
        /// </summary>
        public static string miseajour_progress_complet {
            get {
                return ResourceManager.GetString("miseajour.progress_complet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour en cours....
        /// </summary>
        public static string miseajour_progress_encours {
            get {
                return ResourceManager.GetString("miseajour.progress_encours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue est survenue, veuillez contacter le service informatique.
        /// </summary>
        public static string miseajour_progress_erreurInconnue {
            get {
                return ResourceManager.GetString("miseajour.progress_erreurInconnue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un fichier requis pour la mise à jour est manquant, veuillez contacter le service informatique.
        /// </summary>
        public static string miseajour_progress_fichierManquant {
            get {
                return ResourceManager.GetString("miseajour.progress_fichierManquant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers modifiés.
        /// </summary>
        public static string miseajour_progress_nombre {
            get {
                return ResourceManager.GetString("miseajour.progress_nombre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Progression de l&apos;installation.
        /// </summary>
        public static string miseajour_progress_titre {
            get {
                return ResourceManager.GetString("miseajour.progress_titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour conseillée.
        /// </summary>
        public static string miseajour_soft {
            get {
                return ResourceManager.GetString("miseajour.soft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour conseillée.
        /// </summary>
        public static string Miseajour_synchro {
            get {
                return ResourceManager.GetString("Miseajour.synchro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installer.
        /// </summary>
        public static string miseajourconcept_boutonok {
            get {
                return ResourceManager.GetString("miseajourconcept.boutonok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez de nouveaux concepts à télécharger!.
        /// </summary>
        public static string miseajourconcept_message {
            get {
                return ResourceManager.GetString("miseajourconcept.message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Installation des concepts.
        /// </summary>
        public static string miseajourconcept_titre {
            get {
                return ResourceManager.GetString("miseajourconcept.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OK.
        /// </summary>
        public static string ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aide.
        /// </summary>
        public static string onglet_aide {
            get {
                return ResourceManager.GetString("onglet.aide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Profil d&apos;investisseur.
        /// </summary>
        public static string onglet_profil_investisseur {
            get {
                return ResourceManager.GetString("onglet.profil_investisseur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        public static string sychronisation_date {
            get {
                return ResourceManager.GetString("sychronisation.date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronisation.
        /// </summary>
        public static string sychronisation_fenetre_titre {
            get {
                return ResourceManager.GetString("sychronisation.fenetre_titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fichier.
        /// </summary>
        public static string sychronisation_nom_fichier {
            get {
                return ResourceManager.GetString("sychronisation.nom_fichier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Produit.
        /// </summary>
        public static string sychronisation_nom_produit {
            get {
                return ResourceManager.GetString("sychronisation.nom_produit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronisation impossible, car vous disposez actuellement d&apos;un nouveau de version au {0}.
        ///Vous devez donc fermer la fenêtre de synchronisation et installer les mises à jour..
        /// </summary>
        public static string sychronisation_pas_syncro {
            get {
                return ResourceManager.GetString("sychronisation.pas_syncro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ancien.
        /// </summary>
        public static string sychronisation_plusancien {
            get {
                return ResourceManager.GetString("sychronisation.plusancien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rafraichir.
        /// </summary>
        public static string sychronisation_rafraichir {
            get {
                return ResourceManager.GetString("sychronisation.rafraichir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminer.
        /// </summary>
        public static string sychronisation_terminer {
            get {
                return ResourceManager.GetString("sychronisation.terminer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vers le local &gt;&gt;.
        /// </summary>
        public static string sychronisation_vers_local {
            get {
                return ResourceManager.GetString("sychronisation.vers_local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  &lt;&lt; Vers le serveur.
        /// </summary>
        public static string sychronisation_vers_serveur {
            get {
                return ResourceManager.GetString("sychronisation.vers_serveur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronisation du formulaire en attente.
        /// </summary>
        public static string Synchronisation_attente {
            get {
                return ResourceManager.GetString("Synchronisation.attente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conflit d&apos;attribution à son/-sa conseiller-e.
        /// </summary>
        public static string synchronisation_conflit_attribution {
            get {
                return ResourceManager.GetString("synchronisation.conflit_attribution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conflit de communication Desktop/Source.
        /// </summary>
        public static string synchronisation_conflit_communication {
            get {
                return ResourceManager.GetString("synchronisation.conflit_communication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier {0} n&apos;est pas synchronisé car aucune communication est possible entre Desktop et VALVIVIO. 
        ///Vous avez la dernière version qui date de {1}. 
        ///Contactez le ou la conseiller-e, qui a travaillé sur ce document, afin d&apos;obtenir les versions plus récentes..
        /// </summary>
        public static string synchronisation_conflit_message_ancien {
            get {
                return ResourceManager.GetString("synchronisation.conflit_message_ancien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier n° {0} n&apos;est pas synchronisé car aucune communication est possible entre Desktop et VALVIVIO. 
        ///Vous avez la dernière version qui date du {1}. 
        ///Contactez le ou la conseiller-e, qui a travaillé sur ce document, afin d&apos;obtenir les versions plus récentes..
        /// </summary>
        public static string synchronisation_conflit_message_local {
            get {
                return ResourceManager.GetString("synchronisation.conflit_message_local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier {0} n&apos;est pas synchronisé car aucune communication est possible entre Desktop et VALVIVIO. 
        ///Vous avez un dossier récent mis à jour au {1}. 
        ///Contactez le ou la conseiller-e, qui a travaillé sur ce document, afin d&apos;obtenir ce travail..
        /// </summary>
        public static string synchronisation_conflit_message_recent {
            get {
                return ResourceManager.GetString("synchronisation.conflit_message_recent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier {0} n&apos;est pas synchronisé car aucune communication est possible entre Desktop et VALVIVIO. 
        ///Vous avez la dernière version qui date du {1}. 
        ///Contactez le ou la conseiller-e, qui a travaillé sur ce document, afin d&apos;obtenir les versions plus récentes..
        /// </summary>
        public static string synchronisation_conflit_message_serveur {
            get {
                return ResourceManager.GetString("synchronisation.conflit_message_serveur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conflit d&apos;ouverture de Desktop.
        /// </summary>
        public static string synchronisation_conflit_ouvert {
            get {
                return ResourceManager.GetString("synchronisation.conflit_ouvert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conflit.
        /// </summary>
        public static string synchronisation_conflit_titre {
            get {
                return ResourceManager.GetString("synchronisation.conflit_titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conflit de verrouillage avec quelqu&apos;un d&apos;autre.
        /// </summary>
        public static string synchronisation_conflit_verrouille {
            get {
                return ResourceManager.GetString("synchronisation.conflit_verrouille", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronisation des fichiers de {0}.
        /// </summary>
        public static string synchronisation_entete {
            get {
                return ResourceManager.GetString("synchronisation.entete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers locaux.
        /// </summary>
        public static string Synchronisation_fichiers_local {
            get {
                return ResourceManager.GetString("Synchronisation.fichiers_local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichiers sur le serveur.
        /// </summary>
        public static string Synchronisation_fichiers_serveur {
            get {
                return ResourceManager.GetString("Synchronisation.fichiers_serveur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fichier.
        /// </summary>
        public static string synchronisation_filename {
            get {
                return ResourceManager.GetString("synchronisation.filename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous avons détecté des différences entre votre travail dans Desktop et les dossiers sur le serveur.. Pour ne pas perdre un travail récent, vous pouvez remplacer les fichiers locaux par ceux des serveurs.
        /// </summary>
        public static string synchronisation_message {
            get {
                return ResourceManager.GetString("synchronisation.message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plus récent en local.
        /// </summary>
        public static string synchronisation_plusrecent {
            get {
                return ResourceManager.GetString("synchronisation.plusrecent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le dossier {0} est maintenant synchronisé avec les fichiers du serveur..
        /// </summary>
        public static string synchronisation_succes {
            get {
                return ResourceManager.GetString("synchronisation.succes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronisation.
        /// </summary>
        public static string synchronisation_titre {
            get {
                return ResourceManager.GetString("synchronisation.titre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour.
        /// </summary>
        public static string synchronisation_update {
            get {
                return ResourceManager.GetString("synchronisation.update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
    }
}
