/*
 * Runs the illustration for the policy in the illustration context. It reads that policy's
 * PolicyGUID, walks the request list held on the generated context, and passes each request whose
 * PolicyGUID matches to the request-processing function, storing the result on the context. Two
 * further copybooks then run in order on the same context.
 */
using FendeVan.Engine.Library;using Ninject;namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL{public class CopyBook_ULIllustration:FendeVan.Engine.Library.Interface.ICopybook
{
public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL.GeneratedContext genCtx)
{
FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
genCtx.PolicyGUID = System.Convert.ToString(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
genCtx.IllustrationRequestsLoop = genCtx.IllustrationRequest;
// The loop index lives on the shared context, so it is reset to start at the first request.
genCtx.IllustrationRequestsLoop_Indexer = 0;
while(genCtx.IllustrationRequestsLoop_Indexer < genCtx.IllustrationRequestsLoop.Count)
{
genCtx.IllustrationRequestObject = genCtx.IllustrationRequestsLoop[genCtx.IllustrationRequestsLoop_Indexer];
genCtx.IllustrationRequestPolicyGUID = System.Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "PolicyGUID"));
// This is an exact, case-sensitive string comparison, so only requests carrying the same GUID text
// are processed.
if(genCtx.IllustrationRequestPolicyGUID == genCtx.PolicyGUID)
{
// Each match overwrites the collection, so with several matching requests only the last one's
// scenarios remain.
genCtx.ScenariosOutputArraysCollection = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL.Function_ULIllustrationProcessRequest.Execute(illusCtx, genCtx.IllustrationRequestObject);
}
genCtx.IllustrationRequestsLoop_Indexer = genCtx.IllustrationRequestsLoop_Indexer + 1;
}
// Runs after the loop. If no request matched, the collection still holds whatever it had before.
new FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL.CopyBook_ULIllustrationGetOutputData().Process(illusCtx, genCtx);
new FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL.CopyBook_ULIllustrationGetOutputMapping().Process(illusCtx, genCtx);
}
}
}
