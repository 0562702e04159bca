namespace FendeVan.ReportingServices.EcrionWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MergeSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class MergeSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MergeContextIDField;
        
        private bool IsLastDocumentInMergeContextField;
        
        private int MaxInactivityTTLField;
        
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
        public string MergeContextID {
            get {
                return this.MergeContextIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MergeContextIDField, value) != true)) {
                    this.MergeContextIDField = value;
                    this.RaisePropertyChanged("MergeContextID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool IsLastDocumentInMergeContext {
            get {
                return this.IsLastDocumentInMergeContextField;
            }
            set {
                if ((this.IsLastDocumentInMergeContextField.Equals(value) != true)) {
                    this.IsLastDocumentInMergeContextField = value;
                    this.RaisePropertyChanged("IsLastDocumentInMergeContext");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int MaxInactivityTTL {
            get {
                return this.MaxInactivityTTLField;
            }
            set {
                if ((this.MaxInactivityTTLField.Equals(value) != true)) {
                    this.MaxInactivityTTLField = value;
                    this.RaisePropertyChanged("MaxInactivityTTL");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.ecrion.com/uws/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] RenderResult;
        
        public RenderResponseBody() {
        }
        
        public RenderResponseBody(byte[] RenderResult) {
            this.RenderResult = RenderResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.ecrion.com/uws/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderTransformRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] inputXml;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] inputXsl;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public FendeVan.ReportingServices.EcrionWebService.RenderingParameters parameters;
        
        public RenderTransformRequestBody() {
        }
        
        public RenderTransformRequestBody(byte[] inputXml, byte[] inputXsl, FendeVan.ReportingServices.EcrionWebService.RenderingParameters parameters) {
            this.inputXml = inputXml;
            this.inputXsl = inputXsl;
            this.parameters = parameters;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderTransformResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RenderTransformResponse", Namespace="http://www.ecrion.com/uws/", Order=0)]
        public FendeVan.ReportingServices.EcrionWebService.RenderTransformResponseBody Body;
        
        public RenderTransformResponse() {
        }
        
        public RenderTransformResponse(FendeVan.ReportingServices.EcrionWebService.RenderTransformResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UltrascaleSoapClient : System.ServiceModel.ClientBase<FendeVan.ReportingServices.EcrionWebService.UltrascaleSoap>, FendeVan.ReportingServices.EcrionWebService.UltrascaleSoap {
        
        public UltrascaleSoapClient() {
        }
        
        public UltrascaleSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UltrascaleSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UltrascaleSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UltrascaleSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public FendeVan.ReportingServices.EcrionWebService.RenderResponse Render(FendeVan.ReportingServices.EcrionWebService.RenderRequest request) {
            return base.Channel.Render(request);
        }
        
        public System.Threading.Tasks.Task<FendeVan.ReportingServices.EcrionWebService.RenderResponse> RenderAsync(FendeVan.ReportingServices.EcrionWebService.RenderRequest request) {
            return base.Channel.RenderAsync(request);
        }
        
        public FendeVan.ReportingServices.EcrionWebService.RenderTransformResponse RenderTransform(FendeVan.ReportingServices.EcrionWebService.RenderTransformRequest request) {
            return base.Channel.RenderTransform(request);
        }
        
        public System.Threading.Tasks.Task<FendeVan.ReportingServices.EcrionWebService.RenderTransformResponse> RenderTransformAsync(FendeVan.ReportingServices.EcrionWebService.RenderTransformRequest request) {
            return base.Channel.RenderTransformAsync(request);
        }
    }
}
namespace FendeVan.ReportingServices.EcrionWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AFPFlags", Namespace="http://www.ecrion.com/uws/")]
    [global::System.FlagsAttribute()]
    public enum AFPFlags : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseNativeRasterFonts = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseNativeOutlineFonts = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmbedNonNativeFonts = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WriteSentinels = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConvertColorsToGrayscale = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsePatternsForGrayscale = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseHighlightForGrayscale = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoRotateLandscapePages = 128,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompressionAlgorithm", Namespace="http://www.ecrion.com/uws/")]
    public enum CompressionAlgorithm : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CCITT3 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CCITT4 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LZW = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RLE = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputFormat", Namespace="http://www.ecrion.com/uws/")]
    public enum InputFormat : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XSLFO = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SVG = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XML = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WordML = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocX = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HTML = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EPS = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DAL = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DAS = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XFD = 11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputFormat", Namespace="http://www.ecrion.com/uws/")]
    public enum OutputFormat : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AFP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        POSTSCRIPT = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WordML = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silverlight = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XPS = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TIFF = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRN = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HTML = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XSLFO = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JPEG = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GIF = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PNG = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SVG = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XSLT = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PPTX = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EPUB = 17,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PDFFlags", Namespace="http://www.ecrion.com/uws/")]
    [global::System.FlagsAttribute()]
    public enum PDFFlags : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDF14 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDFX = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDFA_1A = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDFA_1B = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PDFImageCompression", Namespace="http://www.ecrion.com/uws/")]
    public enum PDFImageCompression : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FLAT = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JPEG = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PDFPermissionFlags", Namespace="http://www.ecrion.com/uws/")]
    [global::System.FlagsAttribute()]
    public enum PDFPermissionFlags : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowPrinting = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowModifyContents = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowCopy = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowModifyAnnotations = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowFillIn = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowScreenReaders = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowAssembly = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllowDegradedPrinting = 128,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="XsltEngine", Namespace="http://www.ecrion.com/uws/")]
    public enum XsltEngine : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MSXML = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DotNet20 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saxon = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ecrion.com/uws/", ConfigurationName="EcrionWebService.UltrascaleSoap")]
    public interface UltrascaleSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ecrion.com/uws/Render", ReplyAction="*")]
        FendeVan.ReportingServices.EcrionWebService.RenderResponse Render(FendeVan.ReportingServices.EcrionWebService.RenderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ecrion.com/uws/Render", ReplyAction="*")]
        System.Threading.Tasks.Task<FendeVan.ReportingServices.EcrionWebService.RenderResponse> RenderAsync(FendeVan.ReportingServices.EcrionWebService.RenderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ecrion.com/uws/RenderTransform", ReplyAction="*")]
        FendeVan.ReportingServices.EcrionWebService.RenderTransformResponse RenderTransform(FendeVan.ReportingServices.EcrionWebService.RenderTransformRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ecrion.com/uws/RenderTransform", ReplyAction="*")]
        System.Threading.Tasks.Task<FendeVan.ReportingServices.EcrionWebService.RenderTransformResponse> RenderTransformAsync(FendeVan.ReportingServices.EcrionWebService.RenderTransformRequest request);
    }
}
