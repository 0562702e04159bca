/*
 * Builds per-year rate, annual premium and monthly premium arrays for one segment and stores them
 * in the premiums collection under either the primary or the secondary key set. It reads the
 * segment's amount, effective issue age and short name from SegmentsDataCollection, using key
 * names that end in SegmentGUID. It gets the rate table description from
 * Function_WLIllustrationGetSegmentsRules and looks up one rate at the effective issue age. That
 * rate is copied across YearsToIllustrate years and set to zero past an age or year limit, then
 * scaled into premiums. The key set it writes to depends on where the segment's first owner
 * appears in ClientsGUIDArray.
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
	public static class Function_WLIllustrationCalcCTBPremium
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, and shared by every
		/// call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
		public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, string SegmentGUID, DateTime? IllustrationEffectiveDate, Dictionary<string, Object> PremiumsDataCollection, Dictionary<string, Object> SegmentsDataCollection)
		{
	
			// Of this constant block, the method reads only CDZERO, CONE, CZERO, AGEOAGE10OWNERMAX
			// (70), AGEOAGE10INSUREDRPBMAX (20) and MAX10YRSAMT (0.09).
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
	
			// Sets the length of every array built below, one entry per illustrated year.
			int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			string LocalSegmentSegmentAmount = "SegmentAmount_" + SegmentGUID;
			// Segment values are stored under the key name plus "_" plus the segment GUID, for
			// example "SegmentAmount_<guid>".
			double SegmentSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, LocalSegmentSegmentAmount));
			string LocalSegmentEffIssueAge = "EffIssueAge_" + SegmentGUID;
			int SegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, LocalSegmentEffIssueAge));
			string LocalSegmentSegmentShortName = "SegmentShortName_" + SegmentGUID;
			string SegmentSegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, LocalSegmentSegmentShortName));
			Dictionary<string, Object> lo_GetSegmentsRules_Execute_Result = new Dictionary<string, Object>();
			// The segment short name selects the rules, and those rules supply the name of the
			// rate table used for the lookup below.
			lo_GetSegmentsRules_Execute_Result = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentSegmentShortName);
			string SegmentsRulesRateDescriptionFromMap = Convert.ToString(AsHelper.ItemAtIndex(lo_GetSegmentsRules_Execute_Result, "RateDescriptionFromMap"));
			double SegmentsRulesRateKeyFromMap = CDZERO;
			// The rate is looked up once, at the effective issue age, and is not looked up again
			// for each attained age.
			int Local_CTB_CTBPremiumCOIRateAge = SegmentEffIssueAge;
			// IllustrationEffectiveDate is passed as both dates of the request, and .Value throws
			// InvalidOperationException if it is null; the using block disposes the request once
			// the rate has been read.
			using(FendeVan.Engine.Library.Rate.RateRequest rr = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SegmentsRulesRateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{ 
				rr.RateCriteria.SetCriteriaFromMapping("IssueAge", Local_CTB_CTBPremiumCOIRateAge);
				SegmentsRulesRateKeyFromMap = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rr);
			}
		    
			//Set Base COI Rate Array
			var COIRateArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
			// Fills the list with zeros first so that the loop can assign by index; with
			// YearsToIllustrate of 0 the list stays empty.
			COIRateArray.AddRange(Enumerable.Repeat<Double?>(new Double?(CDZERO), AsHelper.ToInt(YearsToIllustrate)));
			for (int Local_CTB_CTBPremiumCOIRate_iElement = 0; Local_CTB_CTBPremiumCOIRate_iElement < YearsToIllustrate; Local_CTB_CTBPremiumCOIRate_iElement++)
			{
				int ElementIndex = Local_CTB_CTBPremiumCOIRate_iElement;
				int Local_CTB_CTBPremiumCOIRate_AttainedAge = SegmentEffIssueAge + ElementIndex;
				int Local_CTB_CTBPremiumCOIRate_PolicyYear = ElementIndex + CONE;
				// Zero rates begin in the first year whose attained age reaches 70 or whose policy
				// year passes 20. For example, issue age 55 reaches age 70 at index 15 (year 16),
				// and issue age 40 passes year 20 at index 20 (year 21).
				if((Local_CTB_CTBPremiumCOIRate_AttainedAge >= AGEOAGE10OWNERMAX) || (Local_CTB_CTBPremiumCOIRate_PolicyYear > AGEOAGE10INSUREDRPBMAX))
				{
					// This overwrites the single looked-up rate rather than only this year's
					// entry, so every later year also stays at zero; both age and year only grow,
					// so the limit stays exceeded anyway.
					SegmentsRulesRateKeyFromMap = CDZERO;
				}
				
				COIRateArray[ElementIndex] = SegmentsRulesRateKeyFromMap;
				
			}
			
			//Set CTB Premium Array
			var TotalCTBPremiumArray = new List<Double?>(AsHelper.ToInt(0));
			// The premium list is sized from COIRateArray through GetMinLength and then filled by
			// index.
			AsHelper.Resize(ref TotalCTBPremiumArray, AsHelper.GetMinLength(COIRateArray));
			for (int Local_CTB_CTBPremiumCOIRate_iElement1 = 0; Local_CTB_CTBPremiumCOIRate_iElement1 < TotalCTBPremiumArray.Count; Local_CTB_CTBPremiumCOIRate_iElement1++)
			{
				// Annual premium is the rate times the segment amount divided by 1,000, rounded to
				// 2 places. For example, a rate of 2.5 on an amount of 100000 gives 2.5 × 100000 ×
				// 0.001 = 250.00.
				TotalCTBPremiumArray[Local_CTB_CTBPremiumCOIRate_iElement1] = AsHelper.Round((COIRateArray[Local_CTB_CTBPremiumCOIRate_iElement1].Value * SegmentSegmentAmount * 0.001), AsHelper.ToInt(2));	
			}
			
			//// change CTB Premium Arrays to monthly values
			var MonthlyTotalCTBPremiumArray = new List<Double?>(AsHelper.ToInt(0));
			AsHelper.Resize(ref MonthlyTotalCTBPremiumArray, AsHelper.GetMinLength(TotalCTBPremiumArray));
			for (int Local_CTB_CTBPremiumCOIRate_iElement2 = 0; Local_CTB_CTBPremiumCOIRate_iElement2 < MonthlyTotalCTBPremiumArray.Count; Local_CTB_CTBPremiumCOIRate_iElement2++)
			{
				// Monthly premium is the rounded annual premium times 0.09, rounded again to 2
				// places. For example, 250.00 × 0.09 = 22.50.
				MonthlyTotalCTBPremiumArray[Local_CTB_CTBPremiumCOIRate_iElement2] = AsHelper.Round((TotalCTBPremiumArray[Local_CTB_CTBPremiumCOIRate_iElement2].Value * MAX10YRSAMT), AsHelper.ToInt(2));	
			}
			
			var ClientsGUIDArray = new List<string>(AsHelper.ToInt(CZERO));
			ClientsGUIDArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt(CZERO)));
			// The empty list built above is replaced by the list stored under ClientsGUIDArrayKey;
			// the cast throws InvalidCastException if a non-null value of another type is stored
			// there.
			ClientsGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
			var SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(CZERO));
			SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(null, AsHelper.ToInt(CZERO)));
			string LocalSegmentSegmentOwnersGUIDArray = "SegmentOwnersGUIDArray_" + SegmentGUID;
			SegmentOwnersGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, LocalSegmentSegmentOwnersGUIDArray);
			// The segment's first listed owner is treated as its primary owner.
			var PrimaryOwnerGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentOwnersGUIDArray, CZERO));
			// The primary owner's position in the client list decides which key set receives the
			// arrays.
			var PrimarySegmentOwnerIndex = AsHelper.ToInt(AsHelper.IndexOf(ClientsGUIDArray, PrimaryOwnerGUID));
			// Index 0 writes the primary keys and index 1 writes the secondary keys. Any other
			// result writes nothing, and the collection is returned without the arrays.
			if(PrimarySegmentOwnerIndex == CZERO)
			{
				AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryCTBCOIRateArrayKey", COIRateArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey", TotalCTBPremiumArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey", MonthlyTotalCTBPremiumArray);
			}
			
			if(PrimarySegmentOwnerIndex == CONE)
			{
				AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryCTBCOIRateArrayKey", COIRateArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey", TotalCTBPremiumArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey", MonthlyTotalCTBPremiumArray);
			}
			
			
			// Returns the same dictionary it received, with the arrays added under whichever key
			// set matched.
			return  PremiumsDataCollection;
	
		}
	
	}
}
