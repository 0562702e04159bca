/*
 * Entry transaction for the illustration: it fills in the activity effective date on the
 * illustration context when that date is missing, then passes both contexts to the CII
 * illustration copybook.
 */
using System.Runtime.CompilerServices;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII {
#pragma warning disable 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 

[TransactionGuid("2172274e-a4df-4469-a1b4-f4b0b08c0d22")]
public class transactionIllustration : ICopybook, ITransaction
{
  public void Process(IllustrationContext illusCtx, object genCtx)
  {
    // This step runs before the copybook so that the copybook sees an effective date on illusCtx.
    NinjectKernelHelper.GetKernel().Get<IActivityTool>().SetActivityEffectiveDateIfMissing(illusCtx);

    // genCtx arrives as object and is cast to dynamic, so the Process overload is bound at run
    // time, and a context of the wrong type fails only at that point.
    new CopyBook_CIIIllustration().Process(illusCtx, (dynamic) genCtx);
  }
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
