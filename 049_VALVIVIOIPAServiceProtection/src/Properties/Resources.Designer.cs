namespace VALVIVIO.IPA.Service.Protection.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIVIO.IPA.Service.Protection.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string journal_0042
        {
            get
            {
                return ResourceManager.GetString("journal.0042", resourceCulture);
            }
        }

        internal static string journal_0045
        {
            get
            {
                return ResourceManager.GetString("journal.0045", resourceCulture);
            }
        }

        internal static string journal_0046
        {
            get
            {
                return ResourceManager.GetString("journal.0046", resourceCulture);
            }
        }

        internal static string journal_0043
        {
            get
            {
                return ResourceManager.GetString("journal.0043", resourceCulture);
            }
        }

        internal static string journal_0044
        {
            get
            {
                return ResourceManager.GetString("journal.0044", resourceCulture);
            }
        }

        internal static string journal_0047
        {
            get
            {
                return ResourceManager.GetString("journal.0047", resourceCulture);
            }
        }

        internal static string journal_0048
        {
            get
            {
                return ResourceManager.GetString("journal.0048", resourceCulture);
            }
        }

        internal static string journal_0049
        {
            get
            {
                return ResourceManager.GetString("journal.0049", resourceCulture);
            }
        }

        internal static string journal_0050
        {
            get
            {
                return ResourceManager.GetString("journal.0050", resourceCulture);
            }
        }

        internal static string journal_0051
        {
            get
            {
                return ResourceManager.GetString("journal.0051", resourceCulture);
            }
        }

        internal static string journal_0052
        {
            get
            {
                return ResourceManager.GetString("journal.0052", resourceCulture);
            }
        }

        internal static string journal_0053
        {
            get
            {
                return ResourceManager.GetString("journal.0053", resourceCulture);
            }
        }

        internal static string journal_0054
        {
            get
            {
                return ResourceManager.GetString("journal.0054", resourceCulture);
            }
        }

        internal static string journal_0055
        {
            get
            {
                return ResourceManager.GetString("journal.0055", resourceCulture);
            }
        }

        internal static string journal_0122
        {
            get
            {
                return ResourceManager.GetString("journal.0122", resourceCulture);
            }
        }

        internal static string journal_IPA0014
        {
            get
            {
                return ResourceManager.GetString("journal.IPA0014", resourceCulture);
            }
        }

        internal static string journal_IPA0015
        {
            get
            {
                return ResourceManager.GetString("journal.IPA0015", resourceCulture);
            }
        }

        internal static string journal_IPA0016
        {
            get
            {
                return ResourceManager.GetString("journal.IPA0016", resourceCulture);
            }
        }

        internal static string message_IPA0001
        {
            get {
                return ResourceManager.GetString("message.IPA0001", resourceCulture);
            }
        }
        
        internal static string message_IPA0002 {
            get {
                return ResourceManager.GetString("message.IPA0002", resourceCulture);
            }
        }
        
        internal static string message_IPA0003 {
            get {
                return ResourceManager.GetString("message.IPA0003", resourceCulture);
            }
        }
        
        internal static string message_IPA0004 {
            get {
                return ResourceManager.GetString("message.IPA0004", resourceCulture);
            }
        }
        
        internal static string message_IPA0005 {
            get {
                return ResourceManager.GetString("message.IPA0005", resourceCulture);
            }
        }
        
        internal static string message_IPA0006 {
            get {
                return ResourceManager.GetString("message.IPA0006", resourceCulture);
            }
        }
        
        internal static string message_IPA0007 {
            get {
                return ResourceManager.GetString("message.IPA0007", resourceCulture);
            }
        }
        
        internal static string message_IPA0008 {
            get {
                return ResourceManager.GetString("message.IPA0008", resourceCulture);
            }
        }
        
        internal static string message_IPA0009 {
            get {
                return ResourceManager.GetString("message.IPA0009", resourceCulture);
            }
        }
        
        internal static string message_IPA0010 {
            get {
                return ResourceManager.GetString("message.IPA0010", resourceCulture);
            }
        }
        
        internal static string message_IPA0011 {
            get {
                return ResourceManager.GetString("message.IPA0011", resourceCulture);
            }
        }
        
        internal static string message_IPA0012 {
            get {
                return ResourceManager.GetString("message.IPA0012", resourceCulture);
            }
        }
        
        internal static string message_IPA0013 {
            get {
                return ResourceManager.GetString("message.IPA0013", resourceCulture);
            }
        }
        
        internal static string message_IPA0014 {
            get {
                return ResourceManager.GetString("message.IPA0014", resourceCulture);
            }
        }

        internal static string message_IPA0015
        {
            get
            {
                return ResourceManager.GetString("message.IPA0015", resourceCulture);
            }
        }

        internal static string message_IPA0016
        {
            get
            {
                return ResourceManager.GetString("message.IPA0016", resourceCulture);
            }
        }

        internal static string message_IPA0017
        {
            get
            {
                return ResourceManager.GetString("message.IPA0017", resourceCulture);
            }
        }

        internal static string message_IPA0018
        {
            get
            {
                return ResourceManager.GetString("message.IPA0018", resourceCulture);
            }
        }

        internal static string message_IPA0019
        {
            get
            {
                return ResourceManager.GetString("message.IPA0019", resourceCulture);
            }
        }

        internal static string message_IPA0020
        {
            get
            {
                return ResourceManager.GetString("message.IPA0020", resourceCulture);
            }
        }

        internal static string message_IPA0021
        {
            get
            {
                return ResourceManager.GetString("message.IPA0021", resourceCulture);
            }
        }

        internal static string message_IPA0022
        {
            get
            {
                return ResourceManager.GetString("message.IPA0022", resourceCulture);
            }
        }

        internal static string message_IPA0023
        {
            get
            {
                return ResourceManager.GetString("message.IPA0023", resourceCulture);
            }
        }

        internal static string message_IPA0024
        {
            get
            {
                return ResourceManager.GetString("message.IPA0024", resourceCulture);
            }
        }

        internal static string message_IPA0024_annuler
        {
            get
            {
                return ResourceManager.GetString("message.IPA0024.annuler", resourceCulture);
            }
        }

        internal static string message_IPA0024_non
        {
            get
            {
                return ResourceManager.GetString("message.IPA0024.non", resourceCulture);
            }
        }

        internal static string message_IPA0024_oui
        {
            get
            {
                return ResourceManager.GetString("message.IPA0024.oui", resourceCulture);
            }
        }

        internal static string message_IPA0025
        {
            get
            {
                return ResourceManager.GetString("message.IPA0025", resourceCulture);
            }
        }

        internal static string message_IPA0026
        {
            get
            {
                return ResourceManager.GetString("message.IPA0026", resourceCulture);
            }
        }

        internal static string message_IPA0026_non
        {
            get
            {
                return ResourceManager.GetString("message.IPA0026.non", resourceCulture);
            }
        }

        internal static string message_IPA0026_oui
        {
            get
            {
                return ResourceManager.GetString("message.IPA0026.oui", resourceCulture);
            }
        }

        internal static string message_IPA0027
        {
            get
            {
                return ResourceManager.GetString("message.IPA0027", resourceCulture);
            }
        }

        internal static string message_IPA0027_non
        {
            get
            {
                return ResourceManager.GetString("message.IPA0027.non", resourceCulture);
            }
        }

        internal static string message_IPA0027_oui
        {
            get
            {
                return ResourceManager.GetString("message.IPA0027.oui", resourceCulture);
            }
        }

        internal static string message_IPA0028
        {
            get
            {
                return ResourceManager.GetString("message.IPA0028", resourceCulture);
            }
        }

        internal static string message_IPA0029
        {
            get
            {
                return ResourceManager.GetString("message.IPA0029", resourceCulture);
            }
        }

        internal static string message_IPA0030_EPI
        {
            get
            {
                return ResourceManager.GetString("message.IPA0030.EPI", resourceCulture);
            }
        }

        internal static string message_IPA0030_FR
        {
            get
            {
                return ResourceManager.GetString("message.IPA0030.FR", resourceCulture);
            }
        }

        internal static string message_IPA0030_GA
        {
            get
            {
                return ResourceManager.GetString("message.IPA0030.GA", resourceCulture);
            }
        }

        internal static string message_IPA0030_MMA
        {
            get
            {
                return ResourceManager.GetString("message.IPA0030.MMA", resourceCulture);
            }
        }

        internal static string message_IPA0030_MU
        {
            get
            {
                return ResourceManager.GetString("message.IPA0030.MU", resourceCulture);
            }
        }

        internal static string message_IPA0031
        {
            get
            {
                return ResourceManager.GetString("message.IPA0031", resourceCulture);
            }
        }

        internal static string message_IPA0032
        {
            get
            {
                return ResourceManager.GetString("message.IPA0032", resourceCulture);
            }
        }

        internal static string message_IPA0032_non
        {
            get
            {
                return ResourceManager.GetString("message.IPA0032.non", resourceCulture);
            }
        }

        internal static string message_IPA0032_oui
        {
            get
            {
                return ResourceManager.GetString("message.IPA0032.oui", resourceCulture);
            }
        }

        internal static string message_IPA0032_plus
        {
            get
            {
                return ResourceManager.GetString("message.IPA0032.plus", resourceCulture);
            }
        }

        internal static string message_IPA0033
        {
            get
            {
                return ResourceManager.GetString("message.IPA0033", resourceCulture);
            }
        }

        internal static string message_IPA0034
        {
            get
            {
                return ResourceManager.GetString("message.IPA0034", resourceCulture);
            }
        }

        internal static string message_IPA0035
        {
            get
            {
                return ResourceManager.GetString("message.IPA0035", resourceCulture);
            }
        }

        internal static string message_IPA0036
        {
            get
            {
                return ResourceManager.GetString("message.IPA0036", resourceCulture);
            }
        }

        internal static string message_IPA0036_non
        {
            get
            {
                return ResourceManager.GetString("message.IPA0036.non", resourceCulture);
            }
        }

        internal static string message_IPA0036_oui
        {
            get
            {
                return ResourceManager.GetString("message.IPA0036.oui", resourceCulture);
            }
        }

        internal static string message_IPA0037
        {
            get
            {
                return ResourceManager.GetString("message.IPA0037", resourceCulture);
            }
        }

        internal static string message_IPA0038
        {
            get
            {
                return ResourceManager.GetString("message.IPA0038", resourceCulture);
            }
        }

        internal static string message_IPA0039
        {
            get
            {
                return ResourceManager.GetString("message.IPA0039", resourceCulture);
            }
        }

        internal static string message_IPA0040
        {
            get
            {
                return ResourceManager.GetString("message.IPA0040", resourceCulture);
            }
        }

        internal static string message_IPA0041
        {
            get
            {
                return ResourceManager.GetString("message.IPA0041", resourceCulture);
            }
        }

        internal static string message_IPA0042
        {
            get
            {
                return ResourceManager.GetString("message.IPA0042", resourceCulture);
            }
        }

        internal static string message_IPA0043
        {
            get
            {
                return ResourceManager.GetString("message.IPA0043", resourceCulture);
            }
        }

        internal static string message_IPA0044
        {
            get
            {
                return ResourceManager.GetString("message.IPA0044", resourceCulture);
            }
        }

        internal static string message_IPA0045
        {
            get
            {
                return ResourceManager.GetString("message.IPA0045", resourceCulture);
            }
        }

        internal static string message_IPA0046
        {
            get
            {
                return ResourceManager.GetString("message.IPA0046", resourceCulture);
            }
        }

        internal static string message_IPA0047
        {
            get
            {
                return ResourceManager.GetString("message.IPA0047", resourceCulture);
            }
        }

        internal static string message_IPA0048
        {
            get
            {
                return ResourceManager.GetString("message.IPA0048", resourceCulture);
            }
        }

        internal static string message_IPA0049
        {
            get
            {
                return ResourceManager.GetString("message.IPA0049", resourceCulture);
            }
        }

        internal static string message_IPA0050
        {
            get
            {
                return ResourceManager.GetString("message.IPA0050", resourceCulture);
            }
        }

        internal static string message_IPA0051
        {
            get
            {
                return ResourceManager.GetString("message.IPA0051", resourceCulture);
            }
        }

        internal static string message_IPA0052
        {
            get
            {
                return ResourceManager.GetString("message.IPA0052", resourceCulture);
            }
        }

        internal static string message_IPA0053
        {
            get
            {
                return ResourceManager.GetString("message.IPA0053", resourceCulture);
            }
        }

        internal static string message_IPA0054
        {
            get
            {
                return ResourceManager.GetString("message.IPA0054", resourceCulture);
            }
        }

        internal static string message_IPA0055
        {
            get
            {
                return ResourceManager.GetString("message.IPA0055", resourceCulture);
            }
        }

        internal static string message_IPA0056
        {
            get
            {
                return ResourceManager.GetString("message.IPA0056", resourceCulture);
            }
        }

        internal static string message_IPA0057
        {
            get
            {
                return ResourceManager.GetString("message.IPA0057", resourceCulture);
            }
        }

        internal static string message_IPA0058
        {
            get
            {
                return ResourceManager.GetString("message.IPA0058", resourceCulture);
            }
        }

        internal static string message_IPA0059
        {
            get
            {
                return ResourceManager.GetString("message.IPA0059", resourceCulture);
            }
        }

        internal static string message_IPA0060
        {
            get
            {
                return ResourceManager.GetString("message.IPA0060", resourceCulture);
            }
        }

        internal static string message_IPA0061
        {
            get
            {
                return ResourceManager.GetString("message.IPA0061", resourceCulture);
            }
        }

        internal static string message_IPA0062
        {
            get
            {
                return ResourceManager.GetString("message.IPA0062", resourceCulture);
            }
        }

        internal static string message_IPA0063
        {
            get
            {
                return ResourceManager.GetString("message.IPA0063", resourceCulture);
            }
        }

        internal static string message_IPA0064
        {
            get
            {
                return ResourceManager.GetString("message.IPA0064", resourceCulture);
            }
        }

        internal static string message_IPA0065
        {
            get
            {
                return ResourceManager.GetString("message.IPA0065", resourceCulture);
            }
        }

        internal static string message_IPA0066
        {
            get
            {
                return ResourceManager.GetString("message.IPA0066", resourceCulture);
            }
        }

        internal static string message_IPA0067
        {
            get
            {
                return ResourceManager.GetString("message.IPA0067", resourceCulture);
            }
        }

        internal static string message_IPA0068
        {
            get
            {
                return ResourceManager.GetString("message.IPA0068", resourceCulture);
            }
        }

        internal static string message_IPA0069
        {
            get
            {
                return ResourceManager.GetString("message.IPA0069", resourceCulture);
            }
        }

        internal static string message_IPA0070
        {
            get
            {
                return ResourceManager.GetString("message.IPA0070", resourceCulture);
            }
        }

        internal static string message_IPA0071
        {
            get
            {
                return ResourceManager.GetString("message.IPA0071", resourceCulture);
            }
        }

        internal static string message_IPA0072
        {
            get
            {
                return ResourceManager.GetString("message.IPA0072", resourceCulture);
            }
        }

        internal static string message_IPA0073
        {
            get
            {
                return ResourceManager.GetString("message.IPA0073", resourceCulture);
            }
        }
    }
}
