namespace VALVIVIO.IPA.Service.Utilitaire.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.IPA.Service.Utilitaire.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la police d&apos;assurance.
        /// </summary>
        public static string journal_0001 {
            get {
                return ResourceManager.GetString("journal.0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la protection.
        /// </summary>
        public static string journal_0002 {
            get {
                return ResourceManager.GetString("journal.0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il est impossible de déterminer le numéro de couverture.
        /// </summary>
        public static string journal_0003 {
            get {
                return ResourceManager.GetString("journal.0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver l&apos;altération.
        /// </summary>
        public static string journal_0004 {
            get {
                return ResourceManager.GetString("journal.0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la protection liée à l&apos;altération.
        /// </summary>
        public static string journal_0005 {
            get {
                return ResourceManager.GetString("journal.0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir les exclusions applicables.
        /// </summary>
        public static string journal_0006 {
            get {
                return ResourceManager.GetString("journal.0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le client IPA avec ce numéro.
        /// </summary>
        public static string journal_0007 {
            get {
                return ResourceManager.GetString("journal.0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de mettre à jour le champ EstObsolete.
        /// </summary>
        public static string journal_0008 {
            get {
                return ResourceManager.GetString("journal.0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesFodRecommandees - Le client n&apos;a pas de produit.
        /// </summary>
        public static string journal_0009 {
            get {
                return ResourceManager.GetString("journal.0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesFodRecommandees - Le client n&apos;a pas de protections.
        /// </summary>
        public static string journal_0010 {
            get {
                return ResourceManager.GetString("journal.0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesAtteintesRecommandees - La police périssable n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0011 {
            get {
                return ResourceManager.GetString("journal.0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &quot;La méthode ObtenirLstCouverturesAtteintesRecommandees - La protection correspondante n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0012 {
            get {
                return ResourceManager.GetString("journal.0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesAtteintesRecommandees - L&apos;altération n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0013 {
            get {
                return ResourceManager.GetString("journal.0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le produit périssable.
        /// </summary>
        public static string journal_IPA0014 {
            get {
                return ResourceManager.GetString("journal.IPA0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le produit fod.
        /// </summary>
        public static string journal_IPA0015 {
            get {
                return ResourceManager.GetString("journal.IPA0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le produit atteinte.
        /// </summary>
        public static string journal_IPA0016 {
            get {
                return ResourceManager.GetString("journal.IPA0016", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesAtteintesRecommandees - La police atteinte n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0017 {
            get {
                return ResourceManager.GetString("journal.0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode PossedeCoberturePeritureRecommandee - La couverture n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0018 {
            get {
                return ResourceManager.GetString("journal.0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver de modèle de nouvelle police.
        /// </summary>
        public static string journal_0019 {
            get {
                return ResourceManager.GetString("journal.0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver de position dans la police [Illustration].
        /// </summary>
        public static string journal_0020 {
            get {
                return ResourceManager.GetString("journal.0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver de position dans la police [Historique].
        /// </summary>
        public static string journal_0021 {
            get {
                return ResourceManager.GetString("journal.0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir le type de produit.
        /// </summary>
        public static string journal_0022 {
            get {
                return ResourceManager.GetString("journal.0022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la dernière mutation.
        /// </summary>
        public static string journal_0023 {
            get {
                return ResourceManager.GetString("journal.0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la dernière illustration.
        /// </summary>
        public static string journal_0024 {
            get {
                return ResourceManager.GetString("journal.0024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;appeler le service de UpAdapter.
        /// </summary>
        public static string journal_0025 {
            get {
                return ResourceManager.GetString("journal.0025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Période ambigüe.
        /// </summary>
        public static string journal_0026 {
            get {
                return ResourceManager.GetString("journal.0026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de définir la date de remboursement.
        /// </summary>
        public static string journal_0027 {
            get {
                return ResourceManager.GetString("journal.0027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de la nouvelle transaction doit être plus grande que celle de l&apos;ancienne.
        /// </summary>
        public static string journal_0028 {
            get {
                return ResourceManager.GetString("journal.0028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la dernière Atteinte.
        /// </summary>
        public static string journal_0029 {
            get {
                return ResourceManager.GetString("journal.0029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir le UpPlanID.
        /// </summary>
        public static string journal_0030 {
            get {
                return ResourceManager.GetString("journal.0030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver les fichiers de dépôt pour ce UpCustId.
        /// </summary>
        public static string journal_0031 {
            get {
                return ResourceManager.GetString("journal.0031", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le PolicyDocPath.
        /// </summary>
        public static string journal_0032 {
            get {
                return ResourceManager.GetString("journal.0032", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le justificatif dans coldev.
        /// </summary>
        public static string journal_0033 {
            get {
                return ResourceManager.GetString("journal.0033", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le justificatif dans upload.
        /// </summary>
        public static string journal_0034 {
            get {
                return ResourceManager.GetString("journal.0034", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la position récente de la police.
        /// </summary>
        public static string journal_0035 {
            get {
                return ResourceManager.GetString("journal.0035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir le numéro de police de la transaction.
        /// </summary>
        public static string journal_0036 {
            get {
                return ResourceManager.GetString("journal.0036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter l&apos;action.
        /// </summary>
        public static string journal_0037 {
            get {
                return ResourceManager.GetString("journal.0037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir le type de transaction.
        /// </summary>
        public static string journal_0038 {
            get {
                return ResourceManager.GetString("journal.0038", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver l&apos;Atteinte.
        /// </summary>
        public static string journal_0039 {
            get {
                return ResourceManager.GetString("journal.0039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le pourcentage d&apos;entente.
        /// </summary>
        public static string journal_0040 {
            get {
                return ResourceManager.GetString("journal.0040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le produit acctualisé.
        /// </summary>
        public static string journal_0041 {
            get {
                return ResourceManager.GetString("journal.0041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le insuranceType.
        /// </summary>
        public static string journal_0042 {
            get {
                return ResourceManager.GetString("journal.0042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le primePlanType.
        /// </summary>
        public static string journal_0043 {
            get {
                return ResourceManager.GetString("journal.0043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la police périssable.
        /// </summary>
        public static string journal_0044 {
            get {
                return ResourceManager.GetString("journal.0044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la police de fait ou dommages.
        /// </summary>
        public static string journal_0045 {
            get {
                return ResourceManager.GetString("journal.0045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la police atteinte.
        /// </summary>
        public static string journal_0046 {
            get {
                return ResourceManager.GetString("journal.0046", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter l&apos;action.
        /// </summary>
        public static string journal_0047 {
            get {
                return ResourceManager.GetString("journal.0047", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir note.
        /// </summary>
        public static string journal_0048 {
            get {
                return ResourceManager.GetString("journal.0048", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la dernière note.
        /// </summary>
        public static string journal_0049 {
            get {
                return ResourceManager.GetString("journal.0049", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de serializer en XML le PolicyInfo.
        /// </summary>
        public static string journal_0050 {
            get {
                return ResourceManager.GetString("journal.0050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver l&apos;altération.
        /// </summary>
        public static string journal_0051 {
            get {
                return ResourceManager.GetString("journal.0051", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le ANIÉ dans NoProtections.
        /// </summary>
        public static string journal_0052 {
            get {
                return ResourceManager.GetString("journal.0052", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la police d&apos;assurance.
        /// </summary>
        public static string journal_0053 {
            get {
                return ResourceManager.GetString("journal.0053", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la protection.
        /// </summary>
        public static string journal_0054 {
            get {
                return ResourceManager.GetString("journal.0054", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la nouvelle protection.
        /// </summary>
        public static string journal_0055 {
            get {
                return ResourceManager.GetString("journal.0055", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UpCustId manquant.
        /// </summary>
        public static string journal_0056 {
            get {
                return ResourceManager.GetString("journal.0056", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le UpPlanId correspondant.
        /// </summary>
        public static string journal_0057 {
            get {
                return ResourceManager.GetString("journal.0057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le client.
        /// </summary>
        public static string journal_0058 {
            get {
                return ResourceManager.GetString("journal.0058", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le ancien ANIÉ dans NoProtections.
        /// </summary>
        public static string journal_0059 {
            get {
                return ResourceManager.GetString("journal.0059", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le nouveau ANIÉ dans NoProtections.
        /// </summary>
        public static string journal_0060 {
            get {
                return ResourceManager.GetString("journal.0060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter l&apos;action.
        /// </summary>
        public static string journal_0061 {
            get {
                return ResourceManager.GetString("journal.0061", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la police.
        /// </summary>
        public static string journal_0062 {
            get {
                return ResourceManager.GetString("journal.0062", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le Uppplanid dans UP. (PlanGetProtections).
        /// </summary>
        public static string journal_0063 {
            get {
                return ResourceManager.GetString("journal.0063", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la protection dans Up. (ProtectionGetInfo).
        /// </summary>
        public static string journal_0064 {
            get {
                return ResourceManager.GetString("journal.0064", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la protection indemnitaire dans Up. (ProtectionGetInfo).
        /// </summary>
        public static string journal_0065 {
            get {
                return ResourceManager.GetString("journal.0065", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir description des protections dans Up. (ProtectionGetDescriptionOption).
        /// </summary>
        public static string journal_0066 {
            get {
                return ResourceManager.GetString("journal.0066", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir type de risque dans Up. (PlanGetDetailInfo).
        /// </summary>
        public static string journal_0067 {
            get {
                return ResourceManager.GetString("journal.0067", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la justification.
        /// </summary>
        public static string journal_0068 {
            get {
                return ResourceManager.GetString("journal.0068", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de générer les exclusions du risque.
        /// </summary>
        public static string journal_0069 {
            get {
                return ResourceManager.GetString("journal.0069", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramètre meta est requis.
        /// </summary>
        public static string journal_0070 {
            get {
                return ResourceManager.GetString("journal.0070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La matrice est introuvable.
        /// </summary>
        public static string journal_0071 {
            get {
                return ResourceManager.GetString("journal.0071", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver l&apos;altération.
        /// </summary>
        public static string journal_0072 {
            get {
                return ResourceManager.GetString("journal.0072", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver la couverture de l&apos;altération.
        /// </summary>
        public static string journal_0073 {
            get {
                return ResourceManager.GetString("journal.0073", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UpCustomerSuspendDate doit être calculé en fonction de WorkStoppageDate.
        /// </summary>
        public static string journal_0074 {
            get {
                return ResourceManager.GetString("journal.0074", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la date de suspension pour un invalidité totale.
        /// </summary>
        public static string journal_0075 {
            get {
                return ResourceManager.GetString("journal.0075", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le UsualCoverageDate.
        /// </summary>
        public static string journal_0076 {
            get {
                return ResourceManager.GetString("journal.0076", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le ouvergure.
        /// </summary>
        public static string journal_0077 {
            get {
                return ResourceManager.GetString("journal.0077", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver de protection liée à l&apos;atteinte.
        /// </summary>
        public static string journal_0078 {
            get {
                return ResourceManager.GetString("journal.0078", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir la CDP.
        /// </summary>
        public static string journal_0079 {
            get {
                return ResourceManager.GetString("journal.0079", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver les regles mensuelles.
        /// </summary>
        public static string journal_0080 {
            get {
                return ResourceManager.GetString("journal.0080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir l&apos;ajustement de retour.
        /// </summary>
        public static string journal_0081 {
            get {
                return ResourceManager.GetString("journal.0081", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver l&apos;atteinte.
        /// </summary>
        public static string journal_0082 {
            get {
                return ResourceManager.GetString("journal.0082", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de calculer le furniture.
        /// </summary>
        public static string journal_0083 {
            get {
                return ResourceManager.GetString("journal.0083", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de calculer le Refund.
        /// </summary>
        public static string journal_0084 {
            get {
                return ResourceManager.GetString("journal.0084", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;obtenir le vigueur de la protection.
        /// </summary>
        public static string journal_0085 {
            get {
                return ResourceManager.GetString("journal.0085", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de calculer la protection FOD.
        /// </summary>
        public static string journal_0086 {
            get {
                return ResourceManager.GetString("journal.0086", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de calculer la protection.
        /// </summary>
        public static string journal_0087 {
            get {
                return ResourceManager.GetString("journal.0087", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de valider la couverture.
        /// </summary>
        public static string journal_0088 {
            get {
                return ResourceManager.GetString("journal.0088", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le taux.
        /// </summary>
        public static string journal_0089 {
            get {
                return ResourceManager.GetString("journal.0089", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de les informations du produit.
        /// </summary>
        public static string journal_0090 {
            get {
                return ResourceManager.GetString("journal.0090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de calculer le montant du produit.
        /// </summary>
        public static string journal_0091 {
            get {
                return ResourceManager.GetString("journal.0091", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Recherche une chaîne localisée semblable à Impossible de calculer la date.
        /// </summary>
        public static string journal_0092 {
            get {
                return ResourceManager.GetString("journal.0092", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de générer le texte descriptif de la protection.
        /// </summary>
        public static string journal_0093 {
            get {
                return ResourceManager.GetString("journal.0093", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de trouver le nombre de mois.
        /// </summary>
        public static string journal_0094 {
            get {
                return ResourceManager.GetString("journal.0094", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de calculer le furniture.
        /// </summary>
        public static string journal_0095 {
            get {
                return ResourceManager.GetString("journal.0095", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La police n&apos;a pas de protection de type atteinte.
        /// </summary>
        public static string journal_0096 {
            get {
                return ResourceManager.GetString("journal.0096", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;altération n&apos;a pas de couverture.
        /// </summary>
        public static string journal_0097 {
            get {
                return ResourceManager.GetString("journal.0097", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un problème est survenu lors de la récupération du StringConnection dans le fichier de configuration.
        /// </summary>
        public static string journal_0098 {
            get {
                return ResourceManager.GetString("journal.0098", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un problème est survenu lors de la récupération du IP de la machine qui exécute ce service.
        /// </summary>
        public static string journal_0099 {
            get {
                return ResourceManager.GetString("journal.0099", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un problème est survenu lors la récupération des répertoires des images des documents.
        /// </summary>
        public static string journal_0100 {
            get {
                return ResourceManager.GetString("journal.0100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un problème est survenu lors de l&apos;exécution de la méthode Initialiser.
        /// </summary>
        public static string journal_0101 {
            get {
                return ResourceManager.GetString("journal.0101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un problème est survenu les informations de la police d&apos;assurance.
        /// </summary>
        public static string journal_0102 {
            get {
                return ResourceManager.GetString("journal.0102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un problème est survenu lors de l&apos;obtention de DocColdev dans la méthode ObtenirPoliceAssuranceParNumero.
        /// </summary>
        public static string journal_0103 {
            get {
                return ResourceManager.GetString("journal.0103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesAtteintesRecommandees - La protection periss n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0105 {
            get {
                return ResourceManager.GetString("journal.0105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesAtteintesRecommandees - La protection periss Date n&apos;a pas été trouvée.
        /// </summary>
        public static string journal_0106 {
            get {
                return ResourceManager.GetString("journal.0106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue dans la méthode ObtenirLstCouverturesAtteintesRecommandees - Dans le calcul du respect du délai de la date hors délace.
        /// </summary>
        public static string journal_0107 {
            get {
                return ResourceManager.GetString("journal.0107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La méthode ObtenirLstCouverturesAtteintesRecommandees - La protection est téléguidée.
        /// </summary>
        public static string journal_0108 {
            get {
                return ResourceManager.GetString("journal.0108", resourceCulture);
            }
        }
    }
}
