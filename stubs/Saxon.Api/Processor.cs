// Stand-in for Saxon-HE's Saxon.Api Processor, DocumentBuilder, XSLT compiler and transformer
// (not served by any registry here): compiles and runs stylesheets with System.Xml.Xsl's
// XslCompiledTransform, which runs XSLT 1.0; registered extension functions are handed to it as
// extension objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Saxon.Api
{
    /// <summary>Holds the registered extension functions and makes builders and compilers.</summary>
    public class Processor
    {
        internal readonly List<ExtensionFunctionDefinition> ExtensionFunctions = new List<ExtensionFunctionDefinition>();

        public void RegisterExtensionFunction(ExtensionFunctionDefinition function)
        {
            ExtensionFunctions.Add(function);
        }

        public XsltCompiler NewXsltCompiler()
        {
            return new XsltCompiler(this);
        }

        public DocumentBuilder NewDocumentBuilder()
        {
            return new DocumentBuilder();
        }
    }

    /// <summary>Reads documents into trees.</summary>
    public class DocumentBuilder
    {
        internal DocumentBuilder()
        {
        }

        public XdmNode Build(XmlReader reader)
        {
            return new XdmNode(new XPathDocument(reader).CreateNavigator());
        }
    }

    /// <summary>Compiles stylesheets; compile errors are added to ErrorList, then thrown.</summary>
    public class XsltCompiler
    {
        private readonly Processor processor;

        internal XsltCompiler(Processor processor)
        {
            this.processor = processor;
        }

        public Uri BaseUri { get; set; }

        public IList ErrorList { get; set; }

        public XsltExecutable Compile(TextReader input)
        {
            return Compile(XmlReader.Create(input, new XmlReaderSettings(), BaseUri == null ? null : BaseUri.ToString()));
        }

        public XsltExecutable Compile(XmlReader input)
        {
            var transform = new XslCompiledTransform();
            try
            {
                // XsltSettings(true, false) lets the stylesheet call document() and refuses
                // embedded script blocks. A failed load throws, so ErrorList gets just that one
                // exception, where Saxon adds each static error it reports.
                transform.Load(input, new XsltSettings(true, false), new XmlUrlResolver());
            }
            catch (Exception e)
            {
                if (ErrorList != null)
                {
                    ErrorList.Add(e);
                }
                throw;
            }
            return new XsltExecutable(processor, transform);
        }
    }

    /// <summary>A compiled stylesheet.</summary>
    public class XsltExecutable
    {
        private readonly Processor processor;
        private readonly XslCompiledTransform transform;

        internal XsltExecutable(Processor processor, XslCompiledTransform transform)
        {
            this.processor = processor;
            this.transform = transform;
        }

        public XsltTransformer Load()
        {
            return new XsltTransformer(transform, ExtensionObjects.Build(processor.ExtensionFunctions));
        }
    }

    /// <summary>Runs a compiled stylesheet on the initial context node, with its parameters.</summary>
    public class XsltTransformer
    {
        private readonly XslCompiledTransform transform;
        private readonly IDictionary<string, object> extensionObjects;
        private readonly Dictionary<QName, XdmValue> parameters = new Dictionary<QName, XdmValue>();

        internal XsltTransformer(XslCompiledTransform transform, IDictionary<string, object> extensionObjects)
        {
            this.transform = transform;
            this.extensionObjects = extensionObjects;
        }

        public XdmNode InitialContextNode { get; set; }

        public void SetParameter(QName name, XdmValue value)
        {
            parameters[name] = value;
        }

        public void Run(XmlDestination destination)
        {
            var arguments = new XsltArgumentList();
            foreach (var parameter in parameters)
            {
                arguments.AddParam(parameter.Key.LocalName, parameter.Key.Uri, ExtensionObjects.ToXslt(parameter.Value));
            }
            foreach (var extension in extensionObjects)
            {
                arguments.AddExtensionObject(extension.Key, extension.Value);
            }

            transform.Transform(InitialContextNode.Navigator, arguments, destination.Writer);
            destination.AfterRun();
        }
    }

    /// <summary>Where a transform writes its result.</summary>
    public abstract class XmlDestination
    {
        internal abstract XmlWriter Writer { get; }

        internal abstract void AfterRun();
    }

    /// <summary>Writes the result to an XmlWriter, closing it after the run unless CloseAfterUse is false.</summary>
    public class TextWriterDestination : XmlDestination
    {
        private readonly XmlWriter writer;

        public TextWriterDestination(XmlWriter writer)
        {
            this.writer = writer;
            CloseAfterUse = true;
        }

        public bool CloseAfterUse { get; set; }

        internal override XmlWriter Writer
        {
            get { return writer; }
        }

        internal override void AfterRun()
        {
            if (CloseAfterUse)
            {
                writer.Close();
            }
            else
            {
                writer.Flush();
            }
        }

        public void Close()
        {
            writer.Close();
        }
    }
}
