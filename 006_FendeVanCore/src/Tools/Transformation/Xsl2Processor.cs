/*
 * Wraps a Saxon processor so a stylesheet can be compiled once and then run against XDocument
 * inputs. The constructor registers the identifier extension function before creating the
 * compiler, so compiled stylesheets can call it. A Load overload must run before Transform,
 * because only Load sets the transformer, and each Load replaces the previous one. Dispose drops
 * the Saxon objects and closes the last output destination.
 */
namespace FendeVan.Core.Tools.Transformation
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    using FendeVan.Core.Tools.Transformation.SaxonExtensions;

    using Saxon.Api;

    using Processor = Saxon.Api.Processor;

    public class Xsl2Processor : IDisposable
    {
        private Processor processor;

        private XsltCompiler compiler;

        private XsltTransformer transformer;

        private TextWriterDestination dest;

        public Xsl2Processor()
        {
            this.processor = new Processor();
            this.processor.RegisterExtensionFunction(new SaxonAGuidFunctionExtension());
            this.compiler = this.processor.NewXsltCompiler();
        }

        /// <summary>
        /// Load the xsl stylsheet objet of the transformer
        /// </summary>
        /// <param name="xslPath">
        /// The path of the xsl file
        /// </param>
        /// <param name="baseUri">
        /// The base uri used to compile the stylesheet
        /// </param>
        public void Load(string xslPath, string baseUri)
        {
            // Relative references in the stylesheet resolve against baseUri, which must be
            // absolute or the Uri constructor throws.
            TextReader xslFileReader = new StreamReader(xslPath);
            this.compiler.BaseUri = new Uri(baseUri);

            try
            {
                this.compiler.ErrorList = new ArrayList();
                this.transformer = this.compiler.Compile(xslFileReader).Load();
                xslFileReader.Close();
            }
            catch (Exception)
            {
                StringBuilder message = new StringBuilder();

                // Compiler errors collected in ErrorList are joined, one message per line, into
                // the XmlException; the original exception is not kept.
                foreach (Exception error in this.compiler.ErrorList)
                {
                    message.Append(error.Message);
                    message.AppendLine();
                }

                throw new XmlException(message.ToString());
            }
        }

        /// <summary>
        /// Reload the xsl stylesheet from the XmlReader object that contains the xsl
        /// </summary>
        /// <param name="xmlReader">
        /// The xml reader
        /// </param>
        public void Load(XmlReader xmlReader)
        {
            // This overload uses a fixed base URI and collects no error list, so compile errors
            // surface as Saxon's own exception.
            this.compiler.BaseUri = new Uri("http://evrevex.com");
            this.transformer = this.compiler.Compile(xmlReader).Load();
        }

        public void Load(XDocument xslDoc)
        {
            this.Load(xslDoc.CreateReader());
        }

        public void Transform(XDocument input, XmlWriter output)
        {
            XdmNode source = this.processor.NewDocumentBuilder().Build(input.CreateReader());
            this.transformer.InitialContextNode = source;
            // CloseAfterUse is false so the caller's writer stays open for it to flush and read
            // back.
            this.dest = new TextWriterDestination(output) { CloseAfterUse = false };
            this.transformer.Run(this.dest);
        }

        public void Dispose()
        {
            this.processor = null;
            this.compiler = null;
            this.transformer = null;
            if (this.dest != null)
            {
                this.dest.Close();
                this.dest = null;
            }
        }
    }
}
