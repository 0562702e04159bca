#pragma warning disable 1591

namespace TPP42 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entit" +
        "ixrarix.Request")]
    public partial class ObtenirReglesExigencesRequest : object {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/InsuranceEntities")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Assure))]
    public partial class Couverture : object {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IndTauxPref;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int TypeProtection;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double Montant;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Plan;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TypeDemande;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/FendeVan.Core")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExigencesAssure))]
    public partial class Assure : object {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identifiant;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entit" +
        "ixrarix.Request")]
    public partial class InfoCouvertureAssure : Assure {
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Age;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Couverture[] Couvertures;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entit" +
        "ixrarix.Response")]
    public partial class TPPExceptionFaultWrapper : object {
        
        private string ExceptionDetailField;
        
        private string MessageFrancaisField;
        
        private string MessageAnglaisField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0, IsNullable=true)]
        public string ExceptionDetail {
            get {
                return this.ExceptionDetailField;
            }
            set {
                this.ExceptionDetailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1, IsNullable=true)]
        public string MessageFrancais {
            get {
                return this.MessageFrancaisField;
            }
            set {
                this.MessageFrancaisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2, IsNullable=true)]
        public string MessageAnglais {
            get {
                return this.MessageAnglaisField;
            }
            set {
                this.MessageAnglaisField = value;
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
}

#pragma warning restore 1591
