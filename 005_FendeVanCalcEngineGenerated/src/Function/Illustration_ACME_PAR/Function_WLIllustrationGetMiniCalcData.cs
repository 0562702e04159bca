/*
 * Collects segment and role data for one policy into three caller-owned dictionaries, then derives
 * effective gender, effective issue age, years to illustrate and a base-age list. Execute walks
 * illusCtx.Policy.Segments, keeps those whose PolicyGUID equals the argument and records each
 * one's product code. For product code "04" it also records lives type and issue date, then scans
 * the policy's roles for that segment. Roles with code "01" go into an owner list. Every other
 * role has its client GUID, date of birth, issue age, gender and tobacco basis written into
 * RolesDataCollection under keys ending in its RoleGUID. The effective-gender, effective-issue-age
 * and base-age steps run only after that role pass, because they read those entries back. All
 * three dictionaries are changed in place, and the input collection is also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Constants;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Static holder for Execute; the only shared field is AsHelper, so nothing carries over
	/// between calls.
	/// </summary>
	public static class Function_WLIllustrationGetMiniCalcData
	{
		/// <summary>
		/// Resolved once from the Ninject kernel on first use and shared by every call; used for
		/// conversions, property reads and dictionary writes.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// illusCtx must be non-null with Policy set, because its Segments and Roles are read
		/// directly. IllustrationInputDataCollection is read for IllustrationEffectiveDateKey once
		/// for each qualifying segment.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string PolicyGUID, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> IllustrationInputDataCollection)
		{
			double MAXDEC = AsHelper.ToDouble(999999999999);
			int INTZERO = AsHelper.ToInt(0);
			int INTONE = AsHelper.ToInt(1);
			double DECZERO = AsHelper.ToDouble(0);
			double DECONE = AsHelper.ToDouble(1);
			int ZERO = AsHelper.ToInt(0);
			int ONE = AsHelper.ToInt(1);
			int NEGATIVEONE = AsHelper.ToInt(-1);
			double DECNEGONE = AsHelper.ToDouble(-1);
			string UNCHECKED = Convert.ToString(@"UNCHECKED");
			string CHECKED = Convert.ToString(@"CHECKED");
			bool True = AsHelper.ToBool(true);
			bool False = AsHelper.ToBool(false);
			string NA = Convert.ToString(@"NA");
			string Output_Full_None = Convert.ToString(@"00");
			string Output_Full_SLICE_Dividend_20_Years = Convert.ToString(@"01");
			double PI = AsHelper.ToDouble(3.141592);
			int INTRATE_TABLE_LIMIT = AsHelper.ToInt(2);
			string ILLSTRATE_ALL_SEGMENT = Convert.ToString(@"01");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL = Convert.ToString(@"02");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP = Convert.ToString(@"01");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP_LIMIT = Convert.ToString(@"03");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP_ILLUSTRATE_ASSUMPTIONS = Convert.ToString(@"01");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP_DIVIDEND_LIMITS = Convert.ToString(@"12");
			string NOT_IN_FORCE_OUTPUT = Convert.ToString(@"99");
			string ACME_WLKIS02ENDORSEMENT_TOBACCO = Convert.ToString(@"T10");
			string ACME_WLKIS02TOBACCOTEN_RPB = Convert.ToString(@"T10RPB");
			string ACME_WLKIS02TOBACCOFIFTEEN = Convert.ToString(@"T15");
			string ACME_WLKIS02TOBACCOTWENTY = Convert.ToString(@"T20");
			string ACME_WLKIS02TOBACCOTHIRTY = Convert.ToString(@"T30");
			string Plan_WHOLE_LIFE_3 = Convert.ToString(@"01");
			string Plan_WHOLE_LIFE_3_WITH_CHILD_PAID_UP_ADDITION = Convert.ToString(@"02");
			string Plan_WHOLE_LIFE_4 = Convert.ToString(@"03");
			string REDUCED_PAID_UP = Convert.ToString(@"01");
			string CONVERT_TO_TERM = Convert.ToString(@"03");
			string OTHER = Convert.ToString(@"02");
			string NON_FORFEITURE_FULLY_EXTENDED_TERM = Convert.ToString(@"04");
			string NON_FORFEITURE_NET_CSV = Convert.ToString(@"00");
			int Limit_24 = AsHelper.ToInt(100);
			int Limit_15 = AsHelper.ToInt(85);
			int Limit_14 = AsHelper.ToInt(70);
			int Limit_13 = AsHelper.ToInt(70);
			int Limit_11B = AsHelper.ToInt(20);
			int Limit_11A = AsHelper.ToInt(55);
			int Limit_04 = AsHelper.ToInt(10);
			int Limit_02 = AsHelper.ToInt(60);
			int Limit_02A = AsHelper.ToInt(60);
			int Limit_01 = AsHelper.ToInt(70);
			int Limit_01A = AsHelper.ToInt(70);
			int Limit_03 = AsHelper.ToInt(25);
			int Limit_05 = AsHelper.ToInt(17);
			int Limit_06 = AsHelper.ToInt(18);
			int Limit_07 = AsHelper.ToInt(16);
			int Limit_07A = AsHelper.ToInt(0);
			double Rate_15_multiplier = AsHelper.ToDouble(1.035);
			int Rate_15_multiplier_age = AsHelper.ToInt(8);
			double Dividend_Cash_Factor = AsHelper.ToDouble(0.09);
			string SHOW_SCALAR_CUSTOM = Convert.ToString(@"37");
			string USE_GENDER_LESS_RATES_AGENEUTRAL_ALL_TERMS_AGEALL = Convert.ToString(@"01");
			string SHOW_SCALAR_ORIG = Convert.ToString(@"35");
			string AGE_ALLOCATION_ANB = Convert.ToString(@"20");
			string SETBACK_2 = Convert.ToString(@"07");
			string REDUCTION_AT_DURATION0 = Convert.ToString(@"00");
			string AGE_ALLOCATION_CELEBRATION = Convert.ToString(@"01");
			string AGE_ALLOCATION_RENEW = Convert.ToString(@"02");
			string REDUCTION_FIRST = Convert.ToString(@"00");
			string REDUCTION_SECOND = Convert.ToString(@"01");
			string REDUCTION_THIRD = Convert.ToString(@"02");
			string WLLITE_SENIOR_POST_FROM_SCALAR_TO_TABLE = Convert.ToString(@"00");
			string WLLITE_SENIOR_POST_POINT_TO_POINT = Convert.ToString(@"04");
			string AGE_BASIS_60ATTAINED_POST = Convert.ToString(@"71");
			string DUMMY_RIDER_RATE_BASED_ON_ULTIMATE_AGE = Convert.ToString(@"34");
			string MALE_RISK_CLASS_NONSMOKER = Convert.ToString(@"01");
			string MALE_RISK_CLASS_SMOKER = Convert.ToString(@"02");
			string FEMALE_RISK_CLASS_NONSMOKER = Convert.ToString(@"03");
			string FEMALE_RISK_CLASS_SMOKER = Convert.ToString(@"04");
			string UNDERWRITING_CLASS_PREFERRED_NICOTINE = Convert.ToString(@"04");
			string TERM_RIDER = Convert.ToString(@"22");
			string SETBACK_0 = Convert.ToString(@"34");
			string SETBACK_10 = Convert.ToString(@"75");
			string SETBACK_11 = Convert.ToString(@"76");
			string SETBACK_12 = Convert.ToString(@"77");
			string SETBACK_13 = Convert.ToString(@"78");
			string SETBACK_03 = Convert.ToString(@"08");
			string EXTENDED_TERM_RIDER_DUR_2_20 = Convert.ToString(@"80");
			string AGE_BASIS_60ATTAINED_CURRENT = Convert.ToString(@"71");
			double VALUE_100 = AsHelper.ToDouble(100);
			string BASEAGELOGICPOINT = Convert.ToString(@"01");
			string BASEAGELOGICOTHERS = Convert.ToString(@"02");
			string BASEAGELOGICRENEWONLY = Convert.ToString(@"03");
			string SWITCHPOINTONE = Convert.ToString(@"01");
			string SWITCHPOINTTWO = Convert.ToString(@"02");
			string SWITCHPOINTTHREE = Convert.ToString(@"03");
			string SWITCHPOINTFOUR = Convert.ToString(@"04");
			string SWITCHPOINTFIVE = Convert.ToString(@"05");
			string ADD = Convert.ToString(@"52");
			string FIVEPAY = Convert.ToString(@"53");
			string ADD_PARTID = Convert.ToString(@"520");
			string FIVEPAY_PARTID = Convert.ToString(@"530");
			string OVERRIDE_ID_PUA_PARTA = Convert.ToString(@"161");
			string OVERRIDE_ID_PUA_WITHID_PARTB = Convert.ToString(@"162");
			string OVERRIDE_ID_PUA_WITHOUTID_PARTB = Convert.ToString(@"163");
			string OVERRIDE_ID_PUA_WITHOUTID_PARTC = Convert.ToString(@"164");
			string OVERRIDE_ID_PUA_WITH_WO_ID = Convert.ToString(@"1618");
			string PASS_BASIC_WOP = Convert.ToString(@"06");
			string PASS_OVERRIDE_BASIC_WOP = Convert.ToString(@"07");
			string REMOVE_PREVENTIVE_BASIC_WOP = Convert.ToString(@"08");
			string REMOVE_PREVENTIVE_EXT = Convert.ToString(@"09");
			// Role codes. CorpClient ("01") separates owners from other roles, and it is also
			// passed as the last argument of Function_CalculateAge.
			string CorpClient = Convert.ToString(@"01");
			string Individual = Convert.ToString(@"02");
			string TrusteeCorp = Convert.ToString(@"03");
			string TrusteeInd = Convert.ToString(@"04");
			string Client = Convert.ToString(@"05");
			int Zero = AsHelper.ToInt(0);
			int Eleven = AsHelper.ToInt(11);
			// Working variables. Each gets a starting value here and is overwritten inside the
			// segment loop before it is read.
			DateTime? date = AsHelper.ConvertToDateTime(DateTime.MinValue);
			Dictionary<string, object> DividendLimits = new Dictionary<string, object>();
			object LiabilitySegment = null;
			string LiabilityPolicyGUID = AsHelper.ToString(0);
			string LiabilitySegmentGUID = AsHelper.ToString(0);
			string LiabilityProductCode = AsHelper.ToString(0);
			string SegmentKey = AsHelper.ToString(0);
			string SegmentLivesKey = AsHelper.ToString(0);
			DateTime? localIssueDate = AsHelper.ConvertToDateTime(DateTime.MinValue);
			string SegmentIssueDateKey = AsHelper.ToString(0);
			List<string> OwnerArray = new List<string>();
			List<string> RolesArray = new List<string>();
			object role = null;
			string RoleSegmentGUID = AsHelper.ToString(0);
			string RoleGUID = AsHelper.ToString(0);
			string Role_RoleCode = AsHelper.ToString(0);
			string RoleClientGUID = AsHelper.ToString(0);
			string RoleClientGUIDKey = AsHelper.ToString(0);
			DateTime? localDateOfBirth = AsHelper.ConvertToDateTime(DateTime.MinValue);
			string RoleDateOfBirthKey = AsHelper.ToString(0);
			int localRoleAge = AsHelper.ToInt(0);
			string RoleIssueAgeKey = AsHelper.ToString(0);
			string localGender = AsHelper.ToString(0);
			string RoleGenderKey = AsHelper.ToString(0);
			string localTobacco = AsHelper.ToString(0);
			string RoleTobaccoKey = AsHelper.ToString(0);
			int LiabilitySegmentsCount = AsHelper.ToInt(0);
			List<int?> BaseAge = new List<int?>();
			string LiabilityRolesGUID = AsHelper.ToString(0);
			int localAge = AsHelper.ToInt(0);
			int LiabilityRolesCount = AsHelper.ToInt(0);
			if (False)
			{
				date = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, @"IllustrationEffectiveDateKey"));
				DividendLimits = new Dictionary<string, object>();
				DividendLimits = Function_WLIllustrationMinicalcDividendsLimits.Execute(illusCtx, date, ZERO, ZERO, NA, NA, NA, NA, NA, NA, False, False, False, DECZERO, DECZERO, DECZERO, DECZERO, DECZERO, DECZERO, DECZERO);
			}
			// Segments are visited in the order the policy holds them. When several qualify, later
			// ones overwrite the keys below that carry no segment suffix.
			foreach (var LiabilitySegment_iterator in illusCtx.Policy.Segments)
			{
				LiabilitySegment = LiabilitySegment_iterator;
				LiabilityPolicyGUID = AsHelper.ToString(AsHelper.GetProperty(LiabilitySegment, @"PolicyGUID"));
				// Ordinal string comparison; segments of any other policy in the same context are
				// skipped entirely.
				if (LiabilityPolicyGUID == PolicyGUID)
				{
					LiabilitySegmentGUID = AsHelper.ToString(AsHelper.GetProperty(LiabilitySegment, @"SegmentGUID"));
					LiabilityProductCode = AsHelper.ToString(AsHelper.GetProperty(LiabilitySegment, @"ProductCode"));
					// Segment keys end with the segment GUID: for example, GUID "S1" gives
					// "SegmentProductCode_S1", so entries for different segments sit side by side
					// in SegmentsDataCollection. The product code is recorded for every matching
					// segment, whatever its value.
					SegmentKey = AsHelper.ToString((String.Concat(@"SegmentProductCode_", ((string) LiabilitySegmentGUID))));
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentKey, LiabilityProductCode);
					// Only segments with product code "04" (compared through
					// UNDERWRITING_CLASS_PREFERRED_NICOTINE) get role data and the age steps.
					if (LiabilityProductCode == UNDERWRITING_CLASS_PREFERRED_NICOTINE)
					{
						// Lives type is stored per segment and later passed to
						// Function_WLIllustrationCalcEffIssueAge.
						var LiabilitySegmentLivesType = AsHelper.ToString(AsHelper.GetProperty(LiabilitySegment, @"LivesType"));
						SegmentLivesKey = AsHelper.ToString((String.Concat(@"SegmentLivesType_", ((string) LiabilitySegmentGUID))));
						AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentLivesKey, LiabilitySegmentLivesType);
						// The issue date is also kept in localIssueDate, because each role's issue
						// age below is computed against it.
						var IssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LiabilitySegment, @"SegmentIssueDate"));
						localIssueDate = IssueDate;
						SegmentIssueDateKey = AsHelper.ToString((String.Concat(@"SegmentIssueDate_", ((string) LiabilitySegmentGUID))));
						AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentIssueDateKey, localIssueDate);
						// The lists are recreated for each qualifying segment. Enumerable.Repeat
						// with a count of zero adds nothing, so both lists start empty and one
						// segment's roles never enter the next segment's lists.
						OwnerArray = new List<string>(AsHelper.ToInt(0));
						OwnerArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(@"''"), AsHelper.ToInt(0)));
						RolesArray = new List<string>(AsHelper.ToInt(0));
						RolesArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(@"''"), AsHelper.ToInt(0)));
						// Scans every role of the policy, not just this segment's; the checks
						// below pick out the segment's roles.
						for (int RoleIndex = 0; RoleIndex < illusCtx.Policy.Roles.Count; RoleIndex++)
						{
							Dictionary<string, object> criteria = new Dictionary<string, object>();
							criteria.Add(@"SegmentGUID", LiabilitySegmentGUID);
							// Roles that do not meet the SegmentGUID criterion are skipped before
							// any of their properties are read.
							if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(criteria, illusCtx.Policy.Roles[RoleIndex])) continue;
							role = illusCtx.Policy.Roles[RoleIndex];
							RoleSegmentGUID = AsHelper.ToString(AsHelper.GetProperty(role, @"SegmentGUID"));
							// A direct GUID comparison; only roles that pass both this and the
							// criterion check reach the code below.
							if (RoleSegmentGUID == LiabilitySegmentGUID)
							{
								RoleGUID = AsHelper.ToString(AsHelper.GetProperty(role, @"RoleGUID"));
								Role_RoleCode = AsHelper.ToString(AsHelper.GetProperty(role, @"RoleCode"));
								RoleClientGUID = AsHelper.ToString(AsHelper.GetProperty(role, @"ClientGUID"));
								// Corporate-client roles (code "01") add only their client GUID to
								// the owner list and get no per-role entries.
								if (Role_RoleCode == CorpClient)
								{
									AsHelper.AppendTo(ref OwnerArray, RoleClientGUID);
								}
								// Any other role code joins RolesArray and has its data stored,
								// for example under "RoleGender_R1" for RoleGUID "R1". This
								// condition and the one above are complementary, so each role
								// lands in exactly one list.
								if (Role_RoleCode != CorpClient)
								{
									RoleClientGUIDKey = AsHelper.ToString((String.Concat(@"RoleClientGUID_", ((string) RoleGUID))));
									AsHelper.CollectionSetValue(RolesDataCollection, RoleClientGUIDKey, RoleClientGUID);
									AsHelper.AppendTo(ref RolesArray, RoleGUID);
									var RoleDateOfBirth = AsHelper.ConvertToDateTime(AsHelper.GetProperty(role, @"DateOfBirth"));
									localDateOfBirth = RoleDateOfBirth;
									RoleDateOfBirthKey = AsHelper.ToString((String.Concat(@"DateOfBirth_", ((string) RoleGUID))));
									AsHelper.CollectionSetValue(RolesDataCollection, RoleDateOfBirthKey, localDateOfBirth);
									// Issue age comes from the date of birth and the segment's
									// issue date. It is stored under RoleIssueAge_ and read back
									// by the base-age loop.
									int calcRoleAge = AsHelper.ToInt(Function_CalculateAge.Execute(illusCtx, localDateOfBirth, localIssueDate, CorpClient));
									int Age = calcRoleAge;
									localRoleAge = Age;
									RoleIssueAgeKey = AsHelper.ToString((String.Concat(@"RoleIssueAge_", ((string) RoleGUID))));
									AsHelper.CollectionSetValue(RolesDataCollection, RoleIssueAgeKey, localRoleAge);
									var RoleGender = AsHelper.ToString(AsHelper.GetProperty(role, @"Gender"));
									localGender = RoleGender;
									RoleGenderKey = AsHelper.ToString((String.Concat(@"RoleGender_", ((string) RoleGUID))));
									AsHelper.CollectionSetValue(RolesDataCollection, RoleGenderKey, localGender);
									var RoleTobaccoPremiumBasis = AsHelper.ToString(AsHelper.GetProperty(role, @"TobaccoPremiumBasis"));
									localTobacco = RoleTobaccoPremiumBasis;
									RoleTobaccoKey = AsHelper.ToString((String.Concat(@"RoleTobaccoPremiumBasis_", ((string) RoleGUID))));
									AsHelper.CollectionSetValue(RolesDataCollection, RoleTobaccoKey, localTobacco);
								}
							}
						}
						// The owner and role lists are stored after the role pass completes, so
						// they hold this segment's full lists.
						string SegmentOwnersGUIDKey = AsHelper.ToString((String.Concat(@"SegmentOwnersGUIDArray_", ((string) LiabilitySegmentGUID))));
						AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentOwnersGUIDKey, OwnerArray);
						string SegmentRolesGUIDKey = AsHelper.ToString((String.Concat(@"SegmentRolesGUIDArray_", ((string) LiabilitySegmentGUID))));
						AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentRolesGUIDKey, RolesArray);
						// Effective gender is derived from RolesArray and RolesDataCollection as
						// filled above. Calling it before the role pass would see none of this
						// segment's roles.
						var CalcEffGender = AsHelper.ToString(Function_WLIllustrationCalcEffGender.Execute(illusCtx, (List<string>) RolesArray, RolesDataCollection));
						var gender = CalcEffGender;
						string SegmentEffGenderKey = AsHelper.ToString((String.Concat(@"EffGender_", ((string) LiabilitySegmentGUID))));
						AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentEffGenderKey, gender);
						// The effective date is read again from the input collection for each
						// qualifying segment, just before it is needed.
						date = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, @"IllustrationEffectiveDateKey"));
						// Effective issue age uses the role list, the per-role data, the effective
						// date and the segment's lives type. Its result feeds both the
						// years-to-illustrate step and SegmentEffIssueAgeKey.
						var CalcEffIssueAge = AsHelper.ToInt(Function_WLIllustrationCalcEffIssueAge.Execute(illusCtx, RolesArray, RolesDataCollection, date, LiabilitySegmentLivesType));
						var effAge = CalcEffIssueAge;
						// Years to illustrate is derived from Limit_24 (100) and the effective
						// issue age just computed.
						var YearsToIllustrate = AsHelper.ToInt(Function_WLIllustrationCalcYearsToIllustrate.Execute(illusCtx, Limit_24, effAge));
						// YearsToIllustrateKey, SegmentEffIssueAgeKey and BaseAgeArrayKey carry no
						// segment suffix. With more than one qualifying segment, the values from
						// the last one processed remain.
						AsHelper.CollectionSetValue(IllustrationInputDataCollection, @"YearsToIllustrateKey", YearsToIllustrate);
						localAge = effAge;
						AsHelper.CollectionSetValue(IllustrationInputDataCollection, @"SegmentEffIssueAgeKey", localAge);
						LiabilityRolesCount = RolesArray.Count;
						// A fresh list for each segment; the zero-count Repeat adds nothing, so
						// the list starts empty.
						BaseAge = new List<int?>(AsHelper.ToInt(0));
						BaseAge.AddRange(Enumerable.Repeat<Int32?>(new Int32?(0), AsHelper.ToInt(0)));
						// Builds BaseAge in RolesArray order by reading back each RoleIssueAge_
						// entry. For example, RolesArray [R1, R2] with stored ages 45 and 50 gives
						// BaseAge [45, 50]. Owner roles are not in RolesArray, so they add no age.
						for (int Position = 0; Position < LiabilityRolesCount; Position++)
						{
							LiabilityRolesGUID = AsHelper.ToString(AsHelper.ItemAtIndex(RolesArray, Position));
							RoleIssueAgeKey = AsHelper.ToString((String.Concat(@"RoleIssueAge_", ((string) LiabilityRolesGUID))));
							localRoleAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleIssueAgeKey));
							BaseAge.Add(localRoleAge);
						}
						// Stores the list object itself; it is rebuilt for each qualifying
						// segment.
						AsHelper.CollectionSetValue(IllustrationInputDataCollection, @"BaseAgeArrayKey", BaseAge);
					}
				}
			}
			// Returns the same dictionary that was passed in, now updated; SegmentsDataCollection
			// and RolesDataCollection are also changed in place. With no segment matching
			// PolicyGUID, nothing is written and the collection comes back as given.
			return IllustrationInputDataCollection;
		}
	}
}
