// The part of the Ecrion XF rendering service proxy that was not shipped beside IDataSource.cs and
// Reference.cs: the data sources, rendering parameters and SOAP client RemoteReportService calls,
// written from that caller. The client talks to the endpoint configured as "ecrionService".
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
    
    /// <remarks/>
    [XmlType(Namespace="http://www.ecrion.com/xfws/2.0")]
    public partial class RenderResponse {
        
        /// <summary>The rendered document.</summary>
        public byte[] RenderResult { get; set; }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.ecrion.com/xfws/2.0", ConfigurationName="EcrionService.xfwsSoap")]
    public interface xfwsSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.ecrion.com/xfws/2.0/Render", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Task<RenderResponse> RenderAsync(IDataSource inputDataSource, RenderingParameters renderingParameters);
    }
    
    public partial class xfwsSoapClient : System.ServiceModel.ClientBase<xfwsSoap>, xfwsSoap {
        
        public xfwsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Task<RenderResponse> RenderAsync(IDataSource inputDataSource, RenderingParameters renderingParameters) {
            return base.Channel.RenderAsync(inputDataSource, renderingParameters);
        }
    }
}
