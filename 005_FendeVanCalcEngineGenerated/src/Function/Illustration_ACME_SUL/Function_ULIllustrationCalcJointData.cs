/*
 * Gathers per-segment and per-role data for one policy into nested dictionaries for later
 * illustration steps. Execute walks the policy's segments whose PolicyGUID matches the context
 * policy. For each one it loads the segment's calculation rules, records owner client GUIDs and
 * the data of every non-owner role, and then derives effective permanent flat extra, gender, issue
 * age and tobacco basis from those roles. All results are written under keys built as a fixed
 * prefix plus a segment or role GUID. The segment collection is then stored inside the caller's
 * input dictionary, which is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using AsHelper=FendeVan.Engine.Library.Helpers.Interface.IAsHelper;
using ConditionHelper=FendeVan.Engine.Library.Helpers.Interface.IConditionHelper;
using PolicyTool=FendeVan.Engine.Library.Tools.Interface.IPolicyTool;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Stateless apart from the helper resolved once in the static constructor, so every call to
	/// Execute starts from fresh local collections.
	/// </summary>
	public static class Function_ULIllustrationCalcJointData
	{
		/// <summary>
		/// Resolved a single time for the type, while the policy tool and condition helper below
		/// are fetched from the kernel on each use.
		/// </summary>
		private static readonly IAsHelper AsHelper;

		static Function_ULIllustrationCalcJointData()
		{
			IKernel kernel = NinjectKernelHelper.GetKernel();
			AsHelper = kernel.Get<IAsHelper>();
		}

		/// <summary>
		/// Mutates and returns the same IllustrationInputDataCollection instance it receives,
		/// adding SegmentsDataCollectionKey and, for a segment whose ProductCode equals C701,
		/// overwriting EffIssueAgeKey. Callers that hold the dictionary see these changes even if
		/// they ignore the return value.
		/// </summary>
		public static Dictionary<string, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, Object> IllustrationInputDataCollection)
		{
			String @policyGUID = String.Empty;
			Double @MAX_Lives_Per_Class = default(Double);
			int singleYear = default(int);
			Double @intToFloat = default(Double);
			Double @zero = default(Double);
			int @zero1 = default(int);
			int @minus1 = default(int);
			Double @minus11 = default(Double);
			String @checked = String.Empty;
			String @unchecked = String.Empty;
			Boolean @Function_IsTrue = default(Boolean);
			Boolean @Function_IsFalse = default(Boolean);
			String @E1 = String.Empty;
			String @EX0 = String.Empty;
			int @SEQUENCE_ORDER_IN_DICTIONARY1 = default(int);
			int @SEQUENCE_ORDER_IN_DICTIONARY0 = default(int);
			String @NA = String.Empty;
			Double @Pi = default(Double);
			int @twoYears = default(int);
			String @E00 = String.Empty;
			String @E01 = String.Empty;
			String @D00 = String.Empty;
			String @D01 = String.Empty;
			String @O00 = String.Empty;
			String @O01 = String.Empty;
			String @O = String.Empty;
			String @C01 = String.Empty;
			String @C = String.Empty;
			String @NV00 = String.Empty;
			String @NV01 = String.Empty;
			String @N04 = String.Empty;
			String @B00 = String.Empty;
			String @B01 = String.Empty;
			String @B = String.Empty;
			String @B11 = String.Empty;
			String @Q = String.Empty;
			String @Q00 = String.Empty;
			String @Q20 = String.Empty;
			String @M52 = String.Empty;
			String @M53 = String.Empty;
			String @U01 = String.Empty;
			String @U03 = String.Empty;
			String @P23 = String.Empty;
			String @P25 = String.Empty;
			String @P02 = String.Empty;
			String @P03 = String.Empty;
			String @P04 = String.Empty;
			String @P36 = String.Empty;
			String @P37 = String.Empty;
			String @P35 = String.Empty;
			String @P20 = String.Empty;
			String @P07 = String.Empty;
			String @P00 = String.Empty;
			String @P11 = String.Empty;
			String @P10 = String.Empty;
			String @P79 = String.Empty;
			String @P01 = String.Empty;
			String @P04Address = String.Empty;
			String @P71 = String.Empty;
			String @P34 = String.Empty;
			String @P40 = String.Empty;
			String @P41 = String.Empty;
			String @P42 = String.Empty;
			String @P43 = String.Empty;
			String @M01 = String.Empty;
			String @M02 = String.Empty;
			String @M03 = String.Empty;
			String @M05 = String.Empty;
			String @CL01 = String.Empty;
			String @CL02 = String.Empty;
			String @CL75 = String.Empty;
			String @CL76 = String.Empty;
			String @CL77 = String.Empty;
			String @CL78 = String.Empty;
			String @CL81 = String.Empty;
			String @CL04 = String.Empty;
			String @CL71 = String.Empty;
			String @CL34 = String.Empty;
			String @CL74 = String.Empty;
			String @CL79 = String.Empty;
			String @S000 = String.Empty;
			String @S341 = String.Empty;
			String @S100 = String.Empty;
			String @S340 = String.Empty;
			String @S701 = String.Empty;
			String @S700 = String.Empty;
			String @S3401 = String.Empty;
			String @S3402 = String.Empty;
			String @S3403 = String.Empty;
			String @C131 = String.Empty;
			String @C137 = String.Empty;
			String @C520 = String.Empty;
			String @C530 = String.Empty;
			String @C700 = String.Empty;
			String @C701 = String.Empty;
			String @Q01 = String.Empty;
			String @Q02 = String.Empty;
			String @QE01 = String.Empty;
			String @QE02 = String.Empty;
			String @QE03 = String.Empty;
			String @QB01 = String.Empty;
			String @QB02 = String.Empty;
			String @QB = String.Empty;
			String @QD01 = String.Empty;
			String @QD02 = String.Empty;
			int @QD04 = default(int);
			int @QD22 = default(int);
			int @QD34 = default(int);
			String @AgeBasis_AgeNextBirthday = String.Empty;
			String @C76 = String.Empty;
			String @C77 = String.Empty;
			String @C78 = String.Empty;
			String @QE = String.Empty;
			int @QF = default(int);
			int @QG = default(int);
			Dictionary<string, Object> @SegmentsDataCollection = new Dictionary<string, object>();
			Dictionary<string, Object> @RolesDataCollection = new Dictionary<string, object>();
			Nullable<DateTime> @IllustrationEffectiveDate = new Nullable<DateTime>(DateTime.MinValue);
			List<string> @ClientsGUIDArray = new List<string>();
			object @Segment = null;
			String @SegmentPolicyGUID = String.Empty;
			String @SegmentGUID = String.Empty;
			Nullable<DateTime> @SegmentIssueDate = new Nullable<DateTime>(DateTime.MinValue);
			String @ProductCode = String.Empty;
			String @LivesType = String.Empty;
			String @SegmentShortName = String.Empty;
			Dictionary<string, Object> @SegmentCalculationRules = new Dictionary<string, object>();
			String @SegmentCalculationRulesMapKey = String.Empty;
			List<string> @OwnerRolesGUIDArray = new List<string>();
			List<string> @RolesGUIDArray = new List<string>();
			object @Role = null;
			String @RoleSegmentGUID = String.Empty;
			String @RoleRoleGUID = String.Empty;
			String @RoleCode = String.Empty;
			String @RoleClientGUID = String.Empty;
			String @RoleRoleClientGUIDKey = String.Empty;
			Nullable<DateTime> @RoleDateOfBirth = new Nullable<DateTime>(DateTime.MinValue);
			String @RoleDateOfBirthKey = String.Empty;
			int @RoleIssueAge = default(int);
			String @RoleIssueAgeKey = String.Empty;
			String @GenderNumber = String.Empty;
			String @GenderNumberKey = String.Empty;
			String @TobaccoPremiumBasisNumber = String.Empty;
			String @TobaccoPremiumBasisNumberKey = String.Empty;
			String @UnderwritingClass = String.Empty;
			String @UnderwritingClassKey = String.Empty;
			Double @PermTableRating = default(Double);
			String @PermTableRatingKey = String.Empty;
			Double @PermFlatExtraAmt = default(Double);
			String @PermFlatExtraAmtKey = String.Empty;
			Double @TempFlatExtraAmt = default(Double);
			String @TempFlatExtraAmtKey = String.Empty;
			Nullable<DateTime> @TempFlatExtraStartDate = new Nullable<DateTime>(DateTime.MinValue);
			String @TempFlatExtraStartDateKey = String.Empty;
			Nullable<DateTime> @TempFlatExtraEndDate = new Nullable<DateTime>(DateTime.MinValue);
			String @TempFlatExtraEndDateKey = String.Empty;
			String @SegmentOwnersGUIDArrayKey = String.Empty;
			String @SegmentRolesGUIDArrayKey = String.Empty;
			Double @EffPermFlatExtraAmt = default(Double);
			String @EffPermFlatExtraAmtKey = String.Empty;
			String @EffGender = String.Empty;
			String @EffGenderKey = String.Empty;
			int @EffIssueAge = default(int);
			String @EffIssueAgeKey = String.Empty;
			String @EffTobaccoPremiumBasis = String.Empty;
			String @EffTobaccoPremiumBasisKey = String.Empty;
			String @SegmentRolesDataCollectionKey = String.Empty;
			// Segments are later kept only when their own PolicyGUID string equals this value, so
			// the comparison is exact and case-sensitive.
			policyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<PolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
			// These assignments set the local constants; of them, the loop below reads C701, U01,
			// AgeBasis_AgeNextBirthday and SEQUENCE_ORDER_IN_DICTIONARY0.
			@MAX_Lives_Per_Class = AsHelper.ToDouble(999999999999L);
			singleYear = AsHelper.ToInt(1);
			@intToFloat = 1;
			@zero = 0;
			@zero1 = AsHelper.ToInt(0);
			@minus1 = AsHelper.ToInt(-1);
			@minus11 = -1;
			@checked = Convert.ToString("CHECKED");
			@unchecked = Convert.ToString("UNCHECKED");
			@Function_IsTrue = AsHelper.ToBool(true);
			@Function_IsFalse = AsHelper.ToBool(false);
			@E1 = Convert.ToString("01");
			@EX0 = Convert.ToString("00");
			@SEQUENCE_ORDER_IN_DICTIONARY1 = AsHelper.ToInt(1);
			@SEQUENCE_ORDER_IN_DICTIONARY0 = AsHelper.ToInt(0);
			@NA = Convert.ToString("NA");
			@Pi = 3.141592;
			@twoYears = AsHelper.ToInt(2);
			@E00 = Convert.ToString("01");
			@E01 = Convert.ToString("02");
			@D00 = Convert.ToString("01");
			@D01 = Convert.ToString("02");
			@O00 = Convert.ToString("01");
			@O01 = Convert.ToString("03");
			@O = Convert.ToString("01");
			@C01 = Convert.ToString("12");
			@C = Convert.ToString("T10");
			@NV00 = Convert.ToString("T10RPB");
			@NV01 = Convert.ToString("T15");
			@N04 = Convert.ToString("T20");
			@B00 = Convert.ToString("T30");
			@B01 = Convert.ToString("01");
			@B = Convert.ToString("02");
			@B11 = Convert.ToString("03");
			@Q = Convert.ToString("01");
			@Q00 = Convert.ToString("03");
			@Q20 = Convert.ToString("02");
			@M52 = Convert.ToString("04");
			@M53 = Convert.ToString("37");
			@U01 = Convert.ToString("01");
			@U03 = Convert.ToString("35");
			@P23 = Convert.ToString("20");
			@P25 = Convert.ToString("07");
			@P02 = Convert.ToString("00");
			@P03 = Convert.ToString("01");
			@P04 = Convert.ToString("02");
			@P36 = Convert.ToString("01");
			@P37 = Convert.ToString("02");
			@P35 = Convert.ToString("00");
			@P20 = Convert.ToString("11");
			@P07 = Convert.ToString("10");
			@P00 = Convert.ToString("79");
			@P11 = Convert.ToString("01");
			@P10 = Convert.ToString("04");
			@P79 = Convert.ToString("71");
			@P01 = Convert.ToString("34");
			@P04Address = Convert.ToString("01");
			@P71 = Convert.ToString("02");
			@P34 = Convert.ToString("03");
			@P40 = Convert.ToString("04");
			@P41 = Convert.ToString("01");
			@P42 = Convert.ToString("02");
			@P43 = Convert.ToString("34");
			@M01 = Convert.ToString("300");
			@M02 = Convert.ToString("341");
			@M03 = Convert.ToString("301");
			@M05 = Convert.ToString("340");
			@CL01 = Convert.ToString("701");
			@CL02 = Convert.ToString("700");
			@CL75 = Convert.ToString("3401");
			@CL76 = Convert.ToString("3402");
			@CL77 = Convert.ToString("3403");
			@CL78 = Convert.ToString("131");
			@CL81 = Convert.ToString("137");
			@CL04 = Convert.ToString("520");
			@CL71 = Convert.ToString("530");
			@CL34 = Convert.ToString("700");
			@CL74 = Convert.ToString("701");
			@CL79 = Convert.ToString("01");
			@S000 = Convert.ToString("02");
			@S341 = Convert.ToString("01");
			@S100 = Convert.ToString("02");
			@S340 = Convert.ToString("03");
			@S701 = Convert.ToString("01");
			@S700 = Convert.ToString("02");
			@S3401 = Convert.ToString("01");
			@S3402 = Convert.ToString("02");
			@S3403 = Convert.ToString("03");
			@C131 = Convert.ToString("04");
			@C137 = Convert.ToString("05");
			@C520 = Convert.ToString("01");
			@C530 = Convert.ToString("02");
			@C700 = Convert.ToString("03");
			@C701 = Convert.ToString("04");
			@Q01 = Convert.ToString("22");
			@Q02 = Convert.ToString("34");
			@QE01 = Convert.ToString("75");
			@QE02 = Convert.ToString("76");
			@QE03 = Convert.ToString("77");
			@QB01 = Convert.ToString("78");
			@QB02 = Convert.ToString("08");
			@QB = Convert.ToString("80");
			@QD01 = Convert.ToString("01");
			@QD02 = Convert.ToString("02");
			@QD04 = AsHelper.ToInt(3);
			@QD22 = AsHelper.ToInt(1);
			@QD34 = AsHelper.ToInt(2);
			@AgeBasis_AgeNextBirthday = Convert.ToString("01");
			@C76 = Convert.ToString("02");
			@C77 = Convert.ToString("03");
			@C78 = Convert.ToString("04");
			@QE = Convert.ToString("05");
			@QF = AsHelper.ToInt(0);
			@QG = AsHelper.ToInt(11);
			// Both collections are created fresh here. RolesDataCollection is shared by all
			// segments and is never cleared between them, so role entries build up across the
			// whole policy.
			@SegmentsDataCollection = new Dictionary<string, Object>();
			@RolesDataCollection = new Dictionary<string, Object>();
			// Read from the input collection by key and handed only to the effective issue age
			// calculation further down.
			@IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			// Starts empty: the capacity is 0 and the Repeat call adds zero items. The same
			// pattern resets the owner and role lists for each segment.
			@ClientsGUIDArray = new List<string>(AsHelper.ToInt(0));
			@ClientsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
			foreach(object Segment_loopVariable in illusCtx.Policy.Segments)
			{
				// Segment properties are read by name through AsHelper.GetProperty, so the segment
				// objects need not share a compile-time type.
				Segment = Segment_loopVariable;
				SegmentPolicyGUID = Convert.ToString(AsHelper.GetProperty(Segment, "PolicyGUID"));
				// Only segments of the context policy get rules, role data and effective values.
				// The block after this if still runs for every segment.
				if(SegmentPolicyGUID == policyGUID)
				{
					SegmentGUID = Convert.ToString(AsHelper.GetProperty(Segment, "SegmentGUID"));
					SegmentIssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(Segment, "SegmentIssueDate"));
					ProductCode = Convert.ToString(AsHelper.GetProperty(Segment, "ProductCode"));
					LivesType = Convert.ToString(AsHelper.GetProperty(Segment, "LivesType"));
					//Tag: #Set the Joint Case Base Product's Life Type
					if(ProductCode == @C701)
					{
						// Stored under a fixed key with no GUID suffix, so if more than one
						// matching segment has this product code, the last one processed wins.
						AsHelper.CollectionSetValue(@SegmentsDataCollection, "BaseLivesTypeKey", LivesType);
					}
					SegmentShortName = Convert.ToString(AsHelper.GetProperty(Segment, "SegmentShortName"));
					// Rules are looked up by the segment's short name and stored under the segment
					// GUID; for segment GUID "S1" the key is "ULSegmentCalculationRulesMap_S1".
					SegmentCalculationRules = Function_ULIllustrationGetSegmentCalculationRules.Execute(illusCtx, SegmentShortName);
					SegmentCalculationRulesMapKey = string.Concat("ULSegmentCalculationRulesMap_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, SegmentCalculationRulesMapKey, SegmentCalculationRules);
					// Fresh lists for each matching segment, so each segment's owner and role
					// arrays hold only its own roles.
					OwnerRolesGUIDArray = new List<string>(AsHelper.ToInt(0));
					OwnerRolesGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
					RolesGUIDArray = new List<string>(AsHelper.ToInt(0));
					RolesGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
					// Every role on the policy is scanned for every matching segment, and only
					// roles tied to the current segment are used.
					foreach(object Role_loopVariable in illusCtx.Policy.Roles)
					{
						Role = Role_loopVariable;
						// The current SegmentGUID is passed as a condition parameter. A role for
						// which ConditionIsFalse returns true is skipped before any of its
						// properties are read.
						Dictionary<string, Object> @condparams = new Dictionary<string, Object>{
    							{ "SegmentGUID", SegmentGUID }};
						if(NinjectKernelHelper.GetKernel().Get<ConditionHelper>().ConditionIsFalse(@condparams, Role))
						{
							continue;
						}
						RoleSegmentGUID = Convert.ToString(AsHelper.GetProperty(Role, "SegmentGUID"));
						// Explicit second filter on the role's own SegmentGUID property; only
						// roles that pass both checks contribute data.
						if(RoleSegmentGUID == SegmentGUID)
						{
							RoleRoleGUID = Convert.ToString(AsHelper.GetProperty(Role, "RoleGUID"));
							RoleCode = Convert.ToString(AsHelper.GetProperty(Role, "RoleCode"));
							RoleClientGUID = Convert.ToString(AsHelper.GetProperty(Role, "ClientGUID"));
							// A role whose code equals U01 adds its ClientGUID (not its RoleGUID)
							// to the owner list and records nothing in RolesDataCollection.
							if(RoleCode == @U01)
							{
								AsHelper.AppendTo(ref @OwnerRolesGUIDArray, RoleClientGUID);
							}
							// Every other role code takes this branch: its RoleGUID joins the
							// segment's role list and each attribute is stored under a prefix plus
							// that RoleGUID, e.g. "RoleGender_R7" for role GUID "R7".
							if(RoleCode != @U01)
							{
								RoleRoleClientGUIDKey = string.Concat("RoleClientGUID_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, RoleRoleClientGUIDKey, RoleClientGUID);
								AsHelper.AppendTo(ref @RolesGUIDArray, RoleRoleGUID);
								RoleDateOfBirth = AsHelper.ConvertToDateTime(AsHelper.GetProperty(Role, "DateOfBirth"));
								RoleDateOfBirthKey = string.Concat("DateOfBirth_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, RoleDateOfBirthKey, RoleDateOfBirth);
								// Issue age is measured from the role's date of birth to the
								// segment issue date, using the age basis code held in
								// AgeBasis_AgeNextBirthday.
								RoleIssueAge = Function_CalculateAge.Execute(illusCtx, RoleDateOfBirth, SegmentIssueDate, AgeBasis_AgeNextBirthday);
								RoleIssueAgeKey = string.Concat("RoleIssueAge_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, RoleIssueAgeKey, RoleIssueAge);
								GenderNumber = Convert.ToString(AsHelper.GetProperty(Role, "Gender"));
								GenderNumberKey = string.Concat("RoleGender_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, GenderNumberKey, GenderNumber);
								TobaccoPremiumBasisNumber = Convert.ToString(AsHelper.GetProperty(Role, "TobaccoPremiumBasis"));
								TobaccoPremiumBasisNumberKey = string.Concat("RoleTobaccoPremiumBasis_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, TobaccoPremiumBasisNumberKey, TobaccoPremiumBasisNumber);
								UnderwritingClass = Convert.ToString(AsHelper.GetProperty(Role, "UnderwritingClass"));
								UnderwritingClassKey = string.Concat("RoleUnderwritingClass_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, UnderwritingClassKey, UnderwritingClass);
								PermTableRating = AsHelper.ToDouble(AsHelper.GetProperty(Role, "PermTableRating"));
								PermTableRatingKey = string.Concat("RolePermTableRating_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, PermTableRatingKey, PermTableRating);
								PermFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(Role, "PermFlatExtraAmt"));
								PermFlatExtraAmtKey = string.Concat("RolePermFlatExtraAmt_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, PermFlatExtraAmtKey, PermFlatExtraAmt);
								TempFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(Role, "TempFlatExtraAmt"));
								TempFlatExtraAmtKey = string.Concat("RoleTempFlatExtraAmt_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, TempFlatExtraAmtKey, TempFlatExtraAmt);
								TempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(Role, "TempFlatExtraStartDate"));
								TempFlatExtraStartDateKey = string.Concat("RoleTempFlatExtraStartDate_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, TempFlatExtraStartDateKey, TempFlatExtraStartDate);
								TempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(Role, "TempFlatExtraEndDate"));
								TempFlatExtraEndDateKey = string.Concat("RoleTempFlatExtraEndDate_", RoleRoleGUID);
								AsHelper.CollectionSetValue(@RolesDataCollection, TempFlatExtraEndDateKey, TempFlatExtraEndDate);
							}
							// Runs for owner and non-owner roles alike. The client GUID is
							// appended only when the Exists result, converted to int, equals 0, so
							// a client already in the list is not added again even when it holds
							// roles on several segments.
							if(AsHelper.ToInt(AsHelper.Exists(@ClientsGUIDArray, RoleClientGUID)) == SEQUENCE_ORDER_IN_DICTIONARY0)
							{
								AsHelper.AppendTo(ref @ClientsGUIDArray, RoleClientGUID);
							}
						}
					}
					// Stored under segment-specific keys such as "SegmentOwnersGUIDArray_S1" and
					// "SegmentRolesGUIDArray_S1". Either list may be empty when no role passed the
					// filters.
					SegmentOwnersGUIDArrayKey = string.Concat("SegmentOwnersGUIDArray_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, SegmentOwnersGUIDArrayKey, OwnerRolesGUIDArray);
					SegmentRolesGUIDArrayKey = string.Concat("SegmentRolesGUIDArray_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, SegmentRolesGUIDArrayKey, RolesGUIDArray);
					// Effective values are computed only after the role loop, because they read
					// the segment's RolesGUIDArray together with the attributes already written to
					// RolesDataCollection. Only role GUIDs of this segment are passed, even though
					// the collection also holds other segments' roles.
					EffPermFlatExtraAmt = Function_ULIllustrationCalcEffPermFlatExtraAmt.Execute(illusCtx, RolesGUIDArray, RolesDataCollection);
					EffPermFlatExtraAmtKey = string.Concat("EffPermFlatExtraAmt_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, EffPermFlatExtraAmtKey, EffPermFlatExtraAmt);
					EffGender = Function_ULIllustrationCalcEffGender.Execute(illusCtx, RolesGUIDArray, RolesDataCollection);
					EffGenderKey = string.Concat("EffGender_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, EffGenderKey, EffGender);
					// Unlike the other effective values, issue age also takes the illustration
					// effective date and the segment's lives type.
					EffIssueAge = Function_ULIllustrationCalcEffIssueAge.Execute(illusCtx, RolesGUIDArray, RolesDataCollection, IllustrationEffectiveDate, LivesType);
					EffIssueAgeKey = string.Concat("EffIssueAge_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, EffIssueAgeKey, EffIssueAge);
					// Update the Joint Case Base Product's Issue Age in the Illus context input collection
					if(ProductCode == @C701)
					{
						// Overwrites the value in the caller's input dictionary, not just the
						// segment collection. With several such segments, the last one processed
						// sets it.
						AsHelper.CollectionSetValue(@IllustrationInputDataCollection, "EffIssueAgeKey", EffIssueAge);
					}
					// Tobacco basis is derived in the same way as gender, from this segment's role
					// GUIDs and the shared role data.
					EffTobaccoPremiumBasis = Function_ULIllustrationCalcEffTobacco.Execute(illusCtx, RolesGUIDArray, RolesDataCollection);
					EffTobaccoPremiumBasisKey = string.Concat("EffTobaccoPremiumBasis_", SegmentGUID);
					AsHelper.CollectionSetValue(@SegmentsDataCollection, EffTobaccoPremiumBasisKey, EffTobaccoPremiumBasis);
				}
				// Executes for every segment, matching or not, using whatever SegmentGUID was last
				// assigned (empty before any match). It stores a reference to the single shared
				// RolesDataCollection, so every such key points to the same dictionary.
				SegmentRolesDataCollectionKey = string.Concat("SegmentRolesDataCollection_", SegmentGUID);
				AsHelper.CollectionSetValue(@SegmentsDataCollection, SegmentRolesDataCollectionKey, RolesDataCollection);
			}
			// Holds the client GUIDs gathered across all matching segments, each added at most
			// once by the check above.
			AsHelper.CollectionSetValue(@SegmentsDataCollection, "ClientsGUIDArrayKey", ClientsGUIDArray);
			// The whole segment collection is nested inside the input dictionary under one key,
			// and that same input instance is returned.
			AsHelper.CollectionSetValue(@IllustrationInputDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
			return IllustrationInputDataCollection;
		}
	}

}
