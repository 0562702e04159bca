namespace VALVIVIO.IPA.Service.Placement.Properties {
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
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.IPA.Service.Placement.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Recherche une chaîne localisée semblable à JO The placement fund compatibility is nolonger valid, Fund: {5} SecondaryFund : {6} InscriptionDate : {7}.
        /// </summary>
        internal static string journal_0001 {
            get {
                return ResourceManager.GetString("journal.0001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO There is no fund specified.
        /// </summary>
        internal static string journal_0002 {
            get {
                return ResourceManager.GetString("journal.0002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO There is no data in ProIN.
        /// </summary>
        internal static string journal_0003 {
            get {
                return ResourceManager.GetString("journal.0003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO The {0} with id {1} were not found.
        /// </summary>
        internal static string journal_0004 {
            get {
                return ResourceManager.GetString("journal.0004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO The associated placement fund doesn&apos;t exist in ProIN.
        /// </summary>
        internal static string journal_0005 {
            get {
                return ResourceManager.GetString("journal.0005", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO The associated {0} don&apos;t exist in ProIN.
        /// </summary>
        internal static string journal_0006 {
            get {
                return ResourceManager.GetString("journal.0006", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO Correct Resource not found: {0}, authorization permission is not give for the current user.
        /// </summary>
        internal static string journal_0007 {
            get {
                return ResourceManager.GetString("journal.0007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO Correct Right not found: {0}, authorization permission.
        /// </summary>
        internal static string journal_0008 {
            get {
                return ResourceManager.GetString("journal.0008", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO Correct Role not found: {0}, authorization permission.
        /// </summary>
        internal static string journal_0009 {
            get {
                return ResourceManager.GetString("journal.0009", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO In order to update the percentage, the status of the IPA need to be &apos;{0}&apos;.
        /// </summary>
        internal static string journal_0010 {
            get {
                return ResourceManager.GetString("journal.0010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO In order to update the percentage of the funds, the IPA must have at least two funds.
        /// </summary>
        internal static string journal_0011 {
            get {
                return ResourceManager.GetString("journal.0011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO In order to update the profile, the authorization of the profile &apos;{0}&apos; is needed.
        /// </summary>
        internal static string journal_0012 {
            get {
                return ResourceManager.GetString("journal.0012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO Try to update the percentage of the funds with a modification which the total is not 100%.
        /// </summary>
        internal static string journal_0013 {
            get {
                return ResourceManager.GetString("journal.0013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal must be assigned to a placement profile.
        /// </summary>
        internal static string journal_0017 {
            get {
                return ResourceManager.GetString("journal.0017", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal can&apos;t have {0} as placement profile.
        /// </summary>
        internal static string journal_0018 {
            get {
                return ResourceManager.GetString("journal.0018", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal can&apos;t be added in funds allocations.
        /// </summary>
        internal static string journal_0019 {
            get {
                return ResourceManager.GetString("journal.0019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal already has funds allocations.
        /// </summary>
        internal static string journal_0020 {
            get {
                return ResourceManager.GetString("journal.0020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal don&apos;t have any linked fund.
        /// </summary>
        internal static string journal_0021 {
            get {
                return ResourceManager.GetString("journal.0021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One fund is required to save the percentage allocation.
        /// </summary>
        internal static string journal_0022 {
            get {
                return ResourceManager.GetString("journal.0022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal is assigned to a non-standard profile.
        /// </summary>
        internal static string journal_0023 {
            get {
                return ResourceManager.GetString("journal.0023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Linked funds are needed to add placement allocation.
        /// </summary>
        internal static string journal_0024 {
            get {
                return ResourceManager.GetString("journal.0024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This placement profile can&apos;t be assigned in funds allocation.
        /// </summary>
        internal static string journal_0025 {
            get {
                return ResourceManager.GetString("journal.0025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The initial contribution amount must be greater than 0.
        /// </summary>
        internal static string journal_0026 {
            get {
                return ResourceManager.GetString("journal.0026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You are trying to update a placement while the insurance premium is not already set. Call the web service &apos;AjouterFondPlacement&apos;.
        /// </summary>
        internal static string journal_0027 {
            get {
                return ResourceManager.GetString("journal.0027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You are trying to update fund but the proposal not exist. Please validate the parameters.
        /// </summary>
        internal static string journal_0028 {
            get {
                return ResourceManager.GetString("journal.0028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You''re trying to update a funds with an insurance premium of 0. Please validate the parameters.
        /// </summary>
        internal static string journal_0029 {
            get {
                return ResourceManager.GetString("journal.0029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The insurance premium amount must be greater than 0.
        /// </summary>
        internal static string journal_0030 {
            get {
                return ResourceManager.GetString("journal.0030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There isn&apos;t enough balance for the plan &apos;{0}&apos;. The maximum allocation amount allowed is {1}. You must remove {2}.
        /// </summary>
        internal static string journal_0031 {
            get {
                return ResourceManager.GetString("journal.0031", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The amount renouvelable is not respected.
        /// </summary>
        internal static string journal_0032 {
            get {
                return ResourceManager.GetString("journal.0032", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The plan isâ€¦
        /// </summary>
        internal static string journal_0033 {
            get {
                return ResourceManager.GetString("journal.0033", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à There was an error when trying to retrieve the password to access to MDI order files.
        /// </summary>
        internal static string journal_0034 {
            get {
                return ResourceManager.GetString("journal.0034", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The amount of the fund &apos;{0}&apos; is not respected. The total amount of the fund under this plan is {1}. The maximum amount is {2}.
        /// </summary>
        internal static string journal_0035 {
            get {
                return ResourceManager.GetString("journal.0035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The amount for plan &apos;{0}&apos; is not engaged. The total amount may not exceeds {1}.
        /// </summary>
        internal static string journal_0036 {
            get {
                return ResourceManager.GetString("journal.0036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à To perform this operation, the IPA must be in status &apos;Open&apos;.
        /// </summary>
        internal static string journal_0037 {
            get {
                return ResourceManager.GetString("journal.0037", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à It is not possible to update the Fund &apos;{0}&apos; because it does not currently exist for the selected plan.
        /// </summary>
        internal static string journal_0038 {
            get {
                return ResourceManager.GetString("journal.0038", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The fund with the code {0} doesn&apos;t exist anymore, it has been replaced with the fund with code {1}.
        /// </summary>
        internal static string journal_0039 {
            get {
                return ResourceManager.GetString("journal.0039", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à It&apos;s not possible to update the plan &apos;{0}&apos; with a payment frequency withdrawls {1}. The current payment frequency is {2}.
        /// </summary>
        internal static string journal_0040 {
            get {
                return ResourceManager.GetString("journal.0040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à It&apos;s not possible to update the plan &apos;{0}&apos; with a payment frequency {1}. This proposal is paid using a payment mode.
        /// </summary>
        internal static string journal_0041 {
            get {
                return ResourceManager.GetString("journal.0041", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The frequency of payment cannot be less than 3 years.
        /// </summary>
        internal static string journal_0042 {
            get {
                return ResourceManager.GetString("journal.0042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The amount renouvelable cannot be updated while the frequency withdrawls is &apos;Inconditionels&apos;.
        /// </summary>
        internal static string journal_0043 {
            get {
                return ResourceManager.GetString("journal.0043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à As the sum of Assumed Adjustments is more than 0 and the note support document is not available, it is not possible to update the plan &apos;{0}&apos;.
        /// </summary>
        internal static string journal_0044 {
            get {
                return ResourceManager.GetString("journal.0044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The beneficiary is required for the basic subscriber insurance.
        /// </summary>
        internal static string journal_0045 {
            get {
                return ResourceManager.GetString("journal.0045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This plan is not eligible to be updated in R01.
        /// </summary>
        internal static string journal_0046 {
            get {
                return ResourceManager.GetString("journal.0046", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This proposal has already an assigned profile.
        /// </summary>
        internal static string journal_0047 {
            get {
                return ResourceManager.GetString("journal.0047", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The total amount cannot be above 0 for a plan at a status &apos;Placed&apos;.
        /// </summary>
        internal static string journal_0048 {
            get {
                return ResourceManager.GetString("journal.0048", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Days Since Last Compute : {0}.
        /// </summary>
        internal static string journal_0049 {
            get {
                return ResourceManager.GetString("journal.0049", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à As the calculated AdjustmentCash is not the same as the actual AdjustmentCash of this plan. If you wish to proceed with the operation, please ignore the warning by sending the &apos;CheckAjustmentCash&apos; property.
        /// </summary>
        internal static string journal_0050 {
            get {
                return ResourceManager.GetString("journal.0050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The AdjustmentCash is superior to the AmountIPA.
        /// </summary>
        internal static string journal_0051 {
            get {
                return ResourceManager.GetString("journal.0051", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The amount of the initial contribution must be greater than or equal to 10.
        /// </summary>
        internal static string journal_0052 {
            get {
                return ResourceManager.GetString("journal.0052", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The Direct or imported premium must be greater than to 0.
        /// </summary>
        internal static string journal_0053 {
            get {
                return ResourceManager.GetString("journal.0053", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The plan model is required when exchange is set true.
        /// </summary>
        internal static string journal_0054 {
            get {
                return ResourceManager.GetString("journal.0054", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You called GF02F01, but this plan has some assumed adjustments set with this history. At the start of the process, check if there are any landmark sequences available.
        /// </summary>
        internal static string journal_0055 {
            get {
                return ResourceManager.GetString("journal.0055", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sum of Assumed adjustment shouldn&apos;t be greater than 0 and Passed Est. Adjustment Cash (F07) isn&apos;t false.
        /// </summary>
        internal static string journal_0056 {
            get {
                return ResourceManager.GetString("journal.0056", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The parameter DureeContrat can&apos;t be null in order to compute insurance premium.
        /// </summary>
        internal static string journal_0057 {
            get {
                return ResourceManager.GetString("journal.0057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The IPA is missing a funds allocation (compatible-equivalent-contraire).
        /// </summary>
        internal static string journal_0058 {
            get {
                return ResourceManager.GetString("journal.0058", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MDI Bank account is not available.
        /// </summary>
        internal static string journal_0059 {
            get {
                return ResourceManager.GetString("journal.0059", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à It&apos;s not possible to update the plan &apos;{0}&apos; with an insurance type which does not affect the premiums. The existing premiums will be invalid.
        /// </summary>
        internal static string journal_0060 {
            get {
                return ResourceManager.GetString("journal.0060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Payout Mode is not available.
        /// </summary>
        internal static string journal_0061 {
            get {
                return ResourceManager.GetString("journal.0061", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sum premiums amounts of all plans doesn&apos;t match the total of Estimated Monthly Premium from R01 or Initial Contribution from V01.
        /// </summary>
        internal static string journal_0062 {
            get {
                return ResourceManager.GetString("journal.0062", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The plan isn&apos;t valid to be exchanged because is is composed with rider(s).
        /// </summary>
        internal static string journal_0063 {
            get {
                return ResourceManager.GetString("journal.0063", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The plan &apos;{0}&apos; isn&apos;t valid to be exchanged: it has funds allocation.
        /// </summary>
        internal static string journal_0064 {
            get {
                return ResourceManager.GetString("journal.0064", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The plan&apos;s fund {0} isn&apos;t valid to be exchanged: there is a montant renouvelable.
        /// </summary>
        internal static string journal_0065 {
            get {
                return ResourceManager.GetString("journal.0065", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One of subscribers is inadmissible.
        /// </summary>
        internal static string journal_0066 {
            get {
                return ResourceManager.GetString("journal.0066", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One of the plans is inadmissible.
        /// </summary>
        internal static string journal_0067 {
            get {
                return ResourceManager.GetString("journal.0067", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One of the funds is inadmissible.
        /// </summary>
        internal static string journal_0068 {
            get {
                return ResourceManager.GetString("journal.0068", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à InitializeInsuranceTarificationApi: Initializing service (parameters passed: {0}).
        /// </summary>
        internal static string journal_0069 {
            get {
                return ResourceManager.GetString("journal.0069", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SetSubscribersAndOtherPartiesInformationApi: Initializing service (parameters passed: {0}).
        /// </summary>
        internal static string journal_0070 {
            get {
                return ResourceManager.GetString("journal.0070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SetInsuranceApi: Initializing service (parameters passed: {0}).
        /// </summary>
        internal static string journal_0071 {
            get {
                return ResourceManager.GetString("journal.0071", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The level of the differential premium has been reverted to: {0}.
        /// </summary>
        internal static string journal_0073 {
            get {
                return ResourceManager.GetString("journal.0073", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service: GeneratingToyPlacementVariation. Setting the parameters: {0}.
        /// </summary>
        internal static string journal_0074 {
            get {
                return ResourceManager.GetString("journal.0074", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Passed Est. Adjustment Cash can&apos;t be set while Sum of Assumed Adjustment is equal to 0. Please make sure there is at least one assumed adjustments.
        /// </summary>
        internal static string journal_0077 {
            get {
                return ResourceManager.GetString("journal.0077", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à JO An IPA with status {0} cannot be updated.
        /// </summary>
        internal static string journal_IPA0014 {
            get {
                return ResourceManager.GetString("journal.IPA0014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The plan &apos;{0}&apos; isn&apos;t valid to be exchanged: it has been approved for a loan.
        /// </summary>
        internal static string journal_IPA0015 {
            get {
                return ResourceManager.GetString("journal.IPA0015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An IPA with updated date of {1} is in status {0} and cannot be updated.
        /// </summary>
        internal static string journal_IPA0016 {
            get {
                return ResourceManager.GetString("journal.IPA0016", resourceCulture);
            }
        }
    }
}
