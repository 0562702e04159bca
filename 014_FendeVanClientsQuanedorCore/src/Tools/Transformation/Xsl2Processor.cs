/*
 * Compiles one XSLT stylesheet with Saxon and applies it to XDocument inputs. ChargerXSL must run
 * before Transformer, because the transformer field stays null until a stylesheet compiles. Each
 * new load replaces the one shared XsltTransformer used by every later transformation.
 */
using Saxon.Api;
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Tools.Transformation
{
    public class Xsl2Processor : IXsl2Processor
    {
        private readonly Processor processor;
        private readonly XsltCompiler compiler;
        private XsltTransformer transformer;
        private object _syncRoot = new Object();

        public Xsl2Processor()
        {
            this.processor = new Processor();
            this.compiler = this.processor.NewXsltCompiler();
        }

        public void ChargerXSL(string fichier)
        {
            using (TextReader stylesheetReader = new StreamReader(fichier))
            {
                string directory = new FileInfo(fichier).Directory.FullName;
                // Relative references inside the stylesheet, such as includes and imports, resolve
                // against the stylesheet's own directory.
                this.compiler.BaseUri = new Uri(string.Format("file://{0}/", directory));

                try
                {
                    // A fresh error list for each load keeps errors from earlier compilations out
                    // of the message built below.
                    this.compiler.ErrorList = new ArrayList();
                    this.transformer = this.compiler.Compile(stylesheetReader).Load();
                }
                catch (Exception)
                {
                    var message = new StringBuilder();

                    foreach (Exception error in this.compiler.ErrorList)
                    {
                        message.Append(error.Message);
                        message.AppendLine();
                    }
                    // Rethrows with one compiler error per line; the caught exception itself is
                    // not kept as an inner exception.
                    throw new XmlException(message.ToString());
                }
            }
        }

        public XDocument Transformer(XDocument donnees)
        {
            using (XmlReader source = donnees.CreateReader())
            {
                XdmNode inputNode = this.processor.NewDocumentBuilder().Build(source);

                using (Stream stream = new MemoryStream())
                {
                    using (XmlWriter xmlOut = XmlWriter.Create(stream))
                    {
                        var textOut = new TextWriterDestination(xmlOut) { CloseAfterUse = false };

                        // The transformer is shared across calls, so setting its context node and
                        // running it must happen together under the lock.
                        lock (this._syncRoot)
                        {
                            this.transformer.InitialContextNode = inputNode;
                            this.transformer.Run(textOut);
                        }

                        stream.Position = 0;
                        return XDocument.Load(stream);
                    }
                }
            }
        }
    }
}
