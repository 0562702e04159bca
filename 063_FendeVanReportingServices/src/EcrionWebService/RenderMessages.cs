namespace FendeVan.ReportingServices.EcrionWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    // Messages of the Render and RenderTransform operations of UltrascaleSoap, and the rendering
    // settings that RenderingParameters names; only the members the callers use are written.
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Render", Namespace="http://www.ecrion.com/uws/", Order=0)]
        public FendeVan.ReportingServices.EcrionWebService.RenderRequestBody Body;
        
        public RenderRequest() {
        }
        
        public RenderRequest(FendeVan.ReportingServices.EcrionWebService.RenderRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.ecrion.com/uws/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] input;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public FendeVan.ReportingServices.EcrionWebService.RenderingParameters parameters;
        
        public RenderRequestBody() {
        }
        
        public RenderRequestBody(byte[] input, FendeVan.ReportingServices.EcrionWebService.RenderingParameters parameters) {
            this.input = input;
            this.parameters = parameters;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RenderResponse", Namespace="http://www.ecrion.com/uws/", Order=0)]
        public FendeVan.ReportingServices.EcrionWebService.RenderResponseBody Body;
        
        public RenderResponse() {
        }
        
        public RenderResponse(FendeVan.ReportingServices.EcrionWebService.RenderResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderTransformRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RenderTransform", Namespace="http://www.ecrion.com/uws/", Order=0)]
        public FendeVan.ReportingServices.EcrionWebService.RenderTransformRequestBody Body;
        
        public RenderTransformRequest() {
        }
        
        public RenderTransformRequest(FendeVan.ReportingServices.EcrionWebService.RenderTransformRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.ecrion.com/uws/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RenderTransformResponseBody {
        
        public RenderTransformResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MiscellaneousSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class MiscellaneousSettings : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HtmlInputSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class HtmlInputSettings : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RasterOutputSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class RasterOutputSettings : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AFPOutputSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class AFPOutputSettings : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PDFOutputSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class PDFOutputSettings : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrintOutputSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class PrintOutputSettings : object {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HtmlOutputSettings", Namespace="http://www.ecrion.com/uws/")]
    [System.SerializableAttribute()]
    public class HtmlOutputSettings : object {
    }
}
