/*
 * Puts fixed numeric, boolean and text values on the generated context. These are a large double
 * cap, the values one, zero and minus one in both int and double form, two, checked and yes/no
 * flags, trigger states and a fixed rate. Nothing is read from illusCtx, and calling it again
 * restores each field to these values.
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

public class CopyBook_GlobalConstants_Numeric : ICopybook {
    public void Process(IllustrationContext illusCtx, GeneratedContext genCtx) {
      IAsHelper ai;

      ai = NinjectKernelHelper.GetAsHelper();

      // INFINITY_DECIMAL is twelve nines, a finite double, so comparisons treat it as a very large
      // cap rather than as double.PositiveInfinity.
      genCtx.INFINITY_DECIMAL = ai.ToDouble(999999999999L);

      genCtx.ONE_INTEGER = ai.ToInt(1);

      genCtx.ONE_DECIMAL = ai.ToDouble(1);

      genCtx.ZERO_DECIMAL = ai.ToDouble(0);

      genCtx.ZERO_INTEGER = ai.ToInt(0);

      genCtx.NEG_ONE_INTEGER = ai.ToInt(-1);

      genCtx.NEG_ONE_DECIMAL = ai.ToDouble(-1d);

      genCtx.CHECKED = Convert.ToString("CHECKED");

      genCtx.UNCHECKED = Convert.ToString("UNCHECKED");

      // The flags come in three forms: bool TRUE and FALSE here, the strings "01" and "00" in YES
      // and NO, and "CHECKED" and "UNCHECKED"; each comparison has to use the form the field
      // holds.
      genCtx.TRUE = ai.ToBool(true);

      genCtx.FALSE = ai.ToBool(false);

      genCtx.YES = Convert.ToString("01");

      genCtx.NO = Convert.ToString("00");

      // TRIGGERED and NOT_TRIGGERED are the ints 1 and 0, the same values as ONE_INTEGER and
      // ZERO_INTEGER.
      genCtx.TRIGGERED = ai.ToInt(1);

      genCtx.NOT_TRIGGERED = ai.ToInt(0);

      genCtx.NOT_APPLIES = Convert.ToString("NA");

      genCtx.HARD_CODED_RATE = ai.ToDouble(3.141592);

      genCtx.TWO_INTEGER = ai.ToInt(2);
    }
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
