/*
 * Runs a compiled XSLT processor on a request document, with optional string parameters. It writes
 * the output to a memory stream and parses it back into a new XDocument.
 */
using System.Xml.Linq;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using FendeVan.Engine.Library.XSL;

namespace FendeVan.Engine.Library.XSL
{
    public class TransformTXRequest
    {
        public XDocument ApplyTransform(XDocument request, Xsl2Processor xsl2Processor)
        {
            // A null parameter map selects the Transform overload that sets no stylesheet
            // parameters.
            return ApplyTransform(request, xsl2Processor, null);
        }

        public XDocument ApplyTransform(XDocument request, Xsl2Processor xsl2Processor, Dictionary<string, string> parameters)
        {
            XDocument result = null;
            using (MemoryStream stream = new MemoryStream())
            {
                if (parameters != null)
                    xsl2Processor.Transform(request, new XmlTextWriter(stream, Encoding.UTF8), parameters);
                else
                    xsl2Processor.Transform(request, new XmlTextWriter(stream, Encoding.UTF8));

                // Rewinds the stream so XDocument.Load reads the written output from its start.
                stream.Position = 0;
                result = XDocument.Load(stream);
                stream.Close();
            }

            return result;
        }
    }
}
