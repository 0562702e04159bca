/*
 * Credits one month of interest to both the fund value and the service account in
 * ScenarioDataCollection. Each balance earns at a monthly rate derived from that month's annual
 * rate in its own array. The interest is added to the balance and to a yearly running total, all
 * stored under string keys in the same dictionary, which is returned changed in place.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
public static class Function_ULIllustrationCreditInterest
{
  private static readonly IAsHelper AsHelper =
  NinjectKernelHelper.GetKernel().Get<IAsHelper>();
  public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
  Dictionary<string,object> ScenarioDataCollection)
  {
      double ZERO = 0;
      double ONE = 1;
      double MONTHS_PER_YEAR = 12;
      int MONTHIDX = AsHelper.ToInt((AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")));
      List<double?> TABL_INT_RATE = new List<double?>(AsHelper.ToInt(0));
      TABL_INT_RATE.AddRange(Enumerable.Repeat((double?)(ZERO), AsHelper.ToInt(0)));
      TABL_INT_RATE = (List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
      double INT_RATE_ab = AsHelper.ToDouble((AsHelper.ItemAtIndex(TABL_INT_RATE, MONTHIDX)));
      // The annual rate is converted to the equivalent monthly compound rate, rounded to 8 places.
      // For example, 0.05 gives 1.05^(1/12) − 1 = 0.00407412, which differs from 0.05/12. ONE /
      // MONTHS_PER_YEAR is double division, so the exponent is 1/12 and not zero.
      double INT_RATE_BUMP_ac = AsHelper.ToDouble((AsHelper.Round((AsHelper.Pow((ONE + INT_RATE_ab),(ONE / MONTHS_PER_YEAR)) - ONE), 8)));
      double FUND_VALUE_ad = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")));
      // Interest is the balance read on entry times the monthly rate, rounded to cents. For
      // example, 10,000 at 0.00407412 earns 40.74, which leaves a balance of 10,040.74.
      double INT_EARN_ae = AsHelper.ToDouble((AsHelper.Round((FUND_VALUE_ad * INT_RATE_BUMP_ac), 2)));
      double INT_EARN_Y_af = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey")));
      // The yearly total and the new balance are each rounded to cents after the addition, so both
      // stay two-place values.
      INT_EARN_Y_af = AsHelper.ToDouble((AsHelper.Round((INT_EARN_Y_af + INT_EARN_ae), 2)));
      FUND_VALUE_ad = AsHelper.ToDouble((AsHelper.Round((FUND_VALUE_ad + INT_EARN_ae), 2)));
      AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)FUND_VALUE_ad);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", (object)INT_EARN_ae);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", (object)INT_EARN_Y_af);
      List<double?> TABL_INT_RATE_SA = new List<double?>(AsHelper.ToInt(0));
      TABL_INT_RATE_SA.AddRange(Enumerable.Repeat((double?)(ZERO), AsHelper.ToInt(0)));
      // The service account goes through the same steps with its own rate array and keys. Its
      // balance is read from ServiceAccountKey, separately from the fund value just written.
      TABL_INT_RATE_SA = (List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountInterestRateArrayKey");
      double SA_INT_RATE_ag = AsHelper.ToDouble((AsHelper.ItemAtIndex(TABL_INT_RATE_SA, MONTHIDX)));
      double SA_INT_BUMP_ah = AsHelper.ToDouble((AsHelper.Round((AsHelper.Pow((ONE + SA_INT_RATE_ag),(ONE / MONTHS_PER_YEAR)) - ONE), 8)));
      double SA_VALUE_ai = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey")));
      double SA_INT_EARN_aj = AsHelper.ToDouble((AsHelper.Round((SA_VALUE_ai * SA_INT_BUMP_ah), 2)));
      double SA_INT_EARN_Y_ak = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey")));
      SA_INT_EARN_Y_ak = AsHelper.ToDouble((AsHelper.Round((SA_INT_EARN_Y_ak + SA_INT_EARN_aj), 2)));
      SA_VALUE_ai = AsHelper.ToDouble((AsHelper.Round((SA_VALUE_ai + SA_INT_EARN_aj), 2)));
      AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", (object)SA_VALUE_ai);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", (object)SA_INT_EARN_aj);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey", (object)SA_INT_EARN_Y_ak);
      
      return ScenarioDataCollection;
  }
}
}
