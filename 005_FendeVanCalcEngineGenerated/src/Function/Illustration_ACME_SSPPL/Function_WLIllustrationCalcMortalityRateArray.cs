/*
 * Fills a mortality rate list of CalculationArraysLength entries by looking each position up in
 * MortalityTableCollection under a key joining the table description, an age and a duration with
 * underscores. Durations 1 to 16 use the issue age; after that the age rises by one per position
 * with the duration held at 16, and never exceeds 99. The list is returned through the ref
 * parameter, and the method returns "NA".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
  public static class Function_WLIllustrationCalcMortalityRateArray
  {
    static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    public static string Execute(IllustrationContext illusCtx, string MortalityTableDescription, int CalculationArraysLength, int IssueAge, Dictionary<string, object> MortalityTableCollection, ref List<double?> MortalityRateArray)
    {
      double MAX_AMOUNT = AsHelper.ToDouble(999999999999L);
      int ONE = AsHelper.ToInt(1);
      double ZERO = 0;
      int ZEROINT = 0;
      double DIVISOR = 1;
      int NEG_ONE = -1;
      double NEG_ONEDBL = -1;
      string CHECKED = Convert.ToString("CHECKED");
      string UNCHECKED = Convert.ToString("UNCHECKED");
      bool TRUE_BOOL = AsHelper.ToBool(true);
      bool FALSE_BOOL = AsHelper.ToBool(false);
      string YES_FLAG = Convert.ToString("01");
      string NO_FLAG = Convert.ToString("00");
      int TRUE_INT = AsHelper.ToInt(1);
      int FALSE_INT = AsHelper.ToInt(0);
      string NOT_APPLICABLE = Convert.ToString("NA");
      double PI = AsHelper.ToDouble(3.141592);
      int TWO = AsHelper.ToInt(2);
      
      // The caller's list is replaced by a new zero-filled one of the requested length.
      MortalityRateArray = new List<double?>(AsHelper.ToInt(CalculationArraysLength));
      MortalityRateArray.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(CalculationArraysLength)));
      
      for (int MortaliyAgeArrayPosition = 0; MortaliyAgeArrayPosition < CalculationArraysLength; MortaliyAgeArrayPosition++)
      {
        var MortalityDuration = MortaliyAgeArrayPosition + 1;
        var MortalityTableKey = string.Empty;
        if (!(MortalityDuration > 16))
        {
          MortalityTableKey = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(MortalityDuration);
        }
        // IssueAge is a local copy that keeps rising: issue age 40 gives a key ending _40_16 at
        // position 15, then _41_16, _42_16 and so on up to _99_16; an issue age above 99 is looked
        // up as _99_16 from the start.
        if (MortalityDuration > 16 || IssueAge > 99)
        {
          IssueAge = AsHelper.MinOf(99, IssueAge + 1);
          MortalityDuration = AsHelper.ToInt(16);
          
          if (IssueAge > 99)
          {
            MortalityDuration = AsHelper.MinOf(16, 1 + IssueAge - 99);
          }
          MortalityTableKey = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(MortalityDuration);
        }
        var MORTALITY_RATE_TO_WRITE = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityTableCollection, MortalityTableKey));
        MortalityRateArray[MortaliyAgeArrayPosition] = MORTALITY_RATE_TO_WRITE;
      }
      return NOT_APPLICABLE;
    }
  }
}
