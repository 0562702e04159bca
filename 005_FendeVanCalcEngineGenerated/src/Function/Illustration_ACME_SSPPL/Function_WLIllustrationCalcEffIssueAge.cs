/*
 * Works out a segment's effective issue age from its roles. When SegmentLivesType equals the
 * single-life code "01", the result is the first role's "RoleIssueAge_<guid>" value. For any other
 * lives type, it collects issue age, gender and tobacco premium basis for every role, in the order
 * of SegmentRolesGUIDArray. It then passes items 0 and 1 of those lists, with the lives type and
 * effective date, to Function_WLIllustrationGetJointAge, whose result becomes the joint effective
 * age. Role data is read from RolesDataCollection using key names that end in each role's GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using System.Xml.Serialization;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	public static class Function_WLIllustrationCalcEffIssueAge
	{
		/// <summary>
		/// Shared helper resolved once from the Ninject kernel and used by every call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
		public static int Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, Object> RolesDataCollection, DateTime? IllustrationEffectiveDate, string SegmentLivesType)
		{
	
			//// Application Constants
			double PINFINITY = AsHelper.ToDouble(999999999999);
			int CONE = AsHelper.ToInt(1);
			double CDONE = AsHelper.ToDouble(1);
			double CDZERO = AsHelper.ToDouble(0);
			int CZERO = AsHelper.ToInt(0);
			int NONE = AsHelper.ToInt(-1);
			double NDONE = AsHelper.ToDouble(-1.0);
			string CHECKED = Convert.ToString("CHECKED");
			string UNCHECKED = Convert.ToString("UNCHECKED");
			bool TRUE = AsHelper.ToBool(true);
			bool FALSE = AsHelper.ToBool(false);
			string DEFPOLTYPEREINSTARTYR01 = Convert.ToString("01");
			string DEFPOLTYPEREINSTARTYR00 = Convert.ToString("00");
			int LIFEAMOUNT1 = AsHelper.ToInt(1);
			int LIFEAMOUNT0 = AsHelper.ToInt(0);
			string NA = Convert.ToString("NA");
			double PIE = AsHelper.ToDouble(3.141592);
			int LIFE2 = AsHelper.ToInt(2);
			
			//// CTB Constants
			string SEGMENTTYPEP = Convert.ToString("01");
			string SEGMENTTYPER = Convert.ToString("02");
			string POLICYSTATUSIN = Convert.ToString("01");
			string POLICYSTATUSLA = Convert.ToString("03");
			string BILLTOCLIENTIN = Convert.ToString("01");
			string BILLTOCLIENTPO = Convert.ToString("12");
			string BILLTOCLIENTOT = Convert.ToString("99");
			string POLICYTYPET10 = Convert.ToString("T10");
			string POLICYTYPET10RPB = Convert.ToString("T10RPB");
			string POLICYTYPET15 = Convert.ToString("T15");
			string POLICYTYPET20 = Convert.ToString("T20");
			string POLICYTYPET30 = Convert.ToString("T30");
			string STABLEPREMXXXXXXXWENDOWYES = Convert.ToString("01");
			string STABLEPREMXXXXXXXWENDOWNO = Convert.ToString("02");
			string STABLEPREMXXXXXXXWENDOWFUTURE = Convert.ToString("03");
			string STABLEPREMBASETARGETSAME = Convert.ToString("01");
			string STABLEPREMBASETARGETGREATER = Convert.ToString("03");
			string STABLEPREMBASETARGETSMALLER = Convert.ToString("02");
			string STABLEPREMBASETARGETENDOWED = Convert.ToString("04");
			string REVISIONTYPESPECIAL = Convert.ToString("00");
			int MAX10TABLERATING = AsHelper.ToInt(100);
			int AGEOAGE10INSURED = AsHelper.ToInt(85);
			int AGEOAGE10INSUREDMAX = AsHelper.ToInt(70);
			int AGEOAGE10OWNERMAX = AsHelper.ToInt(70);
			int AGEOAGE10INSUREDRPBMAX = AsHelper.ToInt(20);
			int AGEOAGE10INSUREDREQMAX = AsHelper.ToInt(55);
			int AGEOAGE10INSUREDMIN = AsHelper.ToInt(10);
			int AGEOAGE15INSUREDMAX = AsHelper.ToInt(60);
			int AGEOAGE15OWNERMAX = AsHelper.ToInt(60);
			int AGEOAGE20INSUREDMAX = AsHelper.ToInt(70);
			int AGEOAGE20OWNERMAX = AsHelper.ToInt(70);
			int AGEOAGE30OWNERMAX = AsHelper.ToInt(25);
			int AGEAMAG10 = AsHelper.ToInt(17);
			int AGEAMAG20 = AsHelper.ToInt(18);
			int AGEAMAG30 = AsHelper.ToInt(16);
			int AGEAGERPB = AsHelper.ToInt(9);
			double RPBINT = AsHelper.ToDouble(1.035);
			int RIDERYRS = AsHelper.ToInt(8);
			double MAX10YRSAMT = AsHelper.ToDouble(.09);
			string ERRORCTB37 = Convert.ToString("37");
			string ERROR01EXTENSIONBLANK = Convert.ToString("01");
			string ERRORINVALIDAGE35 = Convert.ToString("35");
			string ERRORAGEILLEGAL20 = Convert.ToString("20");
			string ERRORNOPREM07 = Convert.ToString("07");
			string ERROLEVOPTYES = Convert.ToString("00");
			string ERROLEVOPTNO = Convert.ToString("01");
			string ERROLEVOPTMINPOSSIBLE = Convert.ToString("02");
			string ERRORCOLAIKS_UNIT0 = Convert.ToString("00");
			string ERRORCOLAIKS_UNIT1 = Convert.ToString("01");
			string ERRORCOLAIKS_UNIT2 = Convert.ToString("02");
			string ERRORCOLAIKS_UNIT_AU = Convert.ToString("00");
			string ERRORCOLAIKS_UNIT4 = Convert.ToString("04");
			string ERRORCOLAIKS71 = Convert.ToString("71");
			string ERROR34 = Convert.ToString("34");
			string CREDITREFUNDMATEDPOLICY01 = Convert.ToString("01");
			string CREDITREFUNDMATEDPOLICY02 = Convert.ToString("02");
			string CREDITREFUNDMATEDPOLICY03 = Convert.ToString("03");
			string CREDITREFUNDMATEDPOLICY04 = Convert.ToString("04");
			string CREDITREFUNDAGETOOHIGH04 = Convert.ToString("04");
			string CREDITREFUNDAGETOOHIGH22 = Convert.ToString("22");
			string CREDITREFUNDFACEAMTCHANGED34 = Convert.ToString("34");
			string CREDITREFUNDNOTAPPLIED75 = Convert.ToString("75");
			string CREDITREFUNDFACEAMTTOOHIGH76 = Convert.ToString("76");
			string CREDITREFUNDFACEAMTTOOLOW77 = Convert.ToString("77");
			string CREDITREFUNDFACEAMTCOMBINED78 = Convert.ToString("78");
			string CREDITREFUNDEFFAGEDELTA08 = Convert.ToString("08");
			string CREDITREFUNDFACEAMTNEG80 = Convert.ToString("80");
			string CREDITREFUNDPREMNEG71 = Convert.ToString("71");
			double MAXFACTOR = AsHelper.ToDouble(100);
			string SELDEVEX_SSPPL_BASE_LIMPAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
			string SELDEVEX_SSPPL_BASE_LIMPAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
			string SELDEVEX_SSPPL_BASE_LIMPAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
			string SELDEVEX_SSPPL_BASE_YRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
			string ANCHOR = Convert.ToString("ANCHOR");
			double PERMTEMPDIV = AsHelper.ToDouble(100);
			string DEFAULTINT = Convert.ToString("01");
			string TEMPORY = Convert.ToString("02");
			string TEMPENDOW = Convert.ToString("03");
			string DEFAULTRPB = Convert.ToString("01");
			string NOSOLVE = Convert.ToString("02");
			string NORPB = Convert.ToString("1618");
	
			// Stays 0 only if neither branch assigns it, but the two conditions below are
			// opposites, so exactly one branch runs.
			int Local_WLIllustrationCalcEffIssueAge = CZERO;
			//Case 1 Single Life
			if(SegmentLivesType == SEGMENTTYPEP)
			{
				// Only the first role is read in the single-life case; any further roles in the
				// array are ignored.
				var SegmentRolesGUIDArrayIndex = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, CZERO));
				var RoleIssueAgeGUID = "RoleIssueAge_" + SegmentRolesGUIDArrayIndex;
				int SegmentRolesGUIDArrayIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleIssueAgeGUID));
				Local_WLIllustrationCalcEffIssueAge = SegmentRolesGUIDArrayIssueAge;
			}
			
			//Case 2 Joint Life
			if(SegmentLivesType != SEGMENTTYPEP)
			{
				// Each list starts with ToInt(FALSE) prefilled entries, and roles are appended
				// after them. Items 0 and 1 are later read as life 1 and life 2, so they line up
				// with the first two roles only when that prefill count is zero.
				var LivesIssueAge = new List<int?>(AsHelper.ToInt(FALSE));
				LivesIssueAge.AddRange(Enumerable.Repeat<int?>(new int?(CZERO), AsHelper.ToInt(FALSE)));
				var LivesGender = new List<string>(AsHelper.ToInt(FALSE));
				LivesGender.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(FALSE)));
				var LivesPremBasis = new List<string>(AsHelper.ToInt(FALSE));
				LivesPremBasis.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(FALSE)));
				var SegmentRolesGUIDArrayCount = SegmentRolesGUIDArray.Count;
				// Collects all three attributes for each role in the same pass, so position i in
				// each list refers to the same role.
				for(int ilocal = CZERO; ilocal < SegmentRolesGUIDArrayCount; ilocal++)
				{
					int SegmentRolesGUIDArrayCounti = ilocal;
					var SegmentRolesGUIDArrayIndex1 = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, SegmentRolesGUIDArrayCounti));
					var RoleIssueAgeGUID1 = "RoleIssueAge_" + SegmentRolesGUIDArrayIndex1;
					int SegmentRolesGUIDArrayIssueAge1 = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleIssueAgeGUID1));
					string RoleGenderGUID = "RoleGender_" + SegmentRolesGUIDArrayIndex1;
					string SegmentRolesGUIDArrayGender = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleGenderGUID));
					string RoleTobaccoPremiumGUID = "RoleTobaccoPremiumBasis_" + SegmentRolesGUIDArrayIndex1;
					string SegmentRolesGUIDArrayTobaccoPremium = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleTobaccoPremiumGUID));
					// Issue ages are added straight to the list, while gender and premium basis go
					// through AsHelper.AppendTo, which takes the list by ref.
					LivesIssueAge.Add(SegmentRolesGUIDArrayIssueAge1);
					AsHelper.AppendTo(ref LivesGender, SegmentRolesGUIDArrayGender);
					AsHelper.AppendTo(ref LivesPremBasis, SegmentRolesGUIDArrayTobaccoPremium);
				}
				// Only the first two entries of each list are used; data collected for any third
				// or later role does not reach the joint-age calculation.
				int IsLife1Indexed = AsHelper.ToInt(AsHelper.ItemAtIndex(LivesIssueAge, CZERO));
				int IsLife2Indexed = AsHelper.ToInt(AsHelper.ItemAtIndex(LivesIssueAge, CONE));
				string IsLife1Gender = Convert.ToString(AsHelper.ItemAtIndex(LivesGender, CZERO));
				string IsLife2Gender = Convert.ToString(AsHelper.ItemAtIndex(LivesGender, CONE));
				string IsLife1PremBasis = Convert.ToString(AsHelper.ItemAtIndex(LivesPremBasis, CZERO));
				string IsLife2PremBasis = Convert.ToString(AsHelper.ItemAtIndex(LivesPremBasis, CONE));
				// The lives type is passed along with both lives' age, gender and premium basis.
				// The effective date is passed through unchanged as a nullable value.
				int JointAge = Function_WLIllustrationGetJointAge.Execute(illusCtx, IllustrationEffectiveDate, IsLife1Indexed, IsLife1Gender, IsLife1PremBasis, IsLife2Indexed, IsLife2Gender, IsLife2PremBasis, SegmentLivesType);
				Local_WLIllustrationCalcEffIssueAge = JointAge;
				
			}
			
			return  Local_WLIllustrationCalcEffIssueAge;
	
		}
	
	}
}
