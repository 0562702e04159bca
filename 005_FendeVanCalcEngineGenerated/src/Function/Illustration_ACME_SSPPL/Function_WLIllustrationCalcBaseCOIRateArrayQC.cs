/*
 * Builds a per-year list of base COI rates for one segment by reading one or two rates from the
 * rate cache. The rate table name, COI type, juvenile attained-age limit and juvenile tobacco
 * value come from SegmentRulesMap. Gender, tobacco, band, lives type and issue age come from the
 * arguments. Both lookups use the same fixed Duration, so every year receives one of two rates:
 * the normal one or the juvenile-tobacco one. The list goes back through the ref argument, and the
 * string result is always "NA".
 */
using System;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using Ninject.Activation;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	public static class Function_WLIllustrationCalcBaseCOIRateArrayQC
	{

/// <summary>
/// Returns "NA" on every path, so callers read the real result from BaseCOIRateArray, which is
/// replaced by a new list. IllustrationEffectiveDate must have a value, because reading .Value on a
/// null Nullable&lt;DateTime&gt; throws InvalidOperationException before any rate is read.
/// </summary>
public static string Execute  (FendeVan.Engine.Library.IllustrationContext illusCtx, int YearsToIllustrate, int SegmentEffIssueAge, DateTime? IllustrationEffectiveDate, string SegmentEffGender, string SegmentEffTobaccoPremiumBasis, string Band, string SegmentLivesType, string SegmentShortName, System.Collections.Generic.Dictionary<string, object> SegmentRulesMap, ref System.Collections.Generic.List<double?> BaseCOIRateArray	)
{
  double LIFETOAGE = AsHelper.ToDouble ((object)999999999999L);
  int PROCOPTIONSELECT = AsHelper.ToInt (1);
  double INTERPCOIRATES = AsHelper.ToDouble ((object)1);
  // ZERO is the starting rate and the value every slot is filled with before the loop writes it.
  double ZERO = AsHelper.ToDouble ((object)0);
  int INTTRUE = AsHelper.ToInt (0);
  int INTFALSE = AsHelper.ToInt (-1);
  double DBLFALSE = AsHelper.ToDouble ((object)(-1d));
  string CHECKED = System.Convert.ToString ("CHECKED");
  string UNCHECKED = System.Convert.ToString ("UNCHECKED");
  bool TRUEBOOL = AsHelper.ToBool (true);
  bool FALSEBOOL = AsHelper.ToBool (false);
  string RIDERINSFORMAT2 = System.Convert.ToString ("01");
  string SUPPLEMENTTHREEFORMAT2 = System.Convert.ToString ("00");
  int ADDTERM = AsHelper.ToInt (1);
  int SUBTRACTTERM = AsHelper.ToInt (0);
  // This text is what Execute hands back, whatever the rates turn out to be.
  string ERRORCALCNA = System.Convert.ToString ("NA");
  double TOLERANCEAMOUNT = AsHelper.ToDouble ((object)3.141592);
  int OPTIONNOTSELECTEDFORPRODUCT = AsHelper.ToInt (2);
  string WLIPROOPTION = System.Convert.ToString ("01");
  string WLIVOLOPTION = System.Convert.ToString ("02");
  string WLIENHOPTION = System.Convert.ToString ("01");
  string WLIUOWOPTION = System.Convert.ToString ("03");
  string WLIUOWUPGRADEOPTION = System.Convert.ToString ("01");
  string ULLEENHOPTION = System.Convert.ToString ("12");
  string APTOPTION = System.Convert.ToString ("99");
  string APTLIFELENGTH1 = System.Convert.ToString ("T10");
  string APTLIFELENGTH1RPB = System.Convert.ToString ("T10RPB");
  string APTLIFELENGTH2 = System.Convert.ToString ("T15");
  string APTLIFELENGTH3 = System.Convert.ToString ("T20");
  string APTLIFELENGTH4 = System.Convert.ToString ("T30");
  string LCWPOPTION = System.Convert.ToString ("01");
  string LATROPTION = System.Convert.ToString ("02");
  string LASROPTION = System.Convert.ToString ("03");
  string LTPROPTION = System.Convert.ToString ("01");
  string ENHANCEDGIROPTION = System.Convert.ToString ("03");
  string HEALTHGIROPTION = System.Convert.ToString ("02");
  string ACCELERATEDDEATHSSUPPLEMENTSELECT = System.Convert.ToString ("04");
  string ZEROSTEPUPOPTION = System.Convert.ToString ("00");
  int INTRESETSEGMENTEFFECTIVEAGE = AsHelper.ToInt (100);
  int INTSHOGGRADEDBNACOIEFFECTIVEAGE = AsHelper.ToInt (85);
  int INTULTMTERMSECBNACOIEFFECTIVEAGE = AsHelper.ToInt (70);
  int INTNBRSEGMENTISSUEAGE1 = AsHelper.ToInt (70);
  int INTNBRDURATION20 = AsHelper.ToInt (20);
  int INTNBRSEGMENTISSUEAGE2 = AsHelper.ToInt (55);
  int INTNBRDURATION11 = AsHelper.ToInt (10);
  int INTRESETSEGMENTISSUEAGE1 = AsHelper.ToInt (60);
  int INTRESETSEGMENTISSUEAGE2 = AsHelper.ToInt (60);
  int INTLCWPISSUEAGE = AsHelper.ToInt (70);
  int INTLCWPISSUEAGE25 = AsHelper.ToInt (70);
  int INTLATRPROISSUEAGE = AsHelper.ToInt (25);
  // 17 is the issue age below which a second lookup, with the juvenile tobacco value, may be made.
  int INTNBRSEGMENTISSUEAGE3 = AsHelper.ToInt (17);
  int INTNBRSEGMENTISSUEAGE4 = AsHelper.ToInt (18);
  int INTNBRSEGMENTISSUEAGE5 = AsHelper.ToInt (16);
  int INTNBRDURATION10 = AsHelper.ToInt (9);
  double NBRMINNCCOISEGEFFDT = AsHelper.ToDouble ((object)1.035);
  int INTNBRDURATION7 = AsHelper.ToInt (8);
  double NBRMINNCCOIRATEFACTOR = AsHelper.ToDouble ((object)0.09);
  string LFCSEGMENTSHORTNAME3 = System.Convert.ToString ("37");
  string GICSEGMENTSHORTNAME5 = System.Convert.ToString ("01");
  string LTPSEGMENTSHORTNAME5 = System.Convert.ToString ("35");
  string UNDERLYINGLLESHORTNAME1 = System.Convert.ToString ("20");
  string UNDERLYINGPWLSHORTNAME1 = System.Convert.ToString ("07");
  string UNDERLYINGULLSHORTNAME1 = System.Convert.ToString ("00");
  string TERSEGMENTSHORTNAME10 = System.Convert.ToString ("01");
  string TERMUDBSEGMENTSHORTNAME10 = System.Convert.ToString ("02");
  string WLESEGMENTSHORTNAME1 = System.Convert.ToString ("00");
  string WLESEGMENTSHORTNAME5 = System.Convert.ToString ("01");
  string WLPPSEGMENTSHORTNAME1 = System.Convert.ToString ("02");
  string ULLESEGMENTSHORTNAME1 = System.Convert.ToString ("00");
  string ZAHSEGMENTSHORTNAME = System.Convert.ToString ("04");
  string SOVSEGMENTSHORTNAME3 = System.Convert.ToString ("71");
  string SEGMENTSHORTNAME2 = System.Convert.ToString ("34");
  string RWQSUPPLEMENTSEGMENTSHORTNAME = System.Convert.ToString ("01");
  string WPDSUPPLEMENTSEGMENTSHORTNAME = System.Convert.ToString ("02");
  string ADBSUPPLEMENTSEGMENTSHORTNAME = System.Convert.ToString ("03");
  string RETURNEDPREMSEGMENTSHORTNAME = System.Convert.ToString ("04");
  string ACCELERATEDDEATHSUPPLEMENT = System.Convert.ToString ("04");
  string SBTSEGMENTSHORTNAME1 = System.Convert.ToString ("22");
  string SOVSEGMENTSHORTNAME2 = System.Convert.ToString ("34");
  string WLIUPGRADESEGMENTSHORTNAME = System.Convert.ToString ("75");
  string WLIUPGRADESEGMENTSHORTNAME1 = System.Convert.ToString ("76");
  string WLIUPGRADESEGMENTSHORTNAME2 = System.Convert.ToString ("77");
  string ULLUPGRADESEGMENTSHORTNAME = System.Convert.ToString ("78");
  string LATRPURCHASEOPTIONSHORTNAME = System.Convert.ToString ("08");
  string ACSECONDARYGUARANTEESHORTNAME = System.Convert.ToString ("80");
  string ULLSEGMENTSHORTNAME2 = System.Convert.ToString ("71");
  double NBRSODSYNDICATESHARE = AsHelper.ToDouble ((object)100d);
  string LIFEPAY10 = System.Convert.ToString ("SLF_SSPPL_BASE_LIMPAY10");
  string LIFEPAY15 = System.Convert.ToString ("SLF_SSPPL_BASE_LIMPAY15");
  string LIFEPAY20 = System.Convert.ToString ("SLF_SSPPL_BASE_LIMPAY20");
  string LIFETPYRT = System.Convert.ToString ("SLF_SSPPL_BASE_YRT100");
  string ANCHOR = System.Convert.ToString ("ANCHOR");
  NBRSODSYNDICATESHARE = AsHelper.ToDouble ((object)100d);
  string LCWPEXT4ISSUEOPTION = System.Convert.ToString ("01");
  string LCWPISSUEOPTION = System.Convert.ToString ("02");
  string LATRISSUEOPTION = System.Convert.ToString ("03");
  string OPTIONTOPURCHASETAXCORRECTION = System.Convert.ToString ("01");
  string DEFAULTTOPURCHASETAXCORRECTION = System.Convert.ToString ("02");
  string MIN5YEARSTMPFORCORRIDOR = System.Convert.ToString ("1618");
  // The COI type becomes a rate criterion, and the rate description names the rate table that both
  // requests are created against.
  string strCOITypeFromMap = System.Convert.ToString ((object) AsHelper.ItemAtIndex (SegmentRulesMap, "COITypeFromMap"));
  string RateDescriptionFromMap = System.Convert.ToString ((object) AsHelper.ItemAtIndex (SegmentRulesMap, "RateDescriptionFromMap"));
  // Each year's attained age is compared with this limit in the loop. Years below it take the
  // juvenile tobacco rate.
  int intJuvenileAttainedAgeLimitFromMap = AsHelper.ToInt ((object) AsHelper.ItemAtIndex (SegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));
  // When a juvenile issue age already has this tobacco basis, no second lookup is needed.
  string strJuvenileTobaccoFromMap = System.Convert.ToString ((object) AsHelper.ItemAtIndex (SegmentRulesMap, "JuvenileTobaccoFromMap"));
  double NCCOIRate = ZERO;
  // Issue age plus one, kept for the whole method. Example: issue age 12 gives Duration 13 for
  // both lookups, and no per-year duration is ever passed.
  int Duration = SegmentEffIssueAge + 1;
  // The request is created with the illustration effective date as both of its dates. It is
  // disposed when the block ends, after the rate has been read.
  using (FendeVan.Engine.Library.Rate.RateRequest rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest (RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
  {
    // Criteria are set by mapping name. Both lookups set the same seven criteria in the same
    // order.
    rateRequest.RateCriteria.SetCriteriaFromMapping ("Gender", SegmentEffGender);
    rateRequest.RateCriteria.SetCriteriaFromMapping ("Tobacco", SegmentEffTobaccoPremiumBasis);
    rateRequest.RateCriteria.SetCriteriaFromMapping ("Band", Band);
    rateRequest.RateCriteria.SetCriteriaFromMapping ("COIType", strCOITypeFromMap);
    rateRequest.RateCriteria.SetCriteriaFromMapping ("LivesType", SegmentLivesType);
    rateRequest.RateCriteria.SetCriteriaFromMapping ("IssueAge", SegmentEffIssueAge);
    rateRequest.RateCriteria.SetCriteriaFromMapping ("Duration", Duration);
    NCCOIRate = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRate (rateRequest);
  }
  // Starts equal to the normal rate. When the second lookup is skipped, both choices in the loop
  // therefore give the same value.
  double NCCOIRateAltTob = NCCOIRate;
  // Example: issue age 10 with tobacco basis A and juvenile value B makes the second lookup. Issue
  // age 17, or a basis equal to the juvenile value, does not.
  if (SegmentEffIssueAge < INTNBRSEGMENTISSUEAGE3 && SegmentEffTobaccoPremiumBasis != strJuvenileTobaccoFromMap)
  {
    using (FendeVan.Engine.Library.Rate.RateRequest rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest (RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
    {
      rateRequest.RateCriteria.SetCriteriaFromMapping ("Gender", SegmentEffGender);
      // Only the tobacco criterion differs from the first request.
      rateRequest.RateCriteria.SetCriteriaFromMapping ("Tobacco", strJuvenileTobaccoFromMap);
      rateRequest.RateCriteria.SetCriteriaFromMapping ("Band", Band);
      rateRequest.RateCriteria.SetCriteriaFromMapping ("COIType", strCOITypeFromMap);
      rateRequest.RateCriteria.SetCriteriaFromMapping ("LivesType", SegmentLivesType);
      rateRequest.RateCriteria.SetCriteriaFromMapping ("IssueAge", SegmentEffIssueAge);
      rateRequest.RateCriteria.SetCriteriaFromMapping ("Duration", Duration);
      NCCOIRateAltTob = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRate (rateRequest);
    }
  }
  // The fill creates YearsToIllustrate slots so the index writes below stay in range. Zero years
  // leaves an empty list.
  BaseCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt (YearsToIllustrate));
  BaseCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(ZERO), AsHelper.ToInt (YearsToIllustrate)));
  int index = 0;
  for (; index < YearsToIllustrate; ++index)
  {
    int x = index;
    // Attained age starts one above the issue age. Example: issue age 15, juvenile limit 18 and
    // five years give ages 16 to 20. Ages 16 and 17 take the juvenile tobacco rate, and 18 to 20
    // take the normal rate.
    int AttainedAge = SegmentEffIssueAge + 1 + x;
    double InterpCOIRate = NCCOIRate;
    // The short-name test ignores age, so every year of that segment takes the juvenile tobacco
    // rate. That rate equals the normal rate unless the second lookup ran.
    if (AttainedAge < intJuvenileAttainedAgeLimitFromMap || SegmentShortName == "SLF_SSPPL_BASE_LIFEPAY")
      InterpCOIRate = NCCOIRateAltTob;
    // Every slot is overwritten, so when YearsToIllustrate is positive no slot keeps the ZERO
    // fill.
    BaseCOIRateArray[x] = new double? (InterpCOIRate);
  }
  return ERRORCALCNA;
}
 /// <summary>
 /// Resolved from the Ninject kernel when the class is initialized, before Execute first reads it,
 /// and shared by all calls.
 /// </summary>
 private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
	}
}
