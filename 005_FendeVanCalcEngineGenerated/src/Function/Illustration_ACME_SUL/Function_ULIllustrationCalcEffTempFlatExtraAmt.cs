/*
 * Builds a month-by-month total of temporary flat extra amounts for a segment and hands it back
 * through the ref parameter SegmentTempFlatExtraArray; the returned string is only the fixed
 * status _NA. The array is first reset to MonthsToIllustrate zeros. Each role with a positive
 * amount then gets its own trigger array from Function_CreateTriggerArray, built from the role's
 * start and end dates and IllustrationStartDate. Each month adds that month's trigger value times
 * the role's amount, so roles combine by simple addition per month.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;


    /// <summary>
    /// The class is static and its only field is the shared helper, so the monthly result lives
    /// only in the ref argument of each call.
    /// </summary>
    public static class Function_ULIllustrationCalcEffTempFlatExtraAmt
    { 
       /// <summary>
       /// Resolved once from the Ninject kernel when the class is first used, and shared by every
       /// call. All lookups, conversions and list resizing in Execute go through it.
       /// </summary>
       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
       
		/// <summary>
		/// Function_ULIllustrationCalcEffTempFlatExtraAmt: 
		/// This function calculates overall temporary flat extra amount (based on Role Temporary Flat Extra Amount)
		/// </summary>
		public static System.String Execute(
			IllustrationContext illusCtx,
			Nullable<DateTime> IllustrationStartDate,
			System.Int32 MonthsToIllustrate,
			List<System.String> SegmentRolesGUIDArray,
			Dictionary<System.String,System.Object> RolesDataCollection,
			ref List<Nullable<Double>> SegmentTempFlatExtraArray)
		{
			Double COINetAmountAtRisk_Max = AsHelper.ToDouble(999999999999L);
			Int32 _1 = AsHelper.ToInt(1);
			Double _1Dot0 = AsHelper.ToDouble(1);
			Double _0Dot0 = AsHelper.ToDouble(0);
			Int32 _0 = AsHelper.ToInt(0);
			Int32 _NEG1 = AsHelper.ToInt(-1);
			Double _NEG1DDOT0 = AsHelper.ToDouble(-1.0);
			System.String _CK = System.Convert.ToString("CHECKED");
			System.String _UC = System.Convert.ToString("UNCHECKED");
			Boolean _TRUE = AsHelper.ToBool(true);
			Boolean _FALSE = AsHelper.ToBool(false);
			System.String _MALE = System.Convert.ToString("01");
			System.String _FEMALE = System.Convert.ToString("00");
			Int32 _1A = AsHelper.ToInt(1);
			Int32 _0A = AsHelper.ToInt(0);
			System.String _NA = System.Convert.ToString("NA");
			Double COI_RR_Limit_PRIVATE = AsHelper.ToDouble(3.141592);
			Int32 _PrimaryLife = AsHelper.ToInt(2);
			System.String _ULInsuanceTypeWhole = System.Convert.ToString("01");
			System.String _ULInsuanceTermRider = System.Convert.ToString("02");
			System.String _ULNonSmokerQualificationLevel50_6 = System.Convert.ToString("01");
			System.String _ULNonSmokerQualificationLevelNone = System.Convert.ToString("02");
			System.String _ULLiveTypeMedical = System.Convert.ToString("01");
			System.String _ULLiveTypeSubstandard = System.Convert.ToString("03");
			System.String _Male = System.Convert.ToString("01");
			System.String _TableB = System.Convert.ToString("12");
			System.String _T10 = System.Convert.ToString("T10");
			System.String _T10RPB = System.Convert.ToString("T10RPB");
			System.String _T15 = System.Convert.ToString("T15");
			System.String _T20 = System.Convert.ToString("T20");
			System.String _T30 = System.Convert.ToString("T30");
			System.String _Distribution = System.Convert.ToString("01");
			System.String _Joint = System.Convert.ToString("02");
			System.String _Unisex = System.Convert.ToString("03");
			System.String _ULRateTypeNonTobacco = System.Convert.ToString("01");
			System.String _ULRateTypeTobacco = System.Convert.ToString("03");
			System.String _ULLivesTypeSingle = System.Convert.ToString("02");
			System.String _ULLivesTypeJoint = System.Convert.ToString("04");
			System.String _SLF_Rate_DeathBenefitOption_All = System.Convert.ToString("37");
			System.String _ULFaceTypeMaturityPeriod_Test = System.Convert.ToString("01");
			System.String _SLF_Rate_IssueMethod = System.Convert.ToString("35");
			System.String _SLF_UL_QualLevel50 = System.Convert.ToString("20");
			System.String _SLF_Rate_Table = System.Convert.ToString("07");
			System.String _SLF_Rate_AttainedAge = System.Convert.ToString("00");
			System.String _ULEffectiveDateTransactionType_Initial = System.Convert.ToString("01");
			System.String _ULEffectiveDateTransactionType_Change = System.Convert.ToString("02");
			System.String _NotApplicable = System.Convert.ToString("00");
			System.String _OnePay = System.Convert.ToString("11");
			System.String _TenPay = System.Convert.ToString("10");
			System.String _IllustraionOutputPolicyDupl = System.Convert.ToString("79");
			System.String _ULBasePlanDuration_Transaction = System.Convert.ToString("01");
			System.String _ULIllusRoleDetails_TobaccyPremiumRate = System.Convert.ToString("71");
			System.String _ULLiveType_Single = System.Convert.ToString("34");
			System.String _AdjustAmount = System.Convert.ToString("01");
			System.String _OverrideAmount = System.Convert.ToString("02");
			System.String _OverridesAll = System.Convert.ToString("03");
			System.String _NoRoundUp = System.Convert.ToString("04");
			System.String _RateType_Standard = System.Convert.ToString("01");
			System.String _RateType_Substandard = System.Convert.ToString("02");
			System.String _ULLivesType_Single = System.Convert.ToString("34");
			System.String _ULNSQRateRuleOverrideColumn_Standard = System.Convert.ToString("300");
			System.String _ULNSQRateRuleOverrideColumn_Substandard = System.Convert.ToString("341");
			System.String _ULNSQRateRuleOverrideColumn_Tobacco = System.Convert.ToString("301");
			System.String _ULNSQRateRuleOverrideColumn_NoLives = System.Convert.ToString("340");
			System.String _ULNSQRateRuleOverrideColumn_NoMinLimit = System.Convert.ToString("701");
			System.String _ULNSQRateRuleOverrideColumn_SpouseTermRider = System.Convert.ToString("700");
			System.String _ULNSQRateRuleOverrideColumn_Single = System.Convert.ToString("3401");
			System.String _ULNSQRateRuleOverrideColumn_Primary = System.Convert.ToString("3402");
			System.String _ULNSQRateRuleOverrideColumn_Secondary = System.Convert.ToString("3403");
			System.String _incomingEffectiveDateTransactionType_Rider = System.Convert.ToString("131");
			System.String _incomingEffectiveDateTransactionType_Face = System.Convert.ToString("137");
			System.String _ULPrimaryLiveENUM_Age = System.Convert.ToString("520");
			System.String _ULPrimaryLiveENUM_JointAge = System.Convert.ToString("530");
			System.String _LowestJointAge = System.Convert.ToString("700");
			System.String _HighestJointAge = System.Convert.ToString("701");
			System.String _Yes = System.Convert.ToString("01");
			System.String _No = System.Convert.ToString("02");
			System.String _ULBasePlanDuration_InForce1year = System.Convert.ToString("01");
			System.String _ULBasePlanDuration_InForce2year = System.Convert.ToString("02");
			System.String _ULBasePlanDuration_InForce3year = System.Convert.ToString("03");
			System.String _Increase = System.Convert.ToString("01");
			System.String _Decrease = System.Convert.ToString("02");
			System.String _ULRoleSex_Male = System.Convert.ToString("01");
			System.String _ULRoleSex_Female = System.Convert.ToString("02");
			System.String _ULRoleSex_FemaleJuvenileUpTo17 = System.Convert.ToString("03");
			System.String _ULRoleSex_FemaleJuvenileUpTo16 = System.Convert.ToString("04");
			System.String _ULRoleSex_FemaleJuvenileUpTo15 = System.Convert.ToString("05");
			System.String _ULInsuranceOptionDBO1 = System.Convert.ToString("01");
			System.String _ULInsuranceOptionDBO2 = System.Convert.ToString("02");
			System.String _ULInsuranceOptionDBO3 = System.Convert.ToString("03");
			System.String _ULInsuranceOptionDBO4 = System.Convert.ToString("04");
			System.String _ULInsuranceOptionLevelDescription = System.Convert.ToString("22");
			System.String _ULInsuranceOptionLevelDescriptionOption = System.Convert.ToString("34");
			System.String _ULInsuranceOptionLevelDescriptionOptionB = System.Convert.ToString("75");
			System.String _ULInsuranceOptionLevelDescriptionOptionC = System.Convert.ToString("76");
			System.String _ULInsuranceOptionLevelDescriptionOptionD = System.Convert.ToString("77");
			System.String _ULInsuranceOptionLevelDescriptionOptionE = System.Convert.ToString("78");
			System.String _ULInsuranceOptionLevelDescriptionOptionF = System.Convert.ToString("08");
			System.String _ULInsuranceOptionLevelDescriptionOptionG = System.Convert.ToString("80");
			System.String _ULCOILiveType_JointOption = System.Convert.ToString("01");
			System.String _ULCOILiveType_SinglePrimaryLives = System.Convert.ToString("02");

			Int32 LIFE_0 = AsHelper.ToInt(3);
			Int32 LIFE_1 = AsHelper.ToInt(1);
			Int32 LIFE_2 = AsHelper.ToInt(2);

			// Assigning a new list to the ref parameter replaces whatever the caller passed in, so
			// earlier contents never carry over. Every month starts at 0.0, which is also the full
			// result when no role qualifies or the segment has no roles.
			SegmentTempFlatExtraArray = new List<Nullable<System.Double>>(AsHelper.ToInt(MonthsToIllustrate));
			SegmentTempFlatExtraArray.AddRange(Enumerable.Repeat(new Nullable<Double>(_0Dot0), AsHelper.ToInt(MonthsToIllustrate)));
			Int32 SegmentRolesCount = SegmentRolesGUIDArray.Count;
			
			for (Int32 i = (Int32)(_0); i < SegmentRolesCount; i++)
			{
				Int32 RoleIndex = i;
				System.String RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, RoleIndex));
				
				// Each role's amount is read from the flat RolesDataCollection under
				// RoleTempFlatExtraAmt_ plus its GUID. The date keys below use the same GUID
				// suffix.
				System.String RoleTempFlatExtraAmtKey = "RoleTempFlatExtraAmt_" + RoleGUID;
				Double RoleSpecificTempFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraAmtKey));
				
				// No need to process any further if role's Temp Flat Extra is zero
				if (RoleSpecificTempFlatExtraAmt <= _0Dot0)
				{
					// Zero or negative amounts are skipped before the dates are read, so such a
					// role needs no start or end date entries and adds nothing to any month.
					continue;
				}
				
				System.String RoleTempFlatExtraStartDateKey = "RoleTempFlatExtraStartDate_" + RoleGUID;
				// Both dates go through AsHelper.ConvertToDateTime into nullable values and are
				// passed on as they are. How a missing or empty date is treated is left to
				// Function_CreateTriggerArray.
				Nullable<DateTime> RoleSpecificTempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraStartDateKey));

				
				System.String RoleTempFlatExtraEndDateKey = "RoleTempFlatExtraEndDate_" + RoleGUID;
				Nullable<DateTime> RoleSpecificTempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraEndDateKey));
				
				// A fresh trigger array is built per role, pre-sized to MonthsToIllustrate zeros,
				// so one role's months cannot carry into the next role's.
				List<Nullable<Int32>> TempFlatExtraTriggerArray = new List<Nullable<System.Int32>>(AsHelper.ToInt(MonthsToIllustrate));
				TempFlatExtraTriggerArray.AddRange(Enumerable.Repeat(new Nullable<Int32>(_0A), AsHelper.ToInt(MonthsToIllustrate)));
				// The trigger array is passed by ref, so the callee may fill it in place or
				// replace it, and its length afterwards is whatever the callee leaves. The
				// constant _ULBasePlanDuration_InForce2year is passed unchanged in two argument
				// positions.
				System.String FunctionReturnStatus = Function_CreateTriggerArray.Execute(illusCtx, RoleSpecificTempFlatExtraStartDate, RoleSpecificTempFlatExtraEndDate, IllustrationStartDate, _ULBasePlanDuration_InForce2year, MonthsToIllustrate, _ULBasePlanDuration_InForce2year, ref TempFlatExtraTriggerArray);
				
				// Before adding, the segment array is resized to the length AsHelper.GetMinLength
				// reports for it and this role's trigger array. The loop then runs to the segment
				// array's new Count and indexes the trigger array at the same positions. A shorter
				// length set here stays in place for every later role and for the caller.
				AsHelper.Resize(ref SegmentTempFlatExtraArray, AsHelper.GetMinLength(SegmentTempFlatExtraArray, TempFlatExtraTriggerArray));
				for (Int32 j = (Int32)(_0); j < SegmentTempFlatExtraArray.Count; j++)
				{
					// Each month gains its trigger value times the role amount. For example, over
					// 3 months, role A with amount 10 and triggers 0,1,1 plus role B with amount 5
					// and triggers 1,1,0 give 5, 15, 10. Value throws InvalidOperationException if
					// either element is null, so both lists need numbers at every index the loop
					// reaches.
					SegmentTempFlatExtraArray[j] = SegmentTempFlatExtraArray[j].Value + TempFlatExtraTriggerArray[j].Value * RoleSpecificTempFlatExtraAmt;
				}
			}
			
			// The string is a fixed status; callers read the monthly totals from
			// SegmentTempFlatExtraArray, not from this return value.
			return _NA;
		}
    }
}
