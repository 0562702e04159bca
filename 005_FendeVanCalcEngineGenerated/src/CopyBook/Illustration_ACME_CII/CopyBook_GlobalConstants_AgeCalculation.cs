/*
 * Fills the generated context with fixed age-calculation type codes, the two-character strings
 * "01" to "05", and two month numbers that follow a zero-based count, with January as 0 and
 * December as 11.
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

public class CopyBook_GlobalConstants_AgeCalculation : ICopybook {
    public void Process(IllustrationContext illusCtx, GeneratedContext genCtx) {
      IAsHelper ai;

      ai = NinjectKernelHelper.GetAsHelper();

      // Each code is a string, not a number, so a comparison elsewhere has to use the padded
      // two-digit form, e.g. "01" rather than "1" or 1.
      genCtx.AGE_NEAREST_BDAY_CALC_TYPE = Convert.ToString("01");

      genCtx.AGE_LAST_BDAY_CALC_TYPE = Convert.ToString("02");

      genCtx.AGE_NEXT_BDAY_CALC_TYPE = Convert.ToString("03");

      genCtx.AGE_AT_EOY_CALC_TYPE = Convert.ToString("04");

      genCtx.AGE_AT_BOY_CALC_TYPE = Convert.ToString("05");

      // A month value compared with these two has to be zero-based too: a one-based December (12)
      // would never equal DECEMBER (11).
      genCtx.JANUARY = ai.ToInt(0);

      genCtx.DECEMBER = ai.ToInt(11);
    }
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
