/*
 * Sets the illustration transaction codes on the generated context, after first running the
 * all-codes copybook so that one call fills both sets of fields. The order matters: the two
 * solve-for codes assigned here come after the ones from CopyBook_GlobalConstants_AllCodes and
 * overwrite them, though with the same values.
 */
using System;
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

public class CopyBook_GlobalConstants_IllusTxnCodes : ICopybook {
    public void Process(IllustrationContext illusCtx, GeneratedContext genCtx) {
      new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);

      // Transaction mode codes are a separate scheme from premium mode codes: monthly is "04" here
      // but "12" in MONTHLY_MODE_CODE.
      genCtx.ILLUS_TXN_MODE_MONTHLY = Convert.ToString("04");

      genCtx.ILLUS_TXN_MODE_ANNUAL = Convert.ToString("01");

      genCtx.ILLUS_TXN_SOLVE_FOR_DURATION = Convert.ToString("02");

      genCtx.SOLVE_FOR_DEATH_BENEFIT = Convert.ToString("01");

      genCtx.SOLVE_FOR_PREMIUM = Convert.ToString("02");

      // The primary type is the single digit "3", while secondary types have two or three digits,
      // e.g. "704" next to primary type "70".
      genCtx.ILLUS_TXN_PRIMARY_TYPE_SCHEDULED_DEPOSIT = Convert.ToString("3");

      genCtx.ILLUS_TXN_SECONDARY_TYPE_SPECIFIED_SCH_DEPOSIT_AMT = Convert.ToString("30");

      genCtx.ILLUS_TXN_SECONDARY_TYPE_YEARLY_MINIMUM_DEPOSIT_AMT = Convert.ToString("34");

      genCtx.ILLUS_TXN_PRIMARY_TYPE_OVERRIDE = Convert.ToString("70");

      genCtx.ILLUS_TXN_SECONDARY_TYPE_COMMISSION_OVERRIDE = Convert.ToString("704");
    }
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
