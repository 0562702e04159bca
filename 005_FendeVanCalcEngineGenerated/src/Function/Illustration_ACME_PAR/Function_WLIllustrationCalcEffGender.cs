/*
 * Derives one effective value per segment from role-level data: a gender code, an issue age and a
 * summed permanent flat extra amount. Each class turns the GUIDs in SegmentRolesGUIDArray into
 * keys of the form prefix_GUID (RoleGender_, RoleIssueAge_, RoleTobaccoPremiumBasis_,
 * RolePermFlatExtraAmt_) and reads them from RolesDataCollection. The caller must therefore fill
 * that dictionary with those keys for the listed roles. Each Execute returns a single value. For
 * multi-life segments, combining two lives into one age is handed to
 * Function_WLIllustrationGetJointAge.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	public static  class Function_WLIllustrationCalcEffGender
	{
		/// <summary>
		/// Resolved once from the Ninject kernel per class and shared by all calls. The other two
		/// classes repeat this.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Only a segment with exactly one role reads a stored gender. Zero roles or more than one
		/// role return the default "01".
		/// </summary>
		public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
		{
			double MaxNonPUAAmt;
			int One;
			double Zero1;
			double Zero0;
			int Zero;
			int NegativeOne;
			double NegativeOneBD;
			string CHECKED;
			string UNCHECKED;
			bool True;
			bool False;
			string Issue;
			string Anniversary;
			int ONEINT;
			int ZEROINT;
			string NA;
			double PIVal;
			int TWOINT;
			string effectiveRoleGenderValue;
			int SegmentRolesGUIDArrayLength;
			MaxNonPUAAmt = AsHelper.ToDouble(999999999999L);
			One = AsHelper.ToInt(1);
			Zero1 = AsHelper.ToDouble(1);
			Zero0 = AsHelper.ToDouble(0);
			Zero = AsHelper.ToInt(0);
			NegativeOne = AsHelper.ToInt(-1);
			NegativeOneBD = AsHelper.ToDouble(-1);
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			True = AsHelper.ToBool(true);
			False = AsHelper.ToBool(false);
			Issue = Convert.ToString("01");
			Anniversary = Convert.ToString("00");
			ONEINT = AsHelper.ToInt(1);
			ZEROINT = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			PIVal = AsHelper.ToDouble(3.141592);
			TWOINT = AsHelper.ToInt(2);
			// "01" is the fallback for the empty and multi-role cases; the role's stored value
			// replaces it only when the count is one.
			effectiveRoleGenderValue = Convert.ToString("01");
			SegmentRolesGUIDArrayLength=AsHelper.ToInt(SegmentRolesGUIDArray.Count);
			if (SegmentRolesGUIDArrayLength > One) {
			effectiveRoleGenderValue=Convert.ToString("01");			
		} 			
		if (SegmentRolesGUIDArrayLength == One) {			
			// With the count fixed at one, this loop runs once and reads the gender of the only
			// role.
			for (int j = 0; j < SegmentRolesGUIDArrayLength; j++) {									
				int roleGuidIndex = j;
				var roleGuid = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, roleGuidIndex));
				var roleGenderKey = "RoleGender_" + roleGuid;
				effectiveRoleGenderValue=Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleGenderKey));												
			}					
		}
		return effectiveRoleGenderValue;
		}
	}
	public static  class Function_WLIllustrationCalcEffIssueAge
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// SegmentLivesType selects the path. "01" uses the first role's age directly; any other
		/// value, including null, takes the joint-age path.
		/// </summary>
		public static int Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection, DateTime? IllustrationEffectiveDate, string SegmentLivesType)
		{
			double MaxNonPUAAmt;
			int One;
			double Zero1;
			double Zero0;
			int Zero;
			int NegativeOne;
			double NegativeOneBD;
			string CHECKED;
			string UNCHECKED;
			bool True;
			bool False;
			string Issue;
			string Anniversary;
			int ONEINT;
			int ZEROINT;
			string NA;
			double PIVal;
			int TWOINT;
			string SINGLE;
			MaxNonPUAAmt = AsHelper.ToDouble(999999999999L);
			One = AsHelper.ToInt(1);
			Zero1 = AsHelper.ToDouble(1);
			Zero0 = AsHelper.ToDouble(0);
			Zero = AsHelper.ToInt(0);
			NegativeOne = AsHelper.ToInt(-1);
			NegativeOneBD = AsHelper.ToDouble(-1);
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			True = AsHelper.ToBool(true);
			False = AsHelper.ToBool(false);
			Issue = Convert.ToString("01");
			Anniversary = Convert.ToString("00");
			ONEINT = AsHelper.ToInt(1);
			ZEROINT = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			PIVal = AsHelper.ToDouble(3.141592);
			TWOINT = AsHelper.ToInt(2);
			SINGLE = Convert.ToString("01");
			var effectiveIssueAgeValue=0;
			if(SegmentLivesType==SINGLE){
				// Only the role at index 0 is read, so the list must not be empty.
				var RoleGuid = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, Zero));
				string roleIssueAgeKey = "RoleIssueAge_"+RoleGuid;
				var RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, roleIssueAgeKey));
				effectiveIssueAgeValue = AsHelper.ToInt(RoleIssueAge);
				}
			if (SegmentLivesType != SINGLE){
			// Three parallel lists are built in GUID order, so index k in each refers to the same
			// role.
			List<int?> arrayIssueAge = new List<int?>(AsHelper.ToInt(0));arrayIssueAge.AddRange(Enumerable.Repeat((int?)0,AsHelper.ToInt(0)));
List<string> arrayRoleGender = new List<string>(AsHelper.ToInt(0));arrayRoleGender.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
List<string> arrayRoleTobaccoPremiumBasis = new List<string>(AsHelper.ToInt(0));arrayRoleTobaccoPremiumBasis.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
			int SegmentRolesGUIDArrayLength=SegmentRolesGUIDArray.Count;
				for (int i = 0; i < SegmentRolesGUIDArrayLength; i++)
			{
				int j = i;
				var roleGuid = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, j));
				string roleIssueAgeKey = "RoleIssueAge_"+roleGuid;
				var RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, roleIssueAgeKey));
				String roleGenderKey="RoleGender_"+roleGuid;
				var roleGenderValue=Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleGenderKey));
				String roleTobaccoPremiumBasisKey="RoleTobaccoPremiumBasis_"+roleGuid;
				var roleTobaccoPremiumBasisValue=Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleTobaccoPremiumBasisKey));
				arrayIssueAge.Add(RoleIssueAge);
				AsHelper.AppendTo(ref arrayRoleGender,roleGenderValue);
				AsHelper.AppendTo(ref arrayRoleTobaccoPremiumBasis,roleTobaccoPremiumBasisValue);
			}
			// Only the first two roles reach the joint-age call. Any further roles are collected
			// but not passed on.
			var firstIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(arrayIssueAge, Zero));
			var secondIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(arrayIssueAge, One));
			var firstGenderValue=Convert.ToString(AsHelper.ItemAtIndex(arrayRoleGender, Zero));
			var secondGenderValue=Convert.ToString(AsHelper.ItemAtIndex(arrayRoleGender, One));
			var firstTobaccoPremiumBasisValue = Convert.ToString(AsHelper.ItemAtIndex(arrayRoleTobaccoPremiumBasis, Zero));
			var secondTobaccoPremiumBasisValue = Convert.ToString(AsHelper.ItemAtIndex(arrayRoleTobaccoPremiumBasis, One));
			// IllustrationEffectiveDate and SegmentLivesType are passed through unchanged with
			// both lives' age, gender and tobacco basis.
			effectiveIssueAgeValue=AsHelper.ToInt(Function_WLIllustrationGetJointAge.Execute(illusCtx,IllustrationEffectiveDate,firstIssueAge,firstGenderValue,firstTobaccoPremiumBasisValue,secondIssueAge,secondGenderValue,secondTobaccoPremiumBasisValue,SegmentLivesType));
			}
			// Stays 0 only if neither branch assigns it, which the two complementary conditions
			// never allow.
			return effectiveIssueAgeValue;
		}
	}
	public static  class Function_WLIllustrationCalcEffPermFlatExtraAmt
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Adds every listed role's flat extra amount rather than picking one. An empty GUID list
		/// returns 0.
		/// </summary>
		public static double Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
		{
			double MaxNonPUAAmt;
			int One;
			double Zero1;
			double Zero0;
			int Zero;
			int NegativeOne;
			double NegativeOneBD;
			string CHECKED;
			string UNCHECKED;
			bool True;
			bool False;
			string Issue;
			string Anniversary;
			int ONEINT;
			int ZEROINT;
			string NA;
			double PIVal;
			int TWOINT;
			int j;
			int RoleCount;
			string RoleGUIDs;
			string RolePermFlatExtraAmtStr;
			double RolePermFlatExtraAmt;
			double effPermFlatExtraAmtValue;
			MaxNonPUAAmt = AsHelper.ToDouble(999999999999L);
			One = AsHelper.ToInt(1);
			Zero1 = AsHelper.ToDouble(1);
			Zero0 = AsHelper.ToDouble(0);
			Zero = AsHelper.ToInt(0);
			NegativeOne = AsHelper.ToInt(-1);
			NegativeOneBD = AsHelper.ToDouble(-1);
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			True = AsHelper.ToBool(true);
			False = AsHelper.ToBool(false);
			Issue = Convert.ToString("01");
			Anniversary = Convert.ToString("00");
			ONEINT = AsHelper.ToInt(1);
			ZEROINT = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			PIVal = AsHelper.ToDouble(3.141592);
			TWOINT = AsHelper.ToInt(2);
			effPermFlatExtraAmtValue = Zero0;
			RoleCount = AsHelper.ToInt(SegmentRolesGUIDArray.Count);
			for(int d=0;d < (RoleCount);d++)
			{
			j=d;
			RoleGUIDs = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, j));
			RolePermFlatExtraAmtStr="RolePermFlatExtraAmt_"+RoleGUIDs;
			RolePermFlatExtraAmt=AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermFlatExtraAmtStr));
// For two roles with 2.5 and 1.0 stored, the result is 3.5.
effPermFlatExtraAmtValue+=RolePermFlatExtraAmt;
			}
			return effPermFlatExtraAmtValue;
		}
	}
}
