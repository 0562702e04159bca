/*
 * Builds the yearly base cost-of-insurance rate list for one illustrated segment, one entry per
 * policy year, and passes it back through the ref parameter. It fetches rate tables from the
 * injected IRateCache, keyed by gender, tobacco basis, band and the segment's rule map. It then
 * walks the years, taking each year's rate from those tables by attained or issue age according to
 * the base type (T10, T75 or T100). Issue ages under 18 follow their own path: tobacco "02" reuses
 * the adult logic, and tobacco "01" switches tables at age 18. Rows past the maturity age or the
 * covered duration are set to zero.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	/// <summary>
	/// Stateless apart from the shared AsHelper; every call rebuilds all of its lists from its
	/// arguments.
	/// </summary>
	public static class Function_CIIIllustrationCalcBaseCOIRateArray
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the type is first used, so a binding for
		/// IAsHelper must exist before any call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// YearsToIllustrate sets the length of the output list. IllustrationEffectiveDate must
		/// have a value, and SegmentRulesMap must hold the keys read below. Whatever list the
		/// caller passed in BaseCOIRateArray is replaced, not filled.
		/// </summary>
		public static string Execute (FendeVan.Engine.Library.IllustrationContext illusCtx, int YearsToIllustrate, int SegmentEffIssueAge, System.Nullable<System.DateTime> IllustrationEffectiveDate, string SegmentEffGender, string SegmentEffTobaccoPremiumBasis, string Band, string SegmentLivesType, System.Collections.Generic.Dictionary<string, object> SegmentRulesMap, ref System.Collections.Generic.List<System.Nullable<double>> BaseCOIRateArray)
		{
			double Const_Rate_999999999999_AA = AsHelper.ToDouble((long)999999999999);
			int Const_Rate_1_AA = AsHelper.ToInt(1);
			double Const_Rate_1_AD = AsHelper.ToDouble(1);
			// Const_Rate_0_AD is the fill value for every pre-sized list and the value written to
			// rows that end coverage. Const_Rate_0_AA is both the lowest age passed to rate
			// lookups and the renewal-boundary test value.
			double Const_Rate_0_AD = AsHelper.ToDouble(0);
			int Const_Rate_0_AA = AsHelper.ToInt(0);
			int Const_Rate_NEG1_AA = AsHelper.ToInt(-1);
			double Const_Rate_NEG1_AD = AsHelper.ToDouble(-1.0);
			string Const_Value_Indicator_CHECKED = (System.Convert.ToString("CHECKED"));
			string Const_Value_Indicator_UNCHECKED = (System.Convert.ToString("UNCHECKED"));
			bool Const_Value_Boolean_TRUE = AsHelper.ToBool((true));
			bool Const_Value_Boolean_FALSE = AsHelper.ToBool((false));
			string Const_Value_Smoker = (System.Convert.ToString("01"));
			string Const_Value_Nonsmoker = (System.Convert.ToString("00"));
			int Const_Rate_1_AA_Const_Rate_const_denominator = AsHelper.ToInt(1);
			int Const_Rate_0_AA_Const_Rate_const_subtrahend = AsHelper.ToInt(0);
			string CalculationErrorString = (System.Convert.ToString("NA"));
			double Const_Rate_3_141592_AD = AsHelper.ToDouble(3.141592);
			int Const_Rate_2_AA = AsHelper.ToInt(2);
			string Const_Value_Standard = (System.Convert.ToString("01"));
			string Const_Value_Prime = (System.Convert.ToString("03"));
			string Const_Value_Tobacco = (System.Convert.ToString("01"));
			string Const_Value_NonTobacco = (System.Convert.ToString("12"));
			string Const_Value_Uni_Band = (System.Convert.ToString("99"));
			string Const_Value_Female = (System.Convert.ToString("01"));
			string Const_Value_Male = (System.Convert.ToString("02"));
			string Const_Value_Unisex = (System.Convert.ToString("03"));
			string Const_Value_qb_Base_CII = (System.Convert.ToString("01"));
			string Const_Value_OTHER = (System.Convert.ToString("03"));
			string Const_Value_SCREENING = (System.Convert.ToString("02"));
			string Const_Value_Polya_T10_LivesType = (System.Convert.ToString("04"));
			string Const_Value_qb_CII_COI_Rates_None = (System.Convert.ToString("00"));
			int Const_Rate_100_AA = AsHelper.ToInt(100);
			int Const_Rate_65_AA = AsHelper.ToInt(65);
			int Const_Rate_60_AA = AsHelper.ToInt(60);
			int Const_Rate_60_AAb = AsHelper.ToInt(60);
			int Const_Rate_70_AA = AsHelper.ToInt(70);
			int Const_Rate_70_AAb = AsHelper.ToInt(70);
			int Const_Rate_25_AA = AsHelper.ToInt(25);
			// Ages 17 and 18 split juvenile from adult handling: under 18 at issue takes the
			// juvenile path, and attained age above 17 selects the adult tables.
			int Const_Rate_17_AA = AsHelper.ToInt(17);
			int Const_Rate_18_AA = AsHelper.ToInt(18);
			int Const_Rate_16_AA = AsHelper.ToInt(16);
			double Const_Rate_009_AD = AsHelper.ToDouble(0.09);
			double Const_Rate_12_AD = AsHelper.ToDouble(12);
			string q_TermRider_CIIT10_Product = (System.Convert.ToString("37"));
			string q_TermRider_CIIT75_Product = (System.Convert.ToString("01"));
			string q_TermRider_CIIT100_Product = (System.Convert.ToString("35"));
			string q_TermRider_Cancer_Protector_Base_Product = (System.Convert.ToString("20"));
			string q_TermRider_Instant_Cover_CPS_Product = (System.Convert.ToString("07"));
			string Const_Value_EE = (System.Convert.ToString("00"));
			string Const_Value_ES = (System.Convert.ToString("01"));
			string Const_Value_EC = (System.Convert.ToString("02"));
			string Const_Value_NA = (System.Convert.ToString("00"));
			string Const_Value_One = (System.Convert.ToString("01"));
			string Const_Value_Two = (System.Convert.ToString("02"));
			string Const_Value_Q_TargetPremiumTerm_CIITargetPremiumTerm_1 = (System.Convert.ToString("01"));
			string Const_Value_Q_TargetPremiumTerm_CIITargetPremiumTerm_2 = (System.Convert.ToString("02"));
			string Const_Value_Q_TargetPremiumTerm_CIITargetPremiumTerm_3 = (System.Convert.ToString("03"));
			string Const_Value_Q_TargetPremiumTerm_CIITargetPremiumTerm_4 = (System.Convert.ToString("04"));
			string Const_Value_qb_Band_LifeType_1 = (System.Convert.ToString("04"));
			string Const_Value_qb_Band_LifeType_2 = (System.Convert.ToString("76"));
			string Const_Value_qb_Band_LifeType_3 = (System.Convert.ToString("77"));
			string Const_Value_qb_Band_LifeType_4 = (System.Convert.ToString("71"));
			string Const_Value_qb_Band_LifeType_5 = (System.Convert.ToString("69"));
			string Const_Value_qb_Band_LifeType_6 = (System.Convert.ToString("72"));
			string Const_Value_FALSE = (System.Convert.ToString("01"));
			string Const_Value_TRUE = (System.Convert.ToString("02"));
			string Const_Value_qb_False_True_Choices_FALSE = (System.Convert.ToString("03"));
			string Const_Value_qb_False_True_Choices_DualLTLTAIImLifePay = (System.Convert.ToString("01"));
			string Const_Value_qb_False_True_Choices_SingleLTAndIm = (System.Convert.ToString("02"));
			double Const_Rate_50000_AD = AsHelper.ToDouble(50000);
			double Const_Rate_50000_ADb = AsHelper.ToDouble(50000);
			double Const_Rate_50000_ADc = AsHelper.ToDouble(50000);
			double Const_Rate_100000_AD = AsHelper.ToDouble(100000);
			double Const_Rate_250000_AD = AsHelper.ToDouble(250000);
			double Const_Rate_500000_AD = AsHelper.ToDouble(500000);
			double Const_Rate_50000_ADd = AsHelper.ToDouble(50000);
			double Const_Rate_100000_ADb = AsHelper.ToDouble(100000);
			int Const_Rate_6_AA = AsHelper.ToInt(6);
			int Const_Rate_4_AA = AsHelper.ToInt(4);
			string q_BaseLoadRateType_CII_T10_LIFEPAY = (System.Convert.ToString("SELDEVEX_CII_T10_LIFEPAY"));
			string q_BaseLoadRateType_CII_T75_LIFEPAY = (System.Convert.ToString("SELDEVEX_CII_T75_LIFEPAY"));
			string q_BaseLoadRateType_CII_T100_LIFEPAY = (System.Convert.ToString("SELDEVEX_CII_T100_LIFEPAY"));
			string q_BaseLoadRateType_CII_T75_LIMPAY15 = (System.Convert.ToString("SELDEVEX_CII_T75_LIMPAY15"));
			string q_BaseLoadRateType_CII_T100_LIMPAY10 = (System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY10"));
			string q_BaseLoadRateType_CII_T100_LIMPAY15 = (System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY15"));
			double Const_Rate_NEG3_AD = AsHelper.ToDouble(-3.0);
			double Const_Rate_NEG2_AD = AsHelper.ToDouble(-2.0);
			// These loop variables live outside the year loop on purpose: the selected, ultimate
			// and juvenile rates and vRateAge keep their values from one year to the next, so a
			// rate looked up at a renewal year holds until the next renewal year.
			double vSelectRate = AsHelper.ToDouble(0);
			double vUltimateRate = AsHelper.ToDouble(0);
			double vJuvenileRate = AsHelper.ToDouble(0);
			int vYearIndex = AsHelper.ToInt(0);
			int vAttainedAge = AsHelper.ToInt(0);
			int vNextAttainedAge = AsHelper.ToInt(0);
			int vPolicyYear = AsHelper.ToInt(0);
			int vLoopIterationCounter = AsHelper.ToInt(0);
			int vRenewalRemainder = AsHelper.ToInt(0);
			int vRateAge = AsHelper.ToInt(0);
			int vAdultTransitionFlag = AsHelper.ToInt(0);
			// AgeArr receives each year's attained age inside the loop.
			System.Collections.Generic.List<System.Nullable<double>> AgeArr = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
			for (int i = AsHelper.ToInt(0); (i) < ((AsHelper.ToInt(YearsToIllustrate))); ++i) {
				AgeArr.Add(Const_Rate_0_AD);
			}
			// The ref output is rebuilt as YearsToIllustrate zeros, so any year no branch writes
			// stays 0.0. That happens, for example, when the base type is not T10, T75 or T100 and
			// the issue age is 18 or more.
			BaseCOIRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
			for (int i = AsHelper.ToInt(0); (i) < ((AsHelper.ToInt(YearsToIllustrate))); ++i) {
				BaseCOIRateArray.Add(Const_Rate_0_AD);
			}
			// The next four lists are zero-filled placeholders. Each one is replaced by a
			// rate-cache result only when its fetch branch below runs.
			System.Collections.Generic.List<System.Nullable<double>> BaseCOIRateArray1 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
			for (int i = AsHelper.ToInt(0); (i) < ((AsHelper.ToInt(YearsToIllustrate))); ++i) {
				BaseCOIRateArray1.Add(Const_Rate_0_AD);
			}
			System.Collections.Generic.List<System.Nullable<double>> lCheckifToUseCOL = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
			for (int i = AsHelper.ToInt(0); (i) < ((AsHelper.ToInt(YearsToIllustrate))); ++i) {
				lCheckifToUseCOL.Add(Const_Rate_0_AD);
			}
			System.Collections.Generic.List<System.Nullable<double>> COIRateArray1 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
			for (int i = AsHelper.ToInt(0); (i) < ((AsHelper.ToInt(YearsToIllustrate))); ++i) {
				COIRateArray1.Add(Const_Rate_0_AD);
			}
			System.Collections.Generic.List<System.Nullable<double>> COIRateArray2 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
			for (int i = AsHelper.ToInt(0); (i) < ((AsHelper.ToInt(YearsToIllustrate))); ++i) {
				COIRateArray2.Add(Const_Rate_0_AD);
			}
			// Each rule value is read through AsHelper.ItemAtIndex by string key and converted to
			// a string or an int.
			string SegmentRulesMap_BaseTypeFromMap = (System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, ("BaseTypeFromMap"))));
			string SegmentRulesMap_COITypeFromMap = (System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, ("COITypeFromMap"))));
			// COIDurationFromMap is the last policy year that keeps a rate on the T75/T100 and
			// juvenile paths.
			int SegmentRulesMap_COIDurationFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, ("COIDurationFromMap")));
			string SegmentRulesMap_RateDescriptionFromMap = (System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, ("RateDescriptionFromMap"))));
			string SegmentRulesMap_SelectRateFromMap = (System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, ("SelectRateFromMap"))));
			string SegmentRulesMap_UltimateRateFromMap = (System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, ("UltimateRateFromMap"))));
			int SegmentRulesMap_AdultSwitchToUltimateYearFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, ("AdultSwitchToUltimateYearFromMap")));
			int SegmentRulesMap_MATURITY_AGEFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, ("MATURITY_AGEFromMap")));
			int SegmentRulesMap_BASE_CII_MATURITY_AGEFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, ("BASE_CII_MATURITY_AGEFromMap")));
			// COIRenewalFromMap is the renewal period in years used as the modulus in the loop. A
			// value of 0 makes the % operation throw DivideByZeroException.
			int SegmentRulesMap_COIRenewalFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, ("COIRenewalFromMap")));
			// Nullable<DateTime>.Value throws InvalidOperationException when
			// IllustrationEffectiveDate is null. The same date serves as both dates of the
			// request, and the request is disposed after its lookup.
			using (var vAsHelperRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SegmentRulesMap_RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{
				vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
				vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", SegmentEffTobaccoPremiumBasis);
				vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
				vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", SegmentRulesMap_BaseTypeFromMap);
				vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", SegmentRulesMap_COITypeFromMap);
				vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("RateType", SegmentRulesMap_SelectRateFromMap);
				// The table comes back for ages 0 through the map's maturity age and is later
				// indexed directly by age. For example, COIRateArray1 at index 40 is the select
				// rate for age 40.
				COIRateArray1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vAsHelperRateRequest, Const_Rate_0_AA, SegmentRulesMap_MATURITY_AGEFromMap);
			}
			// Only T10 uses a separate ultimate table. For other base types COIRateArray2 stays
			// the zero-filled placeholder.
			if ((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))) {
				using (var vAsHelperRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SegmentRulesMap_RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
				{
					vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
					vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", SegmentEffTobaccoPremiumBasis);
					vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
					vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", SegmentRulesMap_BaseTypeFromMap);
					vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", SegmentRulesMap_COITypeFromMap);
					vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("RateType", SegmentRulesMap_UltimateRateFromMap);
					COIRateArray2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vAsHelperRateRequest, Const_Rate_0_AA, SegmentRulesMap_MATURITY_AGEFromMap);
				}
			} else {
			}
			// Juveniles rated with tobacco basis "01" also need the same select, and for T10
			// ultimate, tables fetched with tobacco "02". The loop uses these until attained age
			// 18.
			if (((SegmentEffIssueAge) < (Const_Rate_18_AA))) {
				if ((SegmentEffTobaccoPremiumBasis == (System.Convert.ToString("01")))) {
					using (var vAsHelperRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SegmentRulesMap_RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
					{
						vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
						vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", ((System.Convert.ToString("02"))));
						vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
						vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", SegmentRulesMap_BaseTypeFromMap);
						vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", SegmentRulesMap_COITypeFromMap);
						vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("RateType", SegmentRulesMap_SelectRateFromMap);
						// lCheckifToUseCOL holds the tobacco-"02" select rates by age for the
						// juvenile "01" path.
						lCheckifToUseCOL = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vAsHelperRateRequest, Const_Rate_0_AA, SegmentRulesMap_MATURITY_AGEFromMap);
					}
					if ((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))) {
						using (var vAsHelperRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SegmentRulesMap_RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
						{
							vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
							vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", ((System.Convert.ToString("02"))));
							vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
							vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", SegmentRulesMap_BaseTypeFromMap);
							vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", SegmentRulesMap_COITypeFromMap);
							vAsHelperRateRequest.RateCriteria.SetCriteriaFromMapping("RateType", SegmentRulesMap_UltimateRateFromMap);
							// BaseCOIRateArray1 holds the tobacco-"02" ultimate rates by age for
							// T10 juveniles after the first renewal period.
							BaseCOIRateArray1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(vAsHelperRateRequest, Const_Rate_0_AA, SegmentRulesMap_MATURITY_AGEFromMap);
						}
					} else {
					}
				} else {
				}
			} else {
			}
			vSelectRate = Const_Rate_0_AD;
			vUltimateRate = Const_Rate_0_AD;
			vJuvenileRate = Const_Rate_0_AD;
			// Year index y runs from 0, so attained age is issue age + y and policy year is y + 1.
			// For example, issue age 30 at y = 0 gives attained age 30 and policy year 1.
			for (vLoopIterationCounter = (0); (vLoopIterationCounter) < (YearsToIllustrate); ++vLoopIterationCounter) {
				vYearIndex = vLoopIterationCounter;
				vAttainedAge = vYearIndex + (SegmentEffIssueAge);
				vNextAttainedAge = (vAttainedAge + (1));
				vPolicyYear = vYearIndex + (1);
				((System.Collections.Generic.List<System.Nullable<double>>)(AgeArr))[vYearIndex] = (vAttainedAge);
				// A remainder of 0 marks the first year of each renewal block. With COIRenewal 10,
				// years 0, 10 and 20 are renewal years.
				vRenewalRemainder = vYearIndex % SegmentRulesMap_COIRenewalFromMap;
				if ((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))) {
					// T10 rates are re-read only at renewal years and held flat in between. With
					// issue age 30 and renewal 10, years 0–9 use the rates for age 30 and years
					// 10–19 use those for age 40.
					if (((vRenewalRemainder == Const_Rate_0_AA) || (vYearIndex == Const_Rate_0_AA))) {
						vSelectRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray1, vAttainedAge));
						vUltimateRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray2, vAttainedAge));
					} else {
					}
					// Adult T10 starts from the select rate and moves to the ultimate rate once
					// the policy year passes AdultSwitchToUltimateYear. The maturity check comes
					// last, so it overrides both.
					if (((SegmentEffIssueAge) >= (Const_Rate_18_AA))) {
						((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (vSelectRate);
						if ((vPolicyYear) > (SegmentRulesMap_AdultSwitchToUltimateYearFromMap)) {
							((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (vUltimateRate);
						} else {
						}
						// At or beyond BASE_CII_MATURITY_AGE the row is zero, whichever rate was
						// chosen above.
						if (((vAttainedAge) >= (SegmentRulesMap_BASE_CII_MATURITY_AGEFromMap))) {
							((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (Const_Rate_0_AD);
						} else {
						}
					} else {
					}
				} else {
				}
				// T75 and T100 use one level rate, the select rate at issue age, for every year.
				// This branch sets vSelectRate for all issue ages, and the juvenile "02" path
				// below reads it.
				if (((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T75"))) || (SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T100"))))) {
					vSelectRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray1, SegmentEffIssueAge));
					if (((SegmentEffIssueAge) >= (Const_Rate_18_AA))) {
						((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (vSelectRate);
						// Rows also end after COIDuration policy years. For example, with
						// COIDuration 20, policy year 21 onward is zero.
						if ((((vAttainedAge) >= (SegmentRulesMap_BASE_CII_MATURITY_AGEFromMap)) || ((vPolicyYear) > (SegmentRulesMap_COIDurationFromMap)))) {
							((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (Const_Rate_0_AD);
						} else {
						}
					} else {
					}
				} else {
				}
				// Juvenile handling runs after the base-type branches, so it can rely on
				// vSelectRate and vUltimateRate already set for this year. Tobacco values other
				// than "01" and "02" leave the row at zero.
				if (((SegmentEffIssueAge) < (Const_Rate_18_AA))) {
					// Tobacco "02" juveniles use the same select and ultimate values as adults.
					// The difference is that no separate table is fetched for them.
					if ((SegmentEffTobaccoPremiumBasis == (System.Convert.ToString("02")))) {
						((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (vSelectRate);
						// The switch to the ultimate rate applies only to T10, because
						// vUltimateRate is loaded only there.
						if (((((vPolicyYear) > (SegmentRulesMap_AdultSwitchToUltimateYearFromMap)) && (SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))))) {
							((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (vUltimateRate);
						} else {
						}
						// Unlike the adult T10 rule, the COIDuration cutoff here is skipped for
						// T10. T10 juvenile rows end only at maturity age.
						if ((((vAttainedAge) >= (SegmentRulesMap_BASE_CII_MATURITY_AGEFromMap)) || (((vPolicyYear) > (SegmentRulesMap_COIDurationFromMap)) && (SegmentRulesMap_BaseTypeFromMap != (System.Convert.ToString("T10")))))) {
							((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (Const_Rate_0_AD);
						} else {
						}
					} else {
					}
					// Tobacco "01" juveniles get their rate only here, since the earlier branches
					// write rows only for adults or tobacco "02".
					if ((SegmentEffTobaccoPremiumBasis == (System.Convert.ToString("01")))) {
						// vRateAge is updated only at renewal years. Between renewals it keeps the
						// age at which the last block began.
						if ((vRenewalRemainder == Const_Rate_0_AA)) {
							vRateAge = vAttainedAge;
						} else {
						}
						vAdultTransitionFlag = Const_Rate_0_AA;
						// This flags the year the insured turns 18, forcing one lookup even
						// outside a renewal year. The lookup still uses the held vRateAge. For
						// example, issue age 15 with renewal 10 reads COIRateArray1 at index 15 in
						// year 3.
						if (((SegmentEffIssueAge) <= (Const_Rate_17_AA) && (vAttainedAge == Const_Rate_18_AA))) {
							vAdultTransitionFlag = Const_Rate_1_AA;
						} else {
						}
						// A new juvenile rate is looked up only at renewal years or the age-18
						// year, and only below maturity age. In all other years vJuvenileRate
						// carries over from the previous year.
						if ((((vRenewalRemainder == Const_Rate_0_AA) || (vAdultTransitionFlag == Const_Rate_1_AA)) && (vAttainedAge) < (SegmentRulesMap_BASE_CII_MATURITY_AGEFromMap))) {
							// Within the first renewal period, attained age up to 17 reads the
							// tobacco-"02" select table, and 18 or over reads the segment's own
							// select table.
							if (!((vPolicyYear) > (SegmentRulesMap_COIRenewalFromMap))) {
								if (!((vAttainedAge) > (Const_Rate_17_AA))) {
									vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lCheckifToUseCOL, vRateAge));
								} else {
								}
								if (((vAttainedAge) > (Const_Rate_17_AA))) {
									vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray1, vRateAge));
									if ((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))) {
										if (((vPolicyYear) > (SegmentRulesMap_COIRenewalFromMap))) {
											vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray2, vRateAge));
										} else {
										}
									} else {
									}
								} else {
								}
							} else {
							}
							// After the first renewal period, T10 reads the ultimate tables
							// instead: BaseCOIRateArray1 up to age 17 and COIRateArray2 from 18.
							// Other base types keep the select tables.
							if (((vPolicyYear) > (SegmentRulesMap_COIRenewalFromMap))) {
								if (!((vAttainedAge) > (Const_Rate_17_AA))) {
									vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lCheckifToUseCOL, vRateAge));
									if ((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))) {
										vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(BaseCOIRateArray1, vRateAge));
									} else {
									}
								} else {
								}
								if (((vAttainedAge) > (Const_Rate_17_AA))) {
									vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray1, vRateAge));
									if ((SegmentRulesMap_BaseTypeFromMap == (System.Convert.ToString("T10")))) {
										vJuvenileRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray2, vRateAge));
									} else {
									}
								} else {
								}
							} else {
							}
						} else {
						}
						((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (vJuvenileRate);
						// The carried juvenile rate is written every year. Maturity age or policy
						// year beyond COIDuration then zeroes it, for T10 as well.
						if ((((vAttainedAge) >= (SegmentRulesMap_BASE_CII_MATURITY_AGEFromMap)) || ((vPolicyYear) > (SegmentRulesMap_COIDurationFromMap)))) {
							((System.Collections.Generic.List<System.Nullable<double>>)(BaseCOIRateArray))[vYearIndex] = (Const_Rate_0_AD);
						} else {
						}
					} else {
					}
				} else {
				}
			}
			// The method returns the "NA" constant in every case. The calculated rates reach the
			// caller only through BaseCOIRateArray.
			return (System.Convert.ToString(CalculationErrorString));
		}
	}
}
