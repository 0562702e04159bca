/*
 * Looks up a starting cost-of-insurance rate for one segment and writes it back into the
 * illustration input. The segment is named by a solve-for request. The work happens only when the
 * request's target solve type is "700" or "701". The segment's effective issue age is compared
 * with the product's juvenile issue-age limit, and the result picks between an adult rate array
 * and a juvenile rate array, both keyed by the segment GUID. The first element of the chosen array
 * is stored under the primary or secondary base default COI key, whichever coverage ID the GUID
 * matches. The same input dictionary is mutated and returned.
 */
using FendeVan.Engine.Library;

using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
  public static class Function_ULIllustrationGetFirstYearCOIRate
  {
    /// <summary>
    /// Resolved once from the Ninject kernel when the class is first used, then shared by every
    /// call; all numeric conversions and keyed lookups in Execute go through this helper.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// Reads three entries from IllustrationInputDataCollection and the solve type and GUID from
    /// SolveForDataCollection, then adds at most two keys to IllustrationInputDataCollection.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SolveForDataCollection)
    {
			// Local constants are built through the helper and Convert.ToString; the code below
			// compares against READIXKEY700 and READIXKEY701 and uses zero as the initial default.
			double large = AsHelper.ToDouble(999999999999L);
			int one = AsHelper.ToInt(1);
			double dblOne = AsHelper.ToDouble(1);
			double zero = AsHelper.ToDouble(0);
			int intZero = AsHelper.ToInt(0);
			int negOne = AsHelper.ToInt(-1);
			double dblNegOne = AsHelper.ToDouble(-1d);
			string CHECKED;
			string UNCHECKED;
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			bool True;
			bool False;
			True = AsHelper.ToBool(true);
			False = AsHelper.ToBool(false);
			string STTUSCALC01;
			string STTUSCALC00;
			STTUSCALC01 = Convert.ToString("01");
			STTUSCALC00 = Convert.ToString("00");
			int one2;
			int zero2;
			string NA;
			double PI;
			int two;
			one2 = AsHelper.ToInt(1);
			zero2 = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			PI = AsHelper.ToDouble(3.141592);
			two = AsHelper.ToInt(2);
			string STTUSREL01;
			string STTUSREL02;
			STTUSREL01 = Convert.ToString("01");
			STTUSREL02 = Convert.ToString("02");
			string YESNOSHORT01;
			string YESNOSHORT02;
			YESNOSHORT01 = Convert.ToString("01");
			YESNOSHORT02 = Convert.ToString("02");
			string WPSSTATUS01;
			string WPSSTATUS03;
			WPSSTATUS01 = Convert.ToString("01");
			WPSSTATUS03 = Convert.ToString("03");
			string YESNOSHORT01_2;
			string YESNOSHORT12;
			YESNOSHORT01_2 = Convert.ToString("01");
			YESNOSHORT12 = Convert.ToString("12");
			string TABLEID10;
			string TABLEID10RPB;
			string TABLEID15;
			string TABLEID20;
			string TABLEID30;
			TABLEID10 = Convert.ToString("T10");
			TABLEID10RPB = Convert.ToString("T10RPB");
			TABLEID15 = Convert.ToString("T15");
			TABLEID20 = Convert.ToString("T20");
			TABLEID30 = Convert.ToString("T30");
			string YESNOSHORT01_3;
			string YESNOSHORT02_2;
			string YESNOSHORT03;
			YESNOSHORT01_3 = Convert.ToString("01");
			YESNOSHORT02_2 = Convert.ToString("02");
			YESNOSHORT03 = Convert.ToString("03");
			string BASERIDERTYPE01;
			string BASERIDERTYPE03;
			BASERIDERTYPE01 = Convert.ToString("01");
			BASERIDERTYPE03 = Convert.ToString("03");
			string BASERIDERTYPE02;
			string BASERIDERTYPE04;
			BASERIDERTYPE02 = Convert.ToString("02");
			BASERIDERTYPE04 = Convert.ToString("04");
			string CHANNELTYPE37;
			CHANNELTYPE37 = Convert.ToString("37");
			string COVPACKGROUP01;
			COVPACKGROUP01 = Convert.ToString("01");
			string STTUSGROUP35;
			STTUSGROUP35 = Convert.ToString("35");
			string WPBENEFITGROUP20;
			WPBENEFITGROUP20 = Convert.ToString("20");
			string M07;
			M07 = Convert.ToString("07");
			string RIDERAGEBASEDON00;
			RIDERAGEBASEDON00 = Convert.ToString("00");
			string YESNOSHORT01_4;
			string YESNOSHORT02_3;
			YESNOSHORT01_4 = Convert.ToString("01");
			YESNOSHORT02_3 = Convert.ToString("02");
			string VALNONVALUE01;
			string VALNONVALUE02;
			VALNONVALUE01 = Convert.ToString("01");
			VALNONVALUE02 = Convert.ToString("02");
			string PAYMENTMODE00;
			string PAYMENTMODE11;
			string PAYMENTMODE10;
			PAYMENTMODE00 = Convert.ToString("00");
			PAYMENTMODE11 = Convert.ToString("11");
			PAYMENTMODE10 = Convert.ToString("10");
			string CONTRACTTERMODELTYPE79;
			CONTRACTTERMODELTYPE79 = Convert.ToString("79");
			string HAAGSSTATUSCALC01;
			HAAGSSTATUSCALC01 = Convert.ToString("01");
			string STTUSCALC04;
			STTUSCALC04 = Convert.ToString("04");
			string CONTRACTFUNDSPERCTG71;
			CONTRACTFUNDSPERCTG71 = Convert.ToString("71");
			string CONTRACTFUNDSTYPE34;
			CONTRACTFUNDSTYPE34 = Convert.ToString("34");
			string FACTORSTYPE01;
			FACTORSTYPE01 = Convert.ToString("01");
			string ANNIVERSARYTYPE02;
			ANNIVERSARYTYPE02 = Convert.ToString("02");
			string ANNIVERSARYTYPE03;
			ANNIVERSARYTYPE03 = Convert.ToString("03");
			string ANNIVERSARYTYPE04;
			ANNIVERSARYTYPE04 = Convert.ToString("04");
			string MORTALITYTABLETYPE01;
			MORTALITYTABLETYPE01 = Convert.ToString("01");
			string MORTALITYTABLETYPE02;
			MORTALITYTABLETYPE02 = Convert.ToString("02");
			string CONTRACTFUNDSTYPE34_2;
			CONTRACTFUNDSTYPE34_2 = Convert.ToString("34");
			string READIXKEY300;
			READIXKEY300 = Convert.ToString("300");
			string READIXKEY341;
			READIXKEY341 = Convert.ToString("341");
			string READIXKEY301;
			READIXKEY301 = Convert.ToString("301");
			string READIXKEY340;
			READIXKEY340 = Convert.ToString("340");
			string READIXKEY701;
			READIXKEY701 = Convert.ToString("701");
			string READIXKEY700;
			READIXKEY700 = Convert.ToString("700");
			string READIXKEY3401;
			READIXKEY3401 = Convert.ToString("3401");
			string READIXKEY3402;
			READIXKEY3402 = Convert.ToString("3402");
			string READIXKEY3403;
			READIXKEY3403 = Convert.ToString("3403");
			string READIXKEY131;
			READIXKEY131 = Convert.ToString("131");
			string READIXKEY137;
			READIXKEY137 = Convert.ToString("137");
			string READIXKEY520;
			READIXKEY520 = Convert.ToString("520");
			string READIXKEY530;
			READIXKEY530 = Convert.ToString("530");
			string READIXKEY700_2;
			READIXKEY700_2 = Convert.ToString("700");
			string READIXKEY701_2;
			READIXKEY701_2 = Convert.ToString("701");
			string BASERIDERTYPE01_2;
			string BASERIDERTYPE02_2;
			BASERIDERTYPE01_2 = Convert.ToString("01");
			BASERIDERTYPE02_2 = Convert.ToString("02");
			string FRACTIONPROCESSING01;
			FRACTIONPROCESSING01 = Convert.ToString("01");
			string FRACTIONPROCESSING02;
			FRACTIONPROCESSING02 = Convert.ToString("02");
			string FRACTIONPROCESSING03;
			FRACTIONPROCESSING03 = Convert.ToString("03");
			string CVAMETHOD01;
			CVAMETHOD01 = Convert.ToString("01");
			string CVAMETHOD02;
			CVAMETHOD02 = Convert.ToString("02");
			string FRACTIONPROCESSING01_2;
			string FRACTIONPROCESSING02_2;
			string FRACTIONPROCESSING03_2;
			string FRACTIONPROCESSING04;
			string FRACTIONPROCESSING05;
			FRACTIONPROCESSING01_2 = Convert.ToString("01");
			FRACTIONPROCESSING02_2 = Convert.ToString("02");
			FRACTIONPROCESSING03_2 = Convert.ToString("03");
			FRACTIONPROCESSING04 = Convert.ToString("04");
			FRACTIONPROCESSING05 = Convert.ToString("05");
			string STTUSGROUP01;
			STTUSGROUP01 = Convert.ToString("01");
			string STTUSGROUP02;
			STTUSGROUP02 = Convert.ToString("02");
			string STTUSGROUP03;
			STTUSGROUP03 = Convert.ToString("03");
			string STTUSGROUP04;
			STTUSGROUP04 = Convert.ToString("04");
			string CASHHVALPAYTYPE22;
			CASHHVALPAYTYPE22 = Convert.ToString("22");
			string RATEBANDMETHOD34;
			RATEBANDMETHOD34 = Convert.ToString("34");
			string DEATHBENEFITOPTTYPE75;
			DEATHBENEFITOPTTYPE75 = Convert.ToString("75");
			string DEATHBENEFITOPTTYPE76;
			DEATHBENEFITOPTTYPE76 = Convert.ToString("76");
			string DEATHBENEFITOPTTYPE77;
			DEATHBENEFITOPTTYPE77 = Convert.ToString("77");
			string DEATHBENEFITOPTTYPE78;
			DEATHBENEFITOPTTYPE78 = Convert.ToString("78");
			string RELATION08;
			RELATION08 = Convert.ToString("08");
			string TABLETYPE80;
			TABLETYPE80 = Convert.ToString("80");
			string BOOLEAN01;
			BOOLEAN01 = Convert.ToString("01");
			string BOOLEAN02;
			BOOLEAN02 = Convert.ToString("02");
			int numberOfSegmentsToProcess;
			int one3;
			numberOfSegmentsToProcess = AsHelper.ToInt(3);
			one3 = AsHelper.ToInt(1);
			int two2;
			two2 = AsHelper.ToInt(2);
			Dictionary<string, object> segmentsInputDataCollection;
			// Per-segment values sit in one flat dictionary whose keys are a name prefix plus the
			// segment GUID, such as "EffIssueAge_" or "COIRateArray_"; a stored value of another
			// type makes this cast throw.
			segmentsInputDataCollection = ((Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"));
			string primaryBaseCoverageID;
			// The coverage IDs are kept as strings and later compared to the solve GUID with
			// ordinary string equality, so case and formatting must match exactly.
			primaryBaseCoverageID = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PrimaryBaseCoverageIDKey"));
			string secondaryBaseCoverageID;
			secondaryBaseCoverageID = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SecondaryBaseCoverageIDKey"));
			Dictionary<string, object> ULProductCalculationRulesMap;
			ULProductCalculationRulesMap = ((Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey"));
			int juvenileIssueAgeLimit;
			// The product rules map supplies the threshold: issue ages equal to or above it use
			// the adult rate array, and ages below it use the juvenile one.
			juvenileIssueAgeLimit = AsHelper.ToInt(((object)AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap")));
			string solveForType;
			solveForType = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
			// Any other solve type, including an absent one, skips the whole block, and the input
			// dictionary is returned with no new keys.
			if ((solveForType == READIXKEY700)||(solveForType == READIXKEY701))
			{
				string solveForSegmentGuid;
				solveForSegmentGuid = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));
				string effIssueAge;
				// The key is formed by concatenation; for a GUID text "g1" it is "EffIssueAge_g1",
				// and the same GUID selects the matching rate array below.
				effIssueAge = "EffIssueAge_" + solveForSegmentGuid;
				int issueAge;
				issueAge = AsHelper.ToInt(((object)AsHelper.ItemAtIndex(segmentsInputDataCollection, effIssueAge)));
				double defaultCOIAmount;
				// Starts at zero, but the two age tests below are complementary, so exactly one of
				// them overwrites this value whenever its lookups succeed.
				defaultCOIAmount = zero;
				// Worked case: with a limit of 18, an issue age of 18 takes this adult branch,
				// while 17 takes the juvenile branch below.
				if (issueAge >= juvenileIssueAgeLimit)
				{
					List<double?> COIRateList;
					COIRateList = new List<double?>(AsHelper.ToInt(0));
					COIRateList.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
					string COIRateKey;
					COIRateKey = "COIRateArray_" + solveForSegmentGuid;
					// The list stored for this segment replaces the empty one built above; only
					// this stored list is read.
					COIRateList = ((List<double?>)AsHelper.ItemAtIndex(segmentsInputDataCollection, COIRateKey));
					// The rate returned is the list's first element; a list holding 0.0012 then
					// 0.0013 yields 0.0012.
					defaultCOIAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)COIRateList, 0));
				}
				// Written as a separate test rather than an else, and because the conditions are
				// complementary, only one branch can run for a given age.
				if (issueAge < juvenileIssueAgeLimit)
				{
					List<double?> juvenileCOIRateList;
					juvenileCOIRateList = new List<double?>(AsHelper.ToInt(0));
					juvenileCOIRateList.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
					string juvenileCOIRateKey;
					juvenileCOIRateKey = "JuvenileCOIRateArray_" + solveForSegmentGuid;
					// Same lookup pattern with the juvenile prefix; for GUID "g1" the key is
					// "JuvenileCOIRateArray_g1".
					juvenileCOIRateList = ((List<double?>)AsHelper.ItemAtIndex(segmentsInputDataCollection, juvenileCOIRateKey));
					// As in the adult branch, element 0 becomes the default COI amount that is
					// stored below.
					defaultCOIAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)juvenileCOIRateList, 0));
				}
				// The two ID checks are independent: a GUID equal to both IDs writes the same
				// amount under both keys, and a GUID equal to neither computes the amount without
				// storing it.
				if (solveForSegmentGuid == primaryBaseCoverageID)
				{
					// Writes into the caller's dictionary, so the value stays there for later
					// steps that read the same collection.
					AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PrimaryBaseDefaultCOIKey", defaultCOIAmount);
				}
				if (solveForSegmentGuid == secondaryBaseCoverageID)
				{
					AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SecondaryBaseDefaultCOIKey", defaultCOIAmount);
				}
			}
			// The returned object is the same instance that was passed in, so callers holding
			// either reference see the added default COI entries.
			return IllustrationInputDataCollection;
    }
  }
}
