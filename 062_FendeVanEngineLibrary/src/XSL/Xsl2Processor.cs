/*
 * Wraps a Saxon processor that compiles one XSLT stylesheet and runs it on XDocument input. The
 * constructor registers the AGuid extension function and creates the compiler. One of the Load
 * overloads must then compile a stylesheet before Transform is called. Every Transform call reuses
 * that one loaded transformer.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Saxon.Api;
using FendeVan.Engine.Library.XSL;
using FendeVan.Engine.Library.XSL.SaxonExtensions;

namespace FendeVan.Engine.Library.XSL
{
    public class Xsl2Processor : IDisposable
    {
        private Processor processor;
        private XsltCompiler compiler;
        private XsltTransformer transformer;
        private TextWriterDestination dest;

        public Xsl2Processor()
        {
            processor = new Processor();
            processor.RegisterExtensionFunction(new SaxonAGuidFunctionExtension());
            compiler = processor.NewXsltCompiler();
        }


        /// <summary>
        /// Compiles from a file path, resolving relative references against baseUri. On failure,
        /// the messages collected in compiler.ErrorList are joined one per line and thrown as
        /// XmlException.
        /// </summary>
        public void Load(string xslPath, string baseUri)
        {
            
            TextReader reader = new StreamReader(xslPath);
            compiler.BaseUri = new Uri(baseUri);           

            try
            {
                // A fresh list is set before each compile, so only errors from this compile are
                // reported.
                compiler.ErrorList = new ArrayList();
                transformer = compiler.Compile(reader).Load();
                reader.Close();
            }
            catch (Exception)
            {
                StringBuilder errormessage = new StringBuilder();
                foreach (Exception err in compiler.ErrorList)
                {
                    errormessage.Append(err.Message);
                    errormessage.AppendLine();
                }                

                throw new XmlException(errormessage.ToString());
            }
        }

        /// <summary>
        /// Uses a fixed base URI, so relative includes in the stylesheet resolve against it.
        /// Compile errors propagate as Saxon throws them.
        /// </summary>
        public void Load(XmlReader xmlReader)
        {
            compiler.BaseUri = new Uri("http://evrevex.com");           
            transformer = compiler.Compile(xmlReader).Load();
        }

        public void Load(XDocument xslDoc)
        {
            Load(xslDoc.CreateReader());
        }

        /// <summary>
        /// Builds a Saxon document from the input, makes it the context node, and runs the
        /// transform into output. Parameters are set on the shared transformer just before the run.
        /// </summary>
        public void Transform(XDocument input, XmlWriter output, Dictionary<string, string> parameters)
        {
            XdmNode node = processor.NewDocumentBuilder().Build(input.CreateReader());
            transformer.InitialContextNode = node;
            dest = new TextWriterDestination(output);
            // Leaves the XmlWriter open after the run, so the caller decides when to flush and
            // close it.
            dest.CloseAfterUse = false;

            //Define the XSLT parameters
            if(parameters != null)
                SetParameters(parameters);

            transformer.Run(dest);
        }

        private void SetParameters(Dictionary<string, string> parameters)
        {
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                // Each key becomes a parameter name with no namespace, and its value is passed as
                // an xs:string.
                transformer.SetParameter(new QName("", "", parameter.Key), new XdmAtomicValue(parameter.Value));
            }
        }

        public void Transform(XDocument input, XmlWriter output)
        {
            XdmNode node = processor.NewDocumentBuilder().Build(input.CreateReader());
            transformer.InitialContextNode = node;
            dest = new TextWriterDestination(output);
            dest.CloseAfterUse = false;
            transformer.Run(dest);
        }

        /// <summary>
        /// Drops the Saxon references and closes the destination from the last Transform, if there
        /// was one. Load or Transform calls made after this fail on the null fields.
        /// </summary>
        public void Dispose()
        {
            processor = null;
            compiler = null;
            transformer = null;

            if (dest != null)
            {
                dest.Close();
                dest = null;
            }
        }
    }
}
