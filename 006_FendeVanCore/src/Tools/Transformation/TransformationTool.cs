/*
 * Applies an XSLT stylesheet stored as an embedded resource to an XML string and returns the
 * result as an XDocument, using Xsl2Processor. The input is parsed first, so malformed XML throws
 * even when no transform is done. A null assembly, a blank resource name or a missing resource
 * returns the parsed input unchanged, the last case with an error logged.
 */
namespace FendeVan.Core.Tools.Transformation
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    using Common.Logging;

    public class TransformationTool : ITransformationTool
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public XDocument ApplyTransform(string xslResource, string input)
        {
            // Resources are looked up in the assembly that contains TransformationTool.
            return this.ApplyTransform(MethodBase.GetCurrentMethod().DeclaringType.Assembly, xslResource, input);
        }

        public XDocument ApplyTransform(Assembly assembly, string xslResource, string input)
        {
            XDocument outputDocument = null;
            XDocument inputDocument = XDocument.Parse(input);

            if (assembly == null || string.IsNullOrWhiteSpace(xslResource))
            {
                return inputDocument;
            }

            using (var proc = new Xsl2Processor())
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    try
                    {
                        if (assembly.GetManifestResourceStream(xslResource) == null)
                        {
                            this._log.Error($"Stylesheet {xslResource} not found in {assembly.GetName().Name}: the input is returned untransformed.");
                            return inputDocument;
                        }

                        var xslReader = XmlReader.Create(assembly.GetManifestResourceStream(xslResource));

                        {
                            proc.Load(xslReader);
                        }
                    }
                    catch (Exception ex)
                    {
                        this._log.Error(ex.Message);
                        // Stylesheet load failures are logged and rethrown as a plain Exception
                        // carrying only the message.
                        throw new Exception(ex.Message);
                    }

                    proc.Transform(inputDocument, new XmlTextWriter(stream, Encoding.UTF8));

                    // Rewinding is needed because writing leaves the position at the end of the
                    // output.
                    stream.Position = 0;
                    outputDocument = XDocument.Load(stream);
                    stream.Close();
                }
            }

            return outputDocument;
        }
    }
}
