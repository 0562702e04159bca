namespace VALVIVIO.IPA.Service.Rapport.EcrionService
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecrion.com/xfws/2.0")]
    public enum OutputFormat {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        PDF,
        
        /// <remarks/>
        AFP,
        
        /// <remarks/>
        POSTSCRIPT,
        
        /// <remarks/>
        WordML,
        
        /// <remarks/>
        Silverlight,
        
        /// <remarks/>
        XPS,
        
        /// <remarks/>
        TIFF,
        
        /// <remarks/>
        PRN,
        
        /// <remarks/>
        HTML,
        
        /// <remarks/>
        JPEG,
        
        /// <remarks/>
        GIF,
        
        /// <remarks/>
        PNG,
        
        /// <remarks/>
        SVG,
        
        /// <remarks/>
        PPTX,
        
        /// <remarks/>
        EPUB,
        
        /// <remarks/>
        IOCA,
        
        /// <remarks/>
        TXT,
        
        /// <remarks/>
        DOCX,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2558.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecrion.com/xfws/2.0")]
    public enum InputFormat {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        XSLFO,
        
        /// <remarks/>
        SVG,
        
        /// <remarks/>
        XML,
        
        /// <remarks/>
        WordML,
        
        /// <remarks/>
        DocX,
        
        /// <remarks/>
        PDF,
        
        /// <remarks/>
        HTML,
        
        /// <remarks/>
        EPS,
        
        /// <remarks/>
        DAL,
    }
}
