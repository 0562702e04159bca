/*
 * Transforms a request document with an embedded XSLT stylesheet chosen from the policy's
 * ProductCode, using TransformTXRequest to run it. Compiled processors are cached per product code
 * in this instance, so each code compiles its stylesheet once. Some products also rebind
 * IIllustrationResultHelper in the shared Ninject kernel, which changes what later resolutions of
 * that interface return for every caller. The Wealth and CII products pass parameters gathered by
 * IRequestTransformHelper.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using FendeVan.Engine.Library.Constants;
using FendeVan.Engine.Library.XSL;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.Engine.Library.XSL
{
    public class TransformHelper : ITransformHelper
    {
        /// <summary>
        /// Keyed by product code, not by template name, so two codes that share a stylesheet each
        /// compile and hold their own copy.
        /// </summary>
        private Dictionary<String, Xsl2Processor> processors;

        public TransformHelper()
        {
            this.processors = new Dictionary<string, Xsl2Processor>();
        }

        /// <summary>
        /// Returns the cached processor for productCode. Otherwise it loads embedded resource
        /// FendeVan.Engine.Library.XSL.Templates plus the template name, compiles it, and caches
        /// it. Any failure, including a missing resource, is rethrown as a plain Exception with the
        /// same message, and nothing is cached.
        /// </summary>
        private Xsl2Processor GetXsl2Processor(String productCode, string transformTemplate)
        {
            if (processors.ContainsKey(productCode))
            {
                return processors.Where(x => x.Key == productCode).First().Value;
            }

            try
            {
                Xsl2Processor processor = new Xsl2Processor();
                string path = "FendeVan.Engine.Library.XSL.Templates." + transformTemplate;
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                XmlReader reader = XmlReader.Create(assembly.GetManifestResourceStream(path));
                processor.Load(reader);
                processors.Add(productCode, processor);
                return processor;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        
        public XDocument TransformTXRequest(XDocument docToTransform)
        {
            // Takes the first ProductCode under Policy, OLifE and TXLifeRequest below the root. If
            // there is none, FirstOrDefault gives null and .Value throws NullReferenceException.
            string productCode = docToTransform.Root.Descendants("TXLifeRequest").Descendants("OLifE").Descendants("Policy").Elements("ProductCode").FirstOrDefault().Value;
            XDocument result;
            Xsl2Processor xsl2Processor;

            TransformTXRequest transformTXRequest = new TransformTXRequest();
            // Resolved for every product, though only the Wealth and CII branches use it.
            IRequestTransformHelper _requestTransformHelper = NinjectKernelHelper.GetKernel().Get<IRequestTransformHelper>();            
            switch (productCode)
            {
               #region PRODUCT = Term - SyleRo
                case ProductCode.SunTerm:
                case ProductCode.SunSpectrum:
                    // Rebind replaces the kernel's binding for IIllustrationResultHelper, and the
                    // change stays in effect after this call returns.
                    NinjectKernelHelper.GetKernel().Rebind<IIllustrationResultHelper>().To<IllustrationResultHelper>();
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_SyleRo_Term.xsl");
                    result = transformTXRequest.ApplyTransform(docToTransform,  xsl2Processor);
                    break;
               #endregion

                #region PRODUCT = Wealth - SyleRo
                case ProductCode.SyleRoGIF:
                case ProductCode.SyleRotimeAdvantageGIF:
                    NinjectKernelHelper.GetKernel().Rebind<IIllustrationResultHelper>().To<WealthIllustrationResultHelper>();
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_SyleRo_Wealth.xsl");
                    Dictionary<string, string> wealthparameters = _requestTransformHelper.GetParameters(docToTransform);
                    result = transformTXRequest.ApplyTransform(docToTransform,  xsl2Processor, wealthparameters);
                    break;
                #endregion

                #region PRODUCT = CII - SyleRo
                // A literal code sits beside the constant so both route to the CII stylesheet.
                case "ACME_CII":
                case ProductCode.SunCriticalIllness:
                    NinjectKernelHelper.GetKernel().Rebind<IIllustrationResultHelper>().To<IllustrationResultHelper>();
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_SyleRo_CII.xsl");
                    Dictionary<string, string> parameters = _requestTransformHelper.GetParameters(docToTransform);
                    result = transformTXRequest.ApplyTransform(docToTransform, xsl2Processor, parameters);
                    break;
                #endregion

                #region PRODUCT = Term - Acme
                // Acme products do not rebind the result helper, so whatever binding an earlier
                // request left stays in force.
                case ProductCode.DranorixTerm:
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_Acme_Term.xsl");
                    result = transformTXRequest.ApplyTransform(docToTransform, xsl2Processor);
                    break;
                #endregion

                #region PRODUCT = Whole Life - Acme
                case ProductCode.DranorixWholeLife:
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_Acme_WholeLife.xsl");
                    result = transformTXRequest.ApplyTransform(docToTransform, xsl2Processor);
                    break;
                #endregion

                // Any product code not listed above ends here, before any processor is loaded.
                default: throw new Exception("Not valid transformation");
            }

            return result;
        }
    }
}
