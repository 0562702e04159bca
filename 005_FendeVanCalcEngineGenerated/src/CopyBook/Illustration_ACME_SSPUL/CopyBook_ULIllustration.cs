/*
 * Runs the illustration for the current policy: reads its GUID, runs the request function for each
 * illustration request carrying the same GUID, then builds output data and mapping from the
 * context. The loop index, current request and its GUID are context fields, so later copybooks
 * still see their last values.
 */
using System;
using Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_ULIllustration : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            genCtx.PolicyGUID = Convert.ToString(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            genCtx.IllustrationRequestsLoop = genCtx.IllustrationRequest;
            for (genCtx.IllustrationRequestsLoop_Indexer = 0; genCtx.IllustrationRequestsLoop_Indexer < genCtx.IllustrationRequestsLoop.Count; genCtx.IllustrationRequestsLoop_Indexer++)
            {
                genCtx.IllustrationRequestObject = genCtx.IllustrationRequestsLoop[genCtx.IllustrationRequestsLoop_Indexer];
                genCtx.IllustrationRequestPolicyGUID = Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "PolicyGUID"));
                // Ordinal, case-sensitive string match. Each match overwrites
                // ScenariosOutputArraysCollection, so the last matching request wins; with none,
                // the field keeps its earlier value.
                if (genCtx.IllustrationRequestPolicyGUID == genCtx.PolicyGUID)
                {
                    genCtx.ScenariosOutputArraysCollection = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL.Function_ULIllustrationProcessRequest.Execute(illusCtx, genCtx.IllustrationRequestObject);
                }
            }
            // Both output copybooks run after the loop, whether or not any request matched, so
            // they see the final scenarios result.
            new FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL.CopyBook_ULIllustrationGetOutputData().Process(illusCtx, genCtx);
            new FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL.CopyBook_ULIllustrationGetOutputMapping().Process(illusCtx, genCtx);
        }
    }
}
