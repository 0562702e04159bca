using System;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using FendeVan.Engine.Library.XSL;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.Engine.Library.XSL
{
    /// <summary>
    /// Caches one compiled processor per product code for the life of this instance; the cache is
    /// not locked.
    /// </summary>
    public class TransformHelper : ITransformHelper
    {
        private Dictionary<String, Xsl2Processor> processors;

        public TransformHelper()
        {
            this.processors = new Dictionary<string, Xsl2Processor>();
        }

        /// <summary>
        /// The cache is keyed by product code only, so a different template name passed for a code
        /// that is already cached is ignored.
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
                // GetManifestResourceStream returns null for an unknown resource name, and
                // XmlReader.Create then throws; that error is rethrown below with only its
                // message.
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
            // Uses the first ProductCode under TXLifeRequest/OLifE/Policy; if none exists,
            // FirstOrDefault returns null and .Value throws NullReferenceException.
            string productCode = docToTransform.Root.Descendants("TXLifeRequest").Descendants("OLifE").Descendants("Policy").Elements("ProductCode").FirstOrDefault().Value;
            XDocument result;
            Xsl2Processor xsl2Processor;

            TransformTXRequest transformTXRequest = new TransformTXRequest();
            IRequestTransformHelper _requestTransformHelper = NinjectKernelHelper.GetKernel().Get<IRequestTransformHelper>();            
            switch (productCode)
            {
               #region PRODUCT = Term - SyleRo
                case "3FD46E3B-0839-4906-BC46-064E697A18BC":
                case "89C12719-5145-4582-A36B-8EF3263E4822":
                    // Rebinding changes the shared kernel for every caller of
                    // IIllustrationResultHelper, not just this request.
                    NinjectKernelHelper.GetKernel().Rebind<IIllustrationResultHelper>().To<IllustrationResultHelper>();
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_SyleRo_Term.xsl");
                    result = transformTXRequest.ApplyTransform(docToTransform,  xsl2Processor);
                    break;
               #endregion

                #region PRODUCT = Wealth - SyleRo
                case "7051bfdb-b8de-4df9-8327-32db6a67ec36":
                case "d5aad4cf-d674-44ce-aa8f-93a301d16846":
                    NinjectKernelHelper.GetKernel().Rebind<IIllustrationResultHelper>().To<WealthIllustrationResultHelper>();
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_SyleRo_Wealth.xsl");
                    Dictionary<string, string> wealthparameters = _requestTransformHelper.GetParameters(docToTransform);
                    result = transformTXRequest.ApplyTransform(docToTransform,  xsl2Processor, wealthparameters);
                    break;
                #endregion

                #region PRODUCT = CII - SyleRo
                case "ACME_CII":
                case "F61B9312-7834-4650-AD50-35E9F3E222AE":
                    NinjectKernelHelper.GetKernel().Rebind<IIllustrationResultHelper>().To<IllustrationResultHelper>();
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_SyleRo_CII.xsl");
                    Dictionary<string, string> parameters = _requestTransformHelper.GetParameters(docToTransform);
                    result = transformTXRequest.ApplyTransform(docToTransform, xsl2Processor, parameters);
                    break;
                #endregion

                #region PRODUCT = Term - Acme
                // The Acme cases do not rebind the result helper, so they use whatever binding was
                // set last.
                case "D2EE04F3-8B2B-4745-8AFC-770CAFA8F5EA":
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_Acme_Term.xsl");
                    result = transformTXRequest.ApplyTransform(docToTransform, xsl2Processor);
                    break;
                #endregion

                #region PRODUCT = Whole Life - Acme
                case "B30AF07A-B7E5-11DD-AC45-987656D89593":
                    xsl2Processor = GetXsl2Processor(productCode, "XSLT-ACORDToAdminServer_Acme_WholeLife.xsl");
                    result = transformTXRequest.ApplyTransform(docToTransform, xsl2Processor);
                    break;
                #endregion

                default: throw new Exception("Not valid transformation");
            }

            return result;
        }
    }
}
