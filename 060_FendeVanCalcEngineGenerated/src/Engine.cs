/*
 * Entry point that turns a TX request XML document into an illustration response. The request is
 * transformed and parsed into an IllustrationContext, and its transaction GUID is compared with
 * the GUID attributed to the transactionIllustration_Trad copybook. Only on a match does it build
 * a GeneratedContext, run that copybook and produce the result XML. Both thread cultures are
 * switched to en-US for the run and restored before either return.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;
using System.Threading;

using Ninject;

using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;


//Generated for Acme 2.0.19.0
namespace FendeVan.CalcEngine.Generated
{
    /// <summary>
    /// Engine is the class where all transactions can be invoked.
    /// </summary>
    public class Engine : IIllustrationServer
    {
        /// <summary>
        /// The main method for all illustrations.
        /// It takes in the TX Request. Performs the necessary generation, and return the illustration response
        /// </summary>
        public virtual System.Threading.Tasks.Task<IllustrationResponse> ProcessIllustrationRequest(XDocument txRequest)
        {

            // The caller's culture is saved here so that it can be put back on both return paths.
            System.Globalization.CultureInfo currentThreadCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Temporary setting of CI to En-US. Otherwise non-English characters will not be displayed properly.
            System.Globalization.CultureInfo prc = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = prc;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(prc.Name);
            
            ITransformHelper transformHelper = NinjectKernelHelper.GetKernel().Get<ITransformHelper>();
            XDocument txRequestTransformed = transformHelper.TransformTXRequest(txRequest);
            // The context is built from the transformed document, not the raw request, and the
            // same transformed document is later passed to output generation.
            IllustrationContext illusCtx = IllustrationContext.BuildFromXml(txRequestTransformed);

            IActivityTool activityTool = NinjectKernelHelper.GetKernel().Get<IActivityTool>();
            string transactionGuid = activityTool.GetTransactionGuid(illusCtx);

            // The copybook type is looked up by its full name string, and the two GUIDs are
            // compared case-insensitively.
            if (transactionGuid.Equals(TransactionGuidAttribute.GetTransactionGuid(Type.GetType("FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan.transactionIllustration_Trad")), StringComparison.InvariantCultureIgnoreCase))
					{
            var illusCtx1 = illusCtx;
            var genCtx = new Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext();
            var illusResultMappings = new List<IllustrationResultMapping>();
            // The same list object goes to genCtx and later to GenerateOutput. Any mappings added
            // through genCtx.IllusResultMapping during Process are therefore what the output uses.
            genCtx.IllusResultMapping = illusResultMappings;
            // The request, transaction and basis collections are exposed on genCtx so the
            // copybooks can read them without the IllustrationContext. Transactions and bases come
            // only from the first request.
            genCtx.IllustrationRequest = illusCtx.Policy.IllustrationRequests;
            genCtx.IllustrationTransaction = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions;
            genCtx.IllustrationBasis = illusCtx.Policy.IllustrationRequests.First().IllustrationBases;

            new CopyBook.Illustration_Trad_ACME_Dev_Plan.transactionIllustration_Trad().Process(illusCtx1, genCtx);

            IllustrationResponse response1 = (IllustrationResponse)NinjectKernelHelper.GetKernel().Get<IIllustrationResponse>();
            try
            {
            XDocument resultDocument1 = new IllustrationResultHelper().GenerateOutput(illusResultMappings, genCtx, txRequestTransformed);
            response1.IsProcessSuccessful = true;
            response1.Response = resultDocument1.ToString();
            }
            catch (Exception ex)
            {
            // On failure, the exception is kept on the response and Response is set to an empty
            // string rather than null.
            response1.IsProcessSuccessful = false;
            response1.ProcessException = ex;
            response1.Response = string.Empty;
            }
            Thread.CurrentThread.CurrentUICulture = currentThreadCultureInfo;

            // CurrentCulture is recreated from the saved culture's name instead of being
            // reassigned, while CurrentUICulture gets the saved object itself.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(currentThreadCultureInfo.Name);
            // The response is already complete at this point; Task.Run only wraps it in a task.
            return System.Threading.Tasks.Task.Run(() => response1);
					}
            else
					{
            Thread.CurrentThread.CurrentUICulture = currentThreadCultureInfo;

            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(currentThreadCultureInfo.Name);
					// For any other transaction GUID the method returns null instead of a Task, so
					// callers must check for null before awaiting.
					return null;
					}
        }
    }
}
