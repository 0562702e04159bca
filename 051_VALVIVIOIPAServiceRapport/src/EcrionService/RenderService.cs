// The part of the Ecrion XF rendering service proxy that was not shipped beside IDataSource.cs and
// Reference.cs: the data sources, rendering parameters and SOAP client RemoteReportService calls,
// written from that caller. The client talks to the endpoint configured as "ecrionService"; the
// Render messages are wrapped (Render holds inputDataSource and renderingParameters, the answer
// RenderResponse holds RenderResult), as the caller's RenderAsync(...).RenderResult reads them.
// The operation is declared in the Begin/End form, which RenderAsync wraps in a task: Mono's WCF
// client runs it, where a task-returning operation gets no call (its channel returns null).
namespace VALVIVIO.IPA.Service.Rapport.EcrionService {
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    /// <remarks/>
    [XmlType(Namespace="http://www.ecrion.com/xfws/2.0")]
    public partial class XmlDataSource : IDataSource {
        
        /// <remarks/>
        public string Content { get; set; }
        
        /// <remarks/>
        public InputFormat Format { get; set; }
    }
    
    /// <remarks/>
    [XmlType(Namespace="http://www.ecrion.com/xfws/2.0")]
    public partial class DASDataSource : IDataSource {
    }
    
    /// <remarks/>
    [XmlType(Namespace="http://www.ecrion.com/xfws/2.0")]
    public partial class PDFOutputSettings {
        
        public bool AllowAssembly { get; set; }
        
        public bool AllowCopy { get; set; }
        
        public bool AllowDegradedPrinting { get; set; }
        
        public bool AllowModifyAnnotations { get; set; }
        
        public bool AllowModifyContents { get; set; }
        
        public bool AllowPrinting { get; set; }
        
        public string OwnerPassword { get; set; }
    }
    
    /// <remarks/>
    [XmlType(Namespace="http://www.ecrion.com/xfws/2.0")]
    public partial class RenderingParameters {
        
        public OutputFormat OutputFormat { get; set; }
        
        public PDFOutputSettings PDFOutputSettings { get; set; }
    }
    
    /// <summary>The Render request: its two parts inside the Render element.</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="Render", WrapperNamespace="http://www.ecrion.com/xfws/2.0", IsWrapped=true)]
    public partial class RenderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecrion.com/xfws/2.0", Order=0)]
        public IDataSource inputDataSource;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecrion.com/xfws/2.0", Order=1)]
        public RenderingParameters renderingParameters;
        
        public RenderRequest() {
        }
        
        public RenderRequest(IDataSource inputDataSource, RenderingParameters renderingParameters) {
            this.inputDataSource = inputDataSource;
            this.renderingParameters = renderingParameters;
        }
    }
    
    /// <summary>The Render answer: the rendered document in RenderResponse/RenderResult.</summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderResponse", WrapperNamespace="http://www.ecrion.com/xfws/2.0", IsWrapped=true)]
    public partial class RenderResponse {
        
        /// <summary>The rendered document.</summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.ecrion.com/xfws/2.0", Order=0)]
        [XmlElement(DataType="base64Binary")]
        public byte[] RenderResult;
    }
    
    /// <summary>
    /// The configuration names the contract by its assembly-qualified name: Mono's WCF resolves the
    /// configured contract name as a type, and a name that is none makes it read the types of every
    /// loaded assembly, which fails on one whose references are missing (the site's SignalR).
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ecrion.com/xfws/2.0", ConfigurationName="VALVIVIO.IPA.Service.Rapport.EcrionService.xfwsSoap, VALVIVIO.IPA.Service.Rapport")]
    public interface xfwsSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.ecrion.com/xfws/2.0/Render", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginRender(RenderRequest request, System.AsyncCallback callback, object asyncState);
        
        RenderResponse EndRender(System.IAsyncResult result);
    }
    
    public partial class xfwsSoapClient : System.ServiceModel.ClientBase<xfwsSoap>, xfwsSoap {
        
        public xfwsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        System.IAsyncResult xfwsSoap.BeginRender(RenderRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRender(request, callback, asyncState);
        }
        
        RenderResponse xfwsSoap.EndRender(System.IAsyncResult result) {
            return base.Channel.EndRender(result);
        }
        
        public Task<RenderResponse> RenderAsync(IDataSource inputDataSource, RenderingParameters renderingParameters) {
            return Task<RenderResponse>.Factory.FromAsync(((xfwsSoap)this).BeginRender, ((xfwsSoap)this).EndRender, new RenderRequest(inputDataSource, renderingParameters), null);
        }
    }
}
