/*
 * Works out one effective issue age for a segment from the roles listed in SegmentRolesGUIDArray.
 * For each role GUID it reads the issue age, gender and tobacco premium basis from
 * RolesDataCollection, using keys built from a field prefix plus the GUID, and collects them in
 * three parallel lists in role order. With exactly one role, that role's age is returned directly.
 * With two or more roles, the first two roles' values go to Function_ULIllustrationGetJointAge
 * together with IllustrationEffectiveDate and SegmentLivesType, and its answer is returned. With
 * no roles the result stays 0.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;


    /// <summary>
    /// The class is static and its only field is the shared helper, so Execute can be called from
    /// anywhere with no set-up call first.
    /// </summary>
    public static class Function_ULIllustrationCalcEffIssueAge
    { 
       /// <summary>
       /// Resolved once from the Ninject kernel when the class is first used, and shared by every
       /// call. All lookups and conversions in Execute go through it, so the kernel needs an
       /// IAsHelper binding before this type is first touched.
       /// </summary>
       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
       
		/// <summary>
		/// Function_ULIllustrationCalcEffIssueAge: 
		/// </summary>
		public static int Execute(
			IllustrationContext illusCtx,
			List<System.String> SegmentRolesGUIDArray,
			Dictionary<System.String,System.Object> RolesDataCollection,
			System.DateTime? IllustrationEffectiveDate,
			System.String SegmentLivesType)
		{
			Double COINetAmountAtRisk_Max = AsHelper.ToDouble(999999999999L);
			// _1 is the role count that separates the single-life branch from the joint branch
			// further down.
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

			// LIFE_1 and LIFE_2 are zero-based positions into the role lists. Their values 0 and 1
			// select the first and second roles in SegmentRolesGUIDArray order, so that order
			// decides which life is passed first to the joint-age call.
			Int32 LIFE_0 = AsHelper.ToInt(3);
			Int32 LIFE_1 = AsHelper.ToInt(0);
			Int32 LIFE_2 = AsHelper.ToInt(1);

			// Starts at 0, which is what the method returns when SegmentRolesCount is 0, since
			// neither branch below runs then.
			Int32 EffectiveIssueAge = _0;
			Int32 SegmentRolesCount = SegmentRolesGUIDArray.Count;
			// The three lists start empty, with capacity 0 and zero repeated items, and grow by
			// one entry per role in the loop. Position i in each list therefore always belongs to
			// role i of SegmentRolesGUIDArray.
			List<Nullable<Int32>> RolesIssueAgeArray = new List<Nullable<System.Int32>>(AsHelper.ToInt(_0));
			RolesIssueAgeArray.AddRange(Enumerable.Repeat(new Nullable<Int32>(_0), AsHelper.ToInt(_0)));
			List<System.String> RolesSexArray = new List<System.String>(AsHelper.ToInt(_0));
			RolesSexArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(_0)));
			List<System.String> RolesTobaccoPremiumBasisArray = new List<System.String>(AsHelper.ToInt(_0));
			RolesTobaccoPremiumBasisArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(_0)));
			// Declared outside the loop so that after the loop it still holds the last role's age.
			// The single-role branch relies on this instead of reading the list.
			Int32 RoleIssueAge = _0;
			
			for (Int32 i = (Int32)(_0); i < SegmentRolesCount; i++)
			{
				Int32 RoleIndex = i;
				System.String RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, RoleIndex));
				
				// Each role's values sit in the one flat RolesDataCollection under a field prefix
				// joined to the role GUID; for example, GUID A7 gives the key RoleIssueAge_A7.
				// Gender and tobacco basis use the same GUID suffix.
				System.String RoleIssueAgeKey = "RoleIssueAge_" + RoleGUID;
				RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleIssueAgeKey));
				
				System.String RoleGenderKey = "RoleGender_" + RoleGUID;
				System.String RoleSex = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleGenderKey));
				
				System.String RoleTobaccoPremiumBasisKey = "RoleTobaccoPremiumBasis_" + RoleGUID;
				System.String RoleTobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleTobaccoPremiumBasisKey));
				
				// Issue age, sex and tobacco basis are appended together in one pass, which keeps
				// the three lists the same length and aligned by role.
				RolesIssueAgeArray.Add(new Nullable<System.Int32>(RoleIssueAge));
				AsHelper.AppendTo(ref RolesSexArray, RoleSex);
				AsHelper.AppendTo(ref RolesTobaccoPremiumBasisArray, RoleTobaccoPremiumBasis);
			}
			
			// With exactly one role the loop ran once, so RoleIssueAge is that role's age and no
			// joint calculation is needed.
			if (SegmentRolesCount == _1)
			{
				EffectiveIssueAge = RoleIssueAge;
			}
			
			// With two or more roles only positions 0 and 1 are read, so a third or later role is
			// collected but has no effect on the joint age.
			if (SegmentRolesCount > _1)
			{

				Int32 RoleIssueAge1 = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesIssueAgeArray, LIFE_1));
				Int32 RoleIssueAge2 = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesIssueAgeArray, LIFE_2));
				
				System.String RoleSex1 = System.Convert.ToString(AsHelper.ItemAtIndex(RolesSexArray, LIFE_1));
				System.String RoleSex2 = System.Convert.ToString(AsHelper.ItemAtIndex(RolesSexArray, LIFE_2));
				
				System.String RoleTobaccoPremiumBasis1 = System.Convert.ToString(AsHelper.ItemAtIndex(RolesTobaccoPremiumBasisArray, LIFE_1));
				System.String RoleTobaccoPremiumBasis2 = System.Convert.ToString(AsHelper.ItemAtIndex(RolesTobaccoPremiumBasisArray, LIFE_2));

				// The joint age comes wholly from Function_ULIllustrationGetJointAge. This method
				// passes both lives' age, sex and tobacco basis, plus the effective date and
				// SegmentLivesType, without changing them; for example, ages 40 and 45 arrive
				// there as RoleIssueAge1 = 40 and RoleIssueAge2 = 45.
				EffectiveIssueAge = Function_ULIllustrationGetJointAge.Execute(illusCtx, IllustrationEffectiveDate, RoleIssueAge1, RoleSex1, RoleTobaccoPremiumBasis1, RoleIssueAge2, RoleSex2, RoleTobaccoPremiumBasis2, SegmentLivesType);
			}
			
			// The single and joint branches exclude each other, so at most one of them has set
			// this value.
			return EffectiveIssueAge;
		}
    }
}
