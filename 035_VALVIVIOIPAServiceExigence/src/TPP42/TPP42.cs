#pragma warning disable 1591

namespace TPP42 {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TPPExceptionFaultWrapper", Namespace="http://schemas.datacontract.org/2004/07/VALVIVIO.TPP.Commun")]
    public partial class TPPExceptionFaultWrapper : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class ObtenirReglesExigencesRequest {
        
        private string systemeField;
        
        private string ligneAffaireField;
        
        private string reseauField;
        
        private string typePreneurField;
        
        private InfoCouvertureAssure[] assuresField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Systeme {
            get {
                return this.systemeField;
            }
            set {
                this.systemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LigneAffaire {
            get {
                return this.ligneAffaireField;
            }
            set {
                this.ligneAffaireField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Reseau {
            get {
                return this.reseauField;
            }
            set {
                this.reseauField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TypePreneur {
            get {
                return this.typePreneurField;
            }
            set {
                this.typePreneurField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public InfoCouvertureAssure[] Assures {
            get {
                return this.assuresField;
            }
            set {
                this.assuresField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InfoCouvertureAssure))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExigencesAssure))]
    public abstract partial class Assure {
        
        private string identifiantField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identifiant {
            get {
                return this.identifiantField;
            }
            set {
                this.identifiantField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class InfoCouvertureAssure : Assure {
        
        private int ageField;

        private Couverture[] couverturesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Age {
            get {
                return this.ageField;
            }
            set {
                this.ageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public Couverture[] Couvertures {
            get {
                return this.couverturesField;
            }
            set {
                this.couverturesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class Couverture {
        
        private string typeProtectionField;
        
        private string planField;
        
        private string indTauxPrefField;
        
        private double montantField;
        
        private string typeDemandeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TypeProtection {
            get {
                return this.typeProtectionField;
            }
            set {
                this.typeProtectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Plan {
            get {
                return this.planField;
            }
            set {
                this.planField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string IndTauxPref {
            get {
                return this.indTauxPrefField;
            }
            set {
                this.indTauxPrefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double Montant {
            get {
                return this.montantField;
            }
            set {
                this.montantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TypeDemande {
            get {
                return this.typeDemandeField;
            }
            set {
                this.typeDemandeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class ExigencesAssure : Assure {
        
        private Exigence[] exigencesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public Exigence[] Exigences {
            get {
                return this.exigencesField;
            }
            set {
                this.exigencesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class Police {
        
        private Exigence[] exigencesField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public Exigence[] Exigences {
            get {
                return this.exigencesField;
            }
            set {
                this.exigencesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class Exigence {
        
        private string typeExigenceField;
        
        private string codeExigenceVALVIVIOField;
        
        private string codeExigenceAcordField;
        
        private bool exigenceInterneField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TypeExigence {
            get {
                return this.typeExigenceField;
            }
            set {
                this.typeExigenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CodeExigenceVALVIVIO {
            get {
                return this.codeExigenceVALVIVIOField;
            }
            set {
                this.codeExigenceVALVIVIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CodeExigenceAcord {
            get {
                return this.codeExigenceAcordField;
            }
            set {
                this.codeExigenceAcordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ExigenceInterne {
            get {
                return this.exigenceInterneField;
            }
            set {
                this.exigenceInterneField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02")]
    public partial class ObtenirReglesExigencesResponse {
        
        private string codeAdmissibiliteField;
        
        private ExigencesAssure[] assuresField;
        
        private Police policeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CodeAdmissibilite {
            get {
                return this.codeAdmissibiliteField;
            }
            set {
                this.codeAdmissibiliteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public ExigencesAssure[] Assures {
            get {
                return this.assuresField;
            }
            set {
                this.assuresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Police Police {
            get {
                return this.policeField;
            }
            set {
                this.policeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02", ConfigurationName="TPP42.IGestionReglesExigences")]
    public interface IGestionReglesExigences {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02/IGestionReglesExigences/Obte" +
            "nirReglesExigences", ReplyAction="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02/IGestionReglesExigences/Obte" +
            "nirReglesExigencesResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Assure))]
        [System.ServiceModel.FaultContractAttribute(typeof(TPPExceptionFaultWrapper), Action="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02/IGestionReglesExigences/Obte" +
            "nirReglesExigencesTPPExceptionFaultWrapperFault", Name="TPPExceptionFaultWrapper", Namespace="http://schemas.datacontract.org/2004/07/VALVIVIO.TPP.Commun")]
        ObtenirReglesExigencesResponse ObtenirReglesExigences(ObtenirReglesExigencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02/IGestionReglesExigences/Obte" +
            "nirReglesExigences", ReplyAction="urn:VALVIVIO/WebService/TPP/GestionReglesExigences/2016/02/IGestionReglesExigences/Obte" +
            "nirReglesExigencesResponse")]
        System.Threading.Tasks.Task<ObtenirReglesExigencesResponse> ObtenirReglesExigencesAsync(ObtenirReglesExigencesRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GestionReglesExigencesClient : System.ServiceModel.ClientBase<IGestionReglesExigences>, IGestionReglesExigences {
        
        public GestionReglesExigencesClient() {
        }
        
        public GestionReglesExigencesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GestionReglesExigencesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GestionReglesExigencesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GestionReglesExigencesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ObtenirReglesExigencesResponse ObtenirReglesExigences(ObtenirReglesExigencesRequest request) {
            return base.Channel.ObtenirReglesExigences(request);
        }
        
        public System.Threading.Tasks.Task<ObtenirReglesExigencesResponse> ObtenirReglesExigencesAsync(ObtenirReglesExigencesRequest request) {
            return base.Channel.ObtenirReglesExigencesAsync(request);
        }
    }
}

#pragma warning restore 1591
