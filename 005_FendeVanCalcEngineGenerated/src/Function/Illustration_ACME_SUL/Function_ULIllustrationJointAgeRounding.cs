/*
 * Maps a segment's effective issue age to the lower bound of an age band. The choice of band table
 * depends on COICalculationType. If it equals the code held in strCOIJointAge16CalcType ("02"),
 * the bounds are 0, 16, 30, 50 and 60. If it equals the code in strCOIJointAge30CalcType ("01"),
 * the bounds are 0, 30, 50, 60 and 70. Any other value, null included, returns 0. The many string
 * constants set up first come from a shared layout, and only the two calculation-type codes take
 * part in the decision.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Holds no state of its own besides the AsHelper field; the result depends only on the two
	/// arguments.
	/// </summary>
	public static class Function_ULIllustrationJointAgeRounding
	{
		
		
		/// <summary>
		/// Resolved from the Ninject kernel once per type on first use and shared by every call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		
		/// <summary>
		/// Returns an Int32 band floor; illusCtx is accepted but not read.
		/// </summary>
		public static Int32 Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, string COICalculationType, Int32 SegmentEffIssueAge)
		{
			// Local constants assigned from literals below; the band bounds themselves are
			// literals inside the comparisons, not these constants.
			Double numInfinity = 0;
			Int32 numOne = 0;
			Double decOne = 0;
			Double decZero = 0;
			Int32 numZero = 0;
			Int32 numMinusOne = 0;
			Double decMinusOne = 0;
			string strCHECKED = string.Empty;
			string strUNCHECKED = string.Empty;
			bool blnTrue = false;
			bool blnFalse = false;
			string strClonedPolicy = string.Empty;
			string strOriginalPolicy = string.Empty;
			Int32 numOriginalClonedFlagMaster = 0;
			Int32 numIllustratedScenarioIndicator = 0;
			string strValueNotAvailable = string.Empty;
			Double decMathPI = 0;
			Int32 numNA = 0;
			// Code strings assigned below. Several names reuse the same literal, and the names do
			// not match their values: strCOIJointAge30CalcType holds "01" and
			// strCOIJointAge16CalcType holds "02", so the literal value is what callers must pass.
			string strMIMICJointAge16RoundingCalcType = string.Empty;
			string strMIMICJointAge30RoundingCalcType = string.Empty;
			string strJointAge16RoundingCalcType = string.Empty;
			string strJointAge30RoundingCalcType = string.Empty;
			string strT10HypotheticalCashValueT10IndicatorToggleVar = string.Empty;
			string strRPBAdjustmentFactor_T10 = string.Empty;
			string strT10HypotheticalCashValueCOIDivisor = string.Empty;
			string strHypotheticalCashValueT10IndicatorValueVar = string.Empty;
			string strMimicJointAgeRoundingCalcType = string.Empty;
			string strLt90MaleTobaccoCoiType = string.Empty;
			string strLt90FemaleTobaccoCoiType = string.Empty;
			string strLt65MaleTobaccoCoiType = string.Empty;
			string strLt65FemaleTobaccoCoiType = string.Empty;
			string strLt75TwoYearTobaccoCoiType = string.Empty;
			string strLt46TwoYearTobaccoCoiType = string.Empty;
			string strCoimInterpolationFlag = string.Empty;
			string strIsSecGuaranteedCoiVarName = string.Empty;
			string strMimicJointAge16 = string.Empty;
			string strMimicJointAge30 = string.Empty;
			string strExtPltRateInd = string.Empty;
			string strT15SndG2RateTerm = string.Empty;
			string strT20SndG2RateTerm = string.Empty;
			string strT30SndG2RateTerm = string.Empty;
			string strT50SndG2RateTerm = string.Empty;
			string acmeULPolicy = string.Empty;
			string strSegmentRateBase = string.Empty;
			string strCOIRateClass = string.Empty;
			string strExtClassPct = string.Empty;
			string strCoimFlag = string.Empty;
			string strMortLongevityInd = string.Empty;
			string strPolicySatisfiesRule127 = string.Empty;
			string strUPCGender1 = string.Empty;
			string strUPCGender2 = string.Empty;
			string strUPCRateClass1 = string.Empty;
			string strUPCRateClass2 = string.Empty;
			string strPrimaryPartyRate = string.Empty;
			string strSecondaryPartyRate = string.Empty;
			string strPCIbase = string.Empty;
			string strSCIbase = string.Empty;
			string strSingleOrSecondInsured = string.Empty;
			string strLt105MaleTobaccoCoiType = string.Empty;
			string numSmokerIndicatorTobacco = string.Empty;
			string strCOIJointAge30CalcType = string.Empty;
			string strCOIJointAge16CalcType = string.Empty;
			string strT10Key = string.Empty;
			string strT10RPBKey = string.Empty;
			string strT15Key = string.Empty;
			string strT20Key = string.Empty;
			string strT30Key = string.Empty;
			string strIssueDate = string.Empty;
			string strJointUnisex = string.Empty;
			string strFirstToDie = string.Empty;
			string strSingle = string.Empty;
			string strPrimary = string.Empty;
			string strSecondary = string.Empty;
			string strFullDuration = string.Empty;
			string strOne = string.Empty;
			string strSeven = string.Empty;
			string numZeroValue = string.Empty;
			string strTable = string.Empty;
			string strAge = string.Empty;
			string strAgeAlternate = string.Empty;
			string strOptionSetA1 = string.Empty;
			string strOptionSetA2 = string.Empty;
			string strOptionSetA3 = string.Empty;
			string strOptionSetB1 = string.Empty;
			string strOptionSetB2 = string.Empty;
			string strOptionSetC1 = string.Empty;
			string strOptionSetC2 = string.Empty;
			string strOptionSetC3 = string.Empty;
			string strOptionSetC4 = string.Empty;
			string strOptionSetC5 = string.Empty;
			string strOptionSetD1 = string.Empty;
			string strOptionSetD2 = string.Empty;
			string strOptionSetD3 = string.Empty;
			string strOptionSetD4 = string.Empty;
			string strCode22 = string.Empty;
			string strCode34 = string.Empty;
			string strCode75 = string.Empty;
			string strCode76 = string.Empty;
			string strCode77 = string.Empty;
			string strCode78 = string.Empty;
			string strCode08 = string.Empty;
			string strCode80 = string.Empty;
			string strOptionSetE1 = string.Empty;
			string strOptionSetE2 = string.Empty;
			int numThree = 0;
			int numOneValue = 0;
			int numTwo = 0;
			int result = 0;
			numInfinity = AsHelper.ToDouble(999999999999L);
			numOne = AsHelper.ToInt(1);
			decOne = AsHelper.ToDouble(1L);
			decZero = AsHelper.ToDouble(0L);
			numZero = AsHelper.ToInt(0L);
			numMinusOne = AsHelper.ToInt(-1L);
			decMinusOne = AsHelper.ToDouble(-1L);
			strCHECKED = System.Convert.ToString("CHECKED");
			strUNCHECKED = System.Convert.ToString("UNCHECKED");
			blnTrue = AsHelper.ToBool(true);
			blnFalse = AsHelper.ToBool(false);
			strClonedPolicy = System.Convert.ToString("01");
			strOriginalPolicy = System.Convert.ToString("00");
			numOriginalClonedFlagMaster = AsHelper.ToInt(1L);
			numIllustratedScenarioIndicator = AsHelper.ToInt(0L);
			strValueNotAvailable = System.Convert.ToString("NA");
			decMathPI = AsHelper.ToDouble(3.14159200000000018D);
			numNA = AsHelper.ToInt(2L);
			strMIMICJointAge16RoundingCalcType = System.Convert.ToString("01");
			strMIMICJointAge30RoundingCalcType = System.Convert.ToString("02");
			strJointAge16RoundingCalcType = System.Convert.ToString("01");
			strJointAge30RoundingCalcType = System.Convert.ToString("02");
			strT10HypotheticalCashValueT10IndicatorToggleVar = System.Convert.ToString("01");
			strRPBAdjustmentFactor_T10 = System.Convert.ToString("03");
			strT10HypotheticalCashValueCOIDivisor = System.Convert.ToString("01");
			strHypotheticalCashValueT10IndicatorValueVar = System.Convert.ToString("12");
			strMimicJointAgeRoundingCalcType = System.Convert.ToString("T10");
			strLt90MaleTobaccoCoiType = System.Convert.ToString("T10RPB");
			strLt90FemaleTobaccoCoiType = System.Convert.ToString("T15");
			strLt65MaleTobaccoCoiType = System.Convert.ToString("T20");
			strLt65FemaleTobaccoCoiType = System.Convert.ToString("T30");
			strLt75TwoYearTobaccoCoiType = System.Convert.ToString("01");
			strLt46TwoYearTobaccoCoiType = System.Convert.ToString("02");
			strCoimInterpolationFlag = System.Convert.ToString("03");
			strIsSecGuaranteedCoiVarName = System.Convert.ToString("01");
			strMimicJointAge16 = System.Convert.ToString("03");
			strMimicJointAge30 = System.Convert.ToString("02");
			strExtPltRateInd = System.Convert.ToString("04");
			strT15SndG2RateTerm = System.Convert.ToString("37");
			strT20SndG2RateTerm = System.Convert.ToString("01");
			strT30SndG2RateTerm = System.Convert.ToString("35");
			strT50SndG2RateTerm = System.Convert.ToString("20");
			acmeULPolicy = System.Convert.ToString("07");
			strSegmentRateBase = System.Convert.ToString("00");
			strCOIRateClass = System.Convert.ToString("01");
			strExtClassPct = System.Convert.ToString("02");
			strCoimFlag = System.Convert.ToString("01");
			strMortLongevityInd = System.Convert.ToString("02");
			strPolicySatisfiesRule127 = System.Convert.ToString("00");
			strUPCGender1 = System.Convert.ToString("11");
			strUPCGender2 = System.Convert.ToString("10");
			strUPCRateClass1 = System.Convert.ToString("79");
			strUPCRateClass2 = System.Convert.ToString("01");
			strPrimaryPartyRate = System.Convert.ToString("04");
			strSecondaryPartyRate = System.Convert.ToString("71");
			strPCIbase = System.Convert.ToString("34");
			strSCIbase = System.Convert.ToString("01");
			strSingleOrSecondInsured = System.Convert.ToString("02");
			strLt105MaleTobaccoCoiType = System.Convert.ToString("03");
			numSmokerIndicatorTobacco = System.Convert.ToString("04");
			strCOIJointAge30CalcType = System.Convert.ToString("01");
			strCOIJointAge16CalcType = System.Convert.ToString("02");
			strT10Key = System.Convert.ToString("34");
			strT10RPBKey = System.Convert.ToString("300");
			strT15Key = System.Convert.ToString("341");
			strT20Key = System.Convert.ToString("301");
			strT30Key = System.Convert.ToString("340");
			strIssueDate = System.Convert.ToString("701");
			strJointUnisex = System.Convert.ToString("700");
			strFirstToDie = System.Convert.ToString("3401");
			strSingle = System.Convert.ToString("3402");
			strPrimary = System.Convert.ToString("3403");
			strSecondary = System.Convert.ToString("131");
			strFullDuration = System.Convert.ToString("137");
			strOne = System.Convert.ToString("520");
			strSeven = System.Convert.ToString("530");
			numZeroValue = System.Convert.ToString("700");
			strTable = System.Convert.ToString("701");
			strAge = System.Convert.ToString("01");
			strAgeAlternate = System.Convert.ToString("02");
			strOptionSetA1 = System.Convert.ToString("01");
			strOptionSetA2 = System.Convert.ToString("02");
			strOptionSetA3 = System.Convert.ToString("03");
			strOptionSetB1 = System.Convert.ToString("01");
			strOptionSetB2 = System.Convert.ToString("02");
			strOptionSetC1 = System.Convert.ToString("01");
			strOptionSetC2 = System.Convert.ToString("02");
			strOptionSetC3 = System.Convert.ToString("03");
			strOptionSetC4 = System.Convert.ToString("04");
			strOptionSetC5 = System.Convert.ToString("05");
			strOptionSetD1 = System.Convert.ToString("01");
			strOptionSetD2 = System.Convert.ToString("02");
			strOptionSetD3 = System.Convert.ToString("03");
			strOptionSetD4 = System.Convert.ToString("04");
			strCode22 = System.Convert.ToString("22");
			strCode34 = System.Convert.ToString("34");
			strCode75 = System.Convert.ToString("75");
			strCode76 = System.Convert.ToString("76");
			strCode77 = System.Convert.ToString("77");
			strCode78 = System.Convert.ToString("78");
			strCode08 = System.Convert.ToString("08");
			strCode80 = System.Convert.ToString("80");
			strOptionSetE1 = System.Convert.ToString("01");
			strOptionSetE2 = System.Convert.ToString("02");
			// After this point nothing else is prepared; result is still 0, which is what any
			// unmatched calculation type gets.
			numThree = AsHelper.ToInt(3L);
			numOneValue = AsHelper.ToInt(1L);
			numTwo = AsHelper.ToInt(2L);
			// String == compares ordinally and case-sensitively, so "02" matches here but " 02" or
			// "2" does not.
			if (COICalculationType == strCOIJointAge16CalcType)
			{
				// Bands are half-open, [low, high), and do not overlap, so at most one of these
				// ifs sets result even though none uses else. Any age under 16, negative ages
				// included, gives 0.
				if (SegmentEffIssueAge < 16)
				{
					result = numZero;
				}
				// Example: an age of 16 gives 16 and an age of 29 gives 16, while 30 moves into
				// the next band.
				if (SegmentEffIssueAge >= 16 && SegmentEffIssueAge < 30)
				{
					result = AsHelper.ToInt(16L);
				}
				// Example: an age of 45 satisfies 30 <= 45 < 50 and gives 30.
				if (SegmentEffIssueAge >= 30 && SegmentEffIssueAge < 50)
				{
					result = AsHelper.ToInt(30L);
				}
				if (SegmentEffIssueAge >= 50 && SegmentEffIssueAge < 60)
				{
					result = AsHelper.ToInt(50L);
				}
				// The last band has no upper bound, so an age of 60 and an age of 95 both give 60.
				if (SegmentEffIssueAge >= 60)
				{
					result = AsHelper.ToInt(60L);
				}
				// Returns at once, so the second table is never consulted for this calculation
				// type.
				return result;
			}
			// The second table has the same shape as the first but starts its first non-zero band
			// at 30 and adds a 70 band.
			if (COICalculationType == strCOIJointAge30CalcType)
			{
				// Every age under 30 gives 0 in this table. For example, an age of 25 gives 16
				// under the other type but 0 here.
				if (SegmentEffIssueAge < 30)
				{
					result = numZero;
				}
				if (SegmentEffIssueAge >= 30 && SegmentEffIssueAge < 50)
				{
					result = AsHelper.ToInt(30L);
				}
				// Example: an age of 55 gives 50 here, the same band as in the other table.
				if (SegmentEffIssueAge >= 50 && SegmentEffIssueAge < 60)
				{
					result = AsHelper.ToInt(50L);
				}
				if (SegmentEffIssueAge >= 60 && SegmentEffIssueAge < 70)
				{
					result = AsHelper.ToInt(60L);
				}
				// Example: an age of 70 or 85 gives 70, whereas the other table caps at 60.
				if (SegmentEffIssueAge >= 70)
				{
					result = AsHelper.ToInt(70L);
				}
				return result;
			}
			// Reached only when COICalculationType matches neither code; result is still its
			// initial 0 here.
			return result;
		}
	}
}
