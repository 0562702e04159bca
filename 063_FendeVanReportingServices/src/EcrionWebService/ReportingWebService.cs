namespace FendeVan.ReportingServices.EcrionWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RenderingParameters", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class RenderingParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private InputFormat InputFormatField;
        
        private OutputFormat OutputFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BaseUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputBytesIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputBytesIDField;
        
        private bool PreloadDocumentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TemplateSettings TemplateSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MiscellaneousSettings MiscellaneousSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private HtmlInputSettings HtmlInputSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RasterOutputSettings RasterOutputSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AFPOutputSettings AFPOutputSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PDFOutputSettings PDFOutputSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PrintOutputSettings PrintOutputSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private HtmlOutputSettings HtmlOutputSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MergeSettings MergeSettingsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public InputFormat InputFormat {
            get {
                return this.InputFormatField;
            }
            set {
                if ((this.InputFormatField.Equals(value) != true)) {
                    this.InputFormatField = value;
                    this.RaisePropertyChanged("InputFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public OutputFormat OutputFormat {
            get {
                return this.OutputFormatField;
            }
            set {
                if ((this.OutputFormatField.Equals(value) != true)) {
                    this.OutputFormatField = value;
                    this.RaisePropertyChanged("OutputFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string BaseUrl {
            get {
                return this.BaseUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseUrlField, value) != true)) {
                    this.BaseUrlField = value;
                    this.RaisePropertyChanged("BaseUrl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string InputBytesID {
            get {
                return this.InputBytesIDField;
            }
            set {
                if ((object.ReferenceEquals(this.InputBytesIDField, value) != true)) {
                    this.InputBytesIDField = value;
                    this.RaisePropertyChanged("InputBytesID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string OutputBytesID {
            get {
                return this.OutputBytesIDField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputBytesIDField, value) != true)) {
                    this.OutputBytesIDField = value;
                    this.RaisePropertyChanged("OutputBytesID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool PreloadDocument {
            get {
                return this.PreloadDocumentField;
            }
            set {
                if ((this.PreloadDocumentField.Equals(value) != true)) {
                    this.PreloadDocumentField = value;
                    this.RaisePropertyChanged("PreloadDocument");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public TemplateSettings TemplateSettings {
            get {
                return this.TemplateSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateSettingsField, value) != true)) {
                    this.TemplateSettingsField = value;
                    this.RaisePropertyChanged("TemplateSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public MiscellaneousSettings MiscellaneousSettings {
            get {
                return this.MiscellaneousSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.MiscellaneousSettingsField, value) != true)) {
                    this.MiscellaneousSettingsField = value;
                    this.RaisePropertyChanged("MiscellaneousSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public HtmlInputSettings HtmlInputSettings {
            get {
                return this.HtmlInputSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.HtmlInputSettingsField, value) != true)) {
                    this.HtmlInputSettingsField = value;
                    this.RaisePropertyChanged("HtmlInputSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public RasterOutputSettings RasterOutputSettings {
            get {
                return this.RasterOutputSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.RasterOutputSettingsField, value) != true)) {
                    this.RasterOutputSettingsField = value;
                    this.RaisePropertyChanged("RasterOutputSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public AFPOutputSettings AFPOutputSettings {
            get {
                return this.AFPOutputSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.AFPOutputSettingsField, value) != true)) {
                    this.AFPOutputSettingsField = value;
                    this.RaisePropertyChanged("AFPOutputSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public PDFOutputSettings PDFOutputSettings {
            get {
                return this.PDFOutputSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PDFOutputSettingsField, value) != true)) {
                    this.PDFOutputSettingsField = value;
                    this.RaisePropertyChanged("PDFOutputSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public PrintOutputSettings PrintOutputSettings {
            get {
                return this.PrintOutputSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PrintOutputSettingsField, value) != true)) {
                    this.PrintOutputSettingsField = value;
                    this.RaisePropertyChanged("PrintOutputSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public HtmlOutputSettings HtmlOutputSettings {
            get {
                return this.HtmlOutputSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.HtmlOutputSettingsField, value) != true)) {
                    this.HtmlOutputSettingsField = value;
                    this.RaisePropertyChanged("HtmlOutputSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public MergeSettings MergeSettings {
            get {
                return this.MergeSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.MergeSettingsField, value) != true)) {
                    this.MergeSettingsField = value;
                    this.RaisePropertyChanged("MergeSettings");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class TemplateSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerTemplateIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] TemplateStreamField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XSLTParametersField;
        
        private XsltEngine XSLTEngineField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LanguageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] LanguageStreamField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ServerTemplateID {
            get {
                return this.ServerTemplateIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerTemplateIDField, value) != true)) {
                    this.ServerTemplateIDField = value;
                    this.RaisePropertyChanged("ServerTemplateID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] TemplateStream {
            get {
                return this.TemplateStreamField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateStreamField, value) != true)) {
                    this.TemplateStreamField = value;
                    this.RaisePropertyChanged("TemplateStream");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string XSLTParameters {
            get {
                return this.XSLTParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.XSLTParametersField, value) != true)) {
                    this.XSLTParametersField = value;
                    this.RaisePropertyChanged("XSLTParameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public XsltEngine XSLTEngine {
            get {
                return this.XSLTEngineField;
            }
            set {
                if ((this.XSLTEngineField.Equals(value) != true)) {
                    this.XSLTEngineField = value;
                    this.RaisePropertyChanged("XSLTEngine");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string LanguageID {
            get {
                return this.LanguageIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageIDField, value) != true)) {
                    this.LanguageIDField = value;
                    this.RaisePropertyChanged("LanguageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public byte[] LanguageStream {
            get {
                return this.LanguageStreamField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageStreamField, value) != true)) {
                    this.LanguageStreamField = value;
                    this.RaisePropertyChanged("LanguageStream");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
