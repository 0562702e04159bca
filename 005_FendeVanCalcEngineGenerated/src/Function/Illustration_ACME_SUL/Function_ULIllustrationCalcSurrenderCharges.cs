/*
 * Works out one surrender charge for the current illustration year and stores it in the scenario
 * collection under SurrenderChargeKey. Two checks decide whether any charge applies: a product
 * rule flag, and that year's entry in a surrender-charge rate array. When both pass, each in-force
 * base segment adds face amount × COI rate × additional COI factor ÷ value per unit to a running
 * total. That total is then scaled by the year's rate and rounded. Per-segment values are found in
 * the segments collection under keys built from a fixed prefix plus the segment GUID, so every
 * value for one segment must share the same GUID suffix.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;

using EB = FendeVan.Engine.Library;
using AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Holds no state besides the helper field; every working value is a local of Execute.
	/// </summary>
	public static class Function_ULIllustrationCalcSurrenderCharges
	{
			/// <summary>
			/// Resolved once from the Ninject kernel during static initialization of the class,
			/// then shared by every call for conversions, lookups, rounding and the final write.
			/// The kernel must be able to supply an IAsHelper before this class is first used.
			/// </summary>
			static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// Reads its inputs from ScenarioDataCollection and writes the result back into it, so the
		/// caller's dictionary is changed in place and is also the return value. When charges apply
		/// it reads SegmentsDataCollectionKey, IllustrationYearKey and SurrenderChargesRateArrayKey
		/// besides the product rules map. illusCtx is not read here.
		/// </summary>
		public static Dictionary< string,object > Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection)
		{
			double dgBigInteger = 0;
			int dgConstantInteger = 0;
			double dgConstantNumber1 = 0;
			double dgConstantZero = 0;
			int dgConstantZeroInteger = 0;
			int dgConstantNegative1Int = 0;
			double dgConstantNegative1 = 0;
			string baConstantChecked = string.Empty;
			string baConstantUnchecked = string.Empty;
			bool dgConstantTrue = false;
			bool dgConstantFalse = false;
			string baConstantCode01 = string.Empty;
			string baConstantCode00 = string.Empty;
			int dgConstantOne = 0;
			int dgConstantZeroInt = 0;
			string baConstantNA = string.Empty;
			double dgConstantPi = 0;
			int dgConstantTwo = 0;
			string baConstantCode01a = string.Empty;
			string baConstantCode02a = string.Empty;
			string baConstantCode01b = string.Empty;
			string baConstantCode02b = string.Empty;
			string baConstantCode01c = string.Empty;
			string baConstantCode03 = string.Empty;
			string baConstantCode01g = string.Empty;
			string baConstantCode12 = string.Empty;
			string baConstantCodeT10 = string.Empty;
			string baConstantCodeT10RPB = string.Empty;
			string baConstantCodeT15 = string.Empty;
			string baConstantCodeT20 = string.Empty;
			string baConstantCodeT30 = string.Empty;
			string baConstantCode01h = string.Empty;
			string baConstantCode02h = string.Empty;
			string baConstantCode03h = string.Empty;
			string baConstantCode01i = string.Empty;
			string baConstantCode03i = string.Empty;
			string baConstantCode02i = string.Empty;
			string baConstantCode04i = string.Empty;
			string baConstantCode37i = string.Empty;
			string baConstantCode01j = string.Empty;
			string baConstantCode35j = string.Empty;
			string baConstantCode20j = string.Empty;
			string baConstantCode07j = string.Empty;
			string baConstantCode00j = string.Empty;
			string baConstantCode01k = string.Empty;
			string baConstantCode02k = string.Empty;
			string baConstantCode01l = string.Empty;
			string baConstantCode02l = string.Empty;
			string baConstantCode00l = string.Empty;
			string baConstantCode11 = string.Empty;
			string baConstantCode10l = string.Empty;
			string baConstantCode79 = string.Empty;
			string baConstantCode01n = string.Empty;
			string baConstantCode04n = string.Empty;
			string baConstantCode71 = string.Empty;
			string baConstantCode34n = string.Empty;
			string baConstantCode01o = string.Empty;
			string baConstantCode02o = string.Empty;
			string baConstantCode03o = string.Empty;
			string baConstantCode04o = string.Empty;
			string baConstantCode01p = string.Empty;
			string baConstantCode02p = string.Empty;
			string baConstantCode34p = string.Empty;
			string baConstantCode300p = string.Empty;
			string baConstantCode341p = string.Empty;
			string baConstantCode301p = string.Empty;
			string baConstantCode340p = string.Empty;
			string baConstantCode701p = string.Empty;
			string baConstantCode700p = string.Empty;
			string baConstantCode3401p = string.Empty;
			string baConstantCode3402p = string.Empty;
			string baConstantCode3403p = string.Empty;
			string baConstantCode131p = string.Empty;
			string baConstantCode137p = string.Empty;
			string baConstantCode520p = string.Empty;
			string baConstantCode530p = string.Empty;
			string baConstantCode700r = string.Empty;
			string baConstantCode701r = string.Empty;
			string baConstantCode01s = string.Empty;
			string baConstantCode02s = string.Empty;
			string baConstantCode01t = string.Empty;
			string baConstantCode02t = string.Empty;
			string baConstantCode03t = string.Empty;
			string baConstantCode01u = string.Empty;
			string baConstantCode02u = string.Empty;
			string baConstantCode01v = string.Empty;
			string baConstantCode02v = string.Empty;
			string baConstantCode03v = string.Empty;
			string baConstantCode04v = string.Empty;
			string baConstantCode05v = string.Empty;
			string baConstantCode01w = string.Empty;
			string baConstantCode02w = string.Empty;
			string baConstantCode03w = string.Empty;
			string baConstantCode04w = string.Empty;
			string baConstantCode22y = string.Empty;
			string baConstantCode34y = string.Empty;
			string baConstantCode75y = string.Empty;
			string baConstantCode76y = string.Empty;
			string baConstantCode77y = string.Empty;
			string baConstantCode78y = string.Empty;
			string baConstantCode08z = string.Empty;
			string baConstantCode80z = string.Empty;
			string baConstantCode01z = string.Empty;
			string baConstantCode02z = string.Empty;
			int rvStrIndex = 0;
			int rvStrLength = 0;
			int rvIndex = 0;
			Dictionary< string,Object > ulProductCalculationRulesMapLocal = new Dictionary< string,Object >();
			string applySurrenderChargesLocal = string.Empty;
			Dictionary< string,Object > segmentsDataCollection2Local = new Dictionary< string,Object >();
			int illustrationYearKeyLocal = 0;
			System.Collections.Generic.List<System.Nullable<double>> scNonGuarInt = new System.Collections.Generic.List<System.Nullable<double>>();
			double scTestVar = 0;
			double scAccumulatedCOI = 0;
			int scJuvenileAgeLimit = 0;
			string scBaseJuvenileTobaccoForCOI = string.Empty;
			int basejuvattainedagecoi = 0;
			System.Collections.Generic.List<string> baseSegmentGUIDArray = new System.Collections.Generic.List<string>();
			int baseSegmentsCount = 0;
			int i = 0;
			string baseSegmentGUIDArrayItem = string.Empty;
			string segmentStatusCode = string.Empty;
			string ulSegmentCalculationRulesMapKey = string.Empty;
			Dictionary< string,Object > ulSegmentCalculationRulesMap = new Dictionary< string,Object >();
			string levelCOIRateArrayKey = string.Empty;
			System.Collections.Generic.List<System.Nullable<double>> levelCOIRateArray = new System.Collections.Generic.List<System.Nullable<double>>();
			string effIssueAgeKey = string.Empty;
			int effIssueAge = 0;
			string prSegmentYearKey = string.Empty;
			int prSegmentYear = 0;
			string juvenileLevelCOIRateArrayKey = string.Empty;
			double scCOIrate = 0;
			double scValuePerUnit = 0;
			string issueFaceAmountKey = string.Empty;
			double issueFaceAmount = 0;
			string effAdditionalCOIKey = string.Empty;
			double effAdditionalCOI = 0;
			double sdSurrenderCharge = 0;
			
			//Constant Declarations
			dgBigInteger = AsHelper.ToDouble(999999999999L);
			// Of the values set up here, the logic below compares against the code "01", used both
			// as the apply-charges flag and as the in-force segment status, and against "NA". It
			// uses the zero value as the no-charge result.
			dgConstantInteger = AsHelper.ToInt(1);
			dgConstantNumber1 = AsHelper.ToDouble(1);
			dgConstantZero = AsHelper.ToDouble(0);
			dgConstantZeroInteger = AsHelper.ToInt(0);
			dgConstantNegative1Int = AsHelper.ToInt(-1);
			dgConstantNegative1 = AsHelper.ToDouble(-1);
			baConstantChecked = System.Convert.ToString("CHECKED");
			baConstantUnchecked = System.Convert.ToString("UNCHECKED");
			dgConstantTrue = AsHelper.ToBool(true);
			dgConstantFalse = AsHelper.ToBool(false);
			baConstantCode01 = System.Convert.ToString("01");
			baConstantCode00 = System.Convert.ToString("00");
			dgConstantOne = AsHelper.ToInt(1);
			dgConstantZeroInt = AsHelper.ToInt(0);
			baConstantNA = System.Convert.ToString("NA");
			dgConstantPi = AsHelper.ToDouble(3.141592);
			dgConstantTwo = AsHelper.ToInt(2);
			baConstantCode01a = System.Convert.ToString("01");
			baConstantCode02a = System.Convert.ToString("02");
			baConstantCode01b = System.Convert.ToString("01");
			baConstantCode02b = System.Convert.ToString("02");
			baConstantCode01c = System.Convert.ToString("01");
			baConstantCode03 = System.Convert.ToString("03");
			baConstantCode01g = System.Convert.ToString("01");
			baConstantCode12 = System.Convert.ToString("12");
			baConstantCodeT10 = System.Convert.ToString("T10");
			baConstantCodeT10RPB = System.Convert.ToString("T10RPB");
			baConstantCodeT15 = System.Convert.ToString("T15");
			baConstantCodeT20 = System.Convert.ToString("T20");
			baConstantCodeT30 = System.Convert.ToString("T30");
			baConstantCode01h = System.Convert.ToString("01");
			baConstantCode02h = System.Convert.ToString("02");
			baConstantCode03h = System.Convert.ToString("03");
			baConstantCode01i = System.Convert.ToString("01");
			baConstantCode03i = System.Convert.ToString("03");
			baConstantCode02i = System.Convert.ToString("02");
			baConstantCode04i = System.Convert.ToString("04");
			baConstantCode37i = System.Convert.ToString("37");
			baConstantCode01j = System.Convert.ToString("01");
			baConstantCode35j = System.Convert.ToString("35");
			baConstantCode20j = System.Convert.ToString("20");
			baConstantCode07j = System.Convert.ToString("07");
			baConstantCode00j = System.Convert.ToString("00");
			baConstantCode01k = System.Convert.ToString("01");
			baConstantCode02k = System.Convert.ToString("02");
			baConstantCode01l = System.Convert.ToString("01");
			baConstantCode02l = System.Convert.ToString("02");
			baConstantCode00l = System.Convert.ToString("00");
			baConstantCode11 = System.Convert.ToString("11");
			baConstantCode10l = System.Convert.ToString("10");
			baConstantCode79 = System.Convert.ToString("79");
			baConstantCode01n = System.Convert.ToString("01");
			baConstantCode04n = System.Convert.ToString("04");
			baConstantCode71 = System.Convert.ToString("71");
			baConstantCode34n = System.Convert.ToString("34");
			baConstantCode01o = System.Convert.ToString("01");
			baConstantCode02o = System.Convert.ToString("02");
			baConstantCode03o = System.Convert.ToString("03");
			baConstantCode04o = System.Convert.ToString("04");
			baConstantCode01p = System.Convert.ToString("01");
			baConstantCode02p = System.Convert.ToString("02");
			baConstantCode34p = System.Convert.ToString("34");
			baConstantCode300p = System.Convert.ToString("300");
			baConstantCode341p = System.Convert.ToString("341");
			baConstantCode301p = System.Convert.ToString("301");
			baConstantCode340p = System.Convert.ToString("340");
			baConstantCode701p = System.Convert.ToString("701");
			baConstantCode700p = System.Convert.ToString("700");
			baConstantCode3401p = System.Convert.ToString("3401");
			baConstantCode3402p = System.Convert.ToString("3402");
			baConstantCode3403p = System.Convert.ToString("3403");
			baConstantCode131p = System.Convert.ToString("131");
			baConstantCode137p = System.Convert.ToString("137");
			baConstantCode520p = System.Convert.ToString("520");
			baConstantCode530p = System.Convert.ToString("530");
			baConstantCode700r = System.Convert.ToString("700");
			baConstantCode701r = System.Convert.ToString("701");
			baConstantCode01s = System.Convert.ToString("01");
			baConstantCode02s = System.Convert.ToString("02");
			baConstantCode01t = System.Convert.ToString("01");
			baConstantCode02t = System.Convert.ToString("02");
			baConstantCode03t = System.Convert.ToString("03");
			baConstantCode01u = System.Convert.ToString("01");
			baConstantCode02u = System.Convert.ToString("02");
			baConstantCode01v = System.Convert.ToString("01");
			baConstantCode02v = System.Convert.ToString("02");
			baConstantCode03v = System.Convert.ToString("03");
			baConstantCode04v = System.Convert.ToString("04");
			baConstantCode05v = System.Convert.ToString("05");
			baConstantCode01w = System.Convert.ToString("01");
			baConstantCode02w = System.Convert.ToString("02");
			baConstantCode03w = System.Convert.ToString("03");
			baConstantCode04w = System.Convert.ToString("04");
			baConstantCode22y = System.Convert.ToString("22");
			baConstantCode34y = System.Convert.ToString("34");
			baConstantCode75y = System.Convert.ToString("75");
			baConstantCode76y = System.Convert.ToString("76");
			baConstantCode77y = System.Convert.ToString("77");
			baConstantCode78y = System.Convert.ToString("78");
			baConstantCode08z = System.Convert.ToString("08");
			baConstantCode80z = System.Convert.ToString("80");
			baConstantCode01z = System.Convert.ToString("01");
			baConstantCode02z = System.Convert.ToString("02");
			rvStrIndex = AsHelper.ToInt(3);
			rvStrLength = AsHelper.ToInt(1);
			rvIndex = AsHelper.ToInt(2);
			
			//Function Source Code
			
			//  Function_ULIllustrationCalcSurrenderCharges.xml
			
			//  Description:
			//  This function calculates the surrender charges based
			//  on segment size, face in force and issue age.
			
			ulProductCalculationRulesMapLocal = (dynamic)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
			// The flag is turned into a string before comparing. It must equal "01" exactly; any
			// other value, "1" included, gives a zero charge.
			applySurrenderChargesLocal = System.Convert.ToString(AsHelper.ItemAtIndex(ulProductCalculationRulesMapLocal, "ApplySurrenderChargesFromMap"));
			if (applySurrenderChargesLocal == baConstantCode01) {
				segmentsDataCollection2Local = (dynamic)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
				// Illustration years are 1-based: year 1 reads index 0 of each yearly array below,
				// and year 10 reads index 9.
				illustrationYearKeyLocal = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
				
				
				scNonGuarInt = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				scNonGuarInt.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(dgConstantZero), AsHelper.ToInt(0)));
				scNonGuarInt = (dynamic)AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargesRateArrayKey");
				
				// The year's surrender rate does two jobs. As a switch, zero skips the segment
				// loop entirely; as a multiplier, it scales the accumulated COI into the final
				// charge.
				scTestVar = AsHelper.ToDouble(AsHelper.ItemAtIndex(scNonGuarInt, (illustrationYearKeyLocal - 1)));
				
				if (scTestVar != dgConstantZero) {
					// The running total starts from zero here, so only segments visited in this
					// call add to it.
					scAccumulatedCOI = AsHelper.ToDouble(dgConstantZero);
					// A segment whose effective issue age is below this product-level limit
					// becomes a candidate for the juvenile COI rate array.
					scJuvenileAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ulProductCalculationRulesMapLocal, "JuvenileIssueAgeLimitFromMap"));
					scBaseJuvenileTobaccoForCOI = System.Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCollection2Local, "BaseJuvenileTobaccoForCOIKey"));
					// When the collection-level juvenile tobacco value is anything other than
					// "NA", one attained-age limit is read here and used for every segment. When
					// it is "NA", the limit is read per segment from that segment's rules map
					// inside the loop.
					if (scBaseJuvenileTobaccoForCOI != baConstantNA) {
						basejuvattainedagecoi = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentsDataCollection2Local, "BaseJuvenileAttainedAgeLimitForCOIKey"));
					}
					
					baseSegmentGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
					baseSegmentGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
					
					// Get the Base Segment GUIDs to loop through
					baseSegmentGUIDArray = (dynamic)AsHelper.ItemAtIndex(segmentsDataCollection2Local, "BaseSegmentsGUIDArrayKey");
					
					// The count is taken once, before looping, and segments are visited in array
					// order.
					baseSegmentsCount = baseSegmentGUIDArray.Count;
					for (i = 0; i < baseSegmentsCount; i++) {
						baseSegmentGUIDArrayItem = System.Convert.ToString(AsHelper.ItemAtIndex(baseSegmentGUIDArray, i));
						//Get the SegmentStatusCode for this Base Segment and proceed only if it is a in "In Force" status
						
						segmentStatusCode = System.Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCollection2Local, ("SegmentStatusCode_" + baseSegmentGUIDArrayItem)));
						// Only segments whose status code is "01" add to the total; a segment with
						// any other status is skipped without reading its other keys.
						if (segmentStatusCode == baConstantCode01o) {
							ulSegmentCalculationRulesMapKey = ("ULSegmentCalculationRulesMap_" + baseSegmentGUIDArrayItem);
							ulSegmentCalculationRulesMap = (dynamic)AsHelper.ItemAtIndex(segmentsDataCollection2Local, ulSegmentCalculationRulesMapKey);
							
							//Find COI RATE
							
							levelCOIRateArrayKey = ("LevelCOIRateArray_" + baseSegmentGUIDArrayItem);
							
							levelCOIRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
							levelCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(dgConstantZero), AsHelper.ToInt(0)));
							// The level COI array is the default source of the rate; the juvenile
							// check below may replace it for young segments.
							levelCOIRateArray = (dynamic)AsHelper.ItemAtIndex(segmentsDataCollection2Local, levelCOIRateArrayKey);
							
							effIssueAgeKey = ("EffIssueAge_" + baseSegmentGUIDArrayItem);
							effIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentsDataCollection2Local, effIssueAgeKey));
							// Both tests must pass to switch arrays. Example: effective issue age
							// 10 with a juvenile limit of 18 qualifies; at segment year 5 the
							// attained age is 15, which is below an attained-age limit of 21, so
							// the juvenile array is used. At segment year 6 with a limit of 16, 10
							// + 6 = 16 is not below 16, so the level array stays.
							if (effIssueAge < scJuvenileAgeLimit) {
								prSegmentYearKey = ("SegmentYear_" + baseSegmentGUIDArrayItem);
								prSegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentsDataCollection2Local, prSegmentYearKey));
								if (scBaseJuvenileTobaccoForCOI == baConstantNA) {
									// This reassigns the shared variable, so in the "NA" case a
									// value from an earlier juvenile segment lingers. Each
									// juvenile segment still re-reads it before the comparison
									// that follows.
									basejuvattainedagecoi = AsHelper.ToInt(AsHelper.ItemAtIndex(ulSegmentCalculationRulesMap, "JuvenileAttainedAgeLimitFromMap"));
								}
								if ((effIssueAge + prSegmentYear) < basejuvattainedagecoi) {
									juvenileLevelCOIRateArrayKey = ("JuvenileLevelCOIRateArray_" + baseSegmentGUIDArrayItem);
									levelCOIRateArray = (dynamic)AsHelper.ItemAtIndex(segmentsDataCollection2Local, juvenileLevelCOIRateArrayKey);
								}
							}
							
							// The rate comes from whichever array was chosen above, at the same
							// year − 1 index as the surrender rate.
							scCOIrate = AsHelper.ToDouble(AsHelper.ItemAtIndex(levelCOIRateArray, (illustrationYearKeyLocal - 1)));
							
							//Get the Value Per unit for the segment.  This will be used to help calculate COI Rate.  It is generally $1,000 but can
							//be set differently for some products.
							
							scValuePerUnit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ulSegmentCalculationRulesMap, "ValuePerUnitFromMap"));
							
							//Get the Issue Volume;
							
							issueFaceAmountKey = ("IssueFaceAmount_" + baseSegmentGUIDArrayItem);
							
							issueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection2Local, issueFaceAmountKey));
							
							//Get the addtional COI
							
							effAdditionalCOIKey = ("EffAdditionalCOI_" + baseSegmentGUIDArrayItem);
							
							// This factor multiplies the segment's COI cost: 1 leaves it unchanged
							// and 1.25 raises it by a quarter.
							effAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection2Local, effAdditionalCOIKey));
							
							//Now add the segments to the sum
							
							scAccumulatedCOI = scAccumulatedCOI + (issueFaceAmount * scCOIrate * effAdditionalCOI) / scValuePerUnit;
							
						}
						//End Current Segment Loop
						
					}
					
					// Example: a segment with face 100000, COI rate 2.5, additional COI 1 and
					// value per unit 1000 adds 250. A second with face 50000, rate 3 and
					// additional COI 1.25 adds 187.5. The total 437.5 times a year rate of 0.8
					// gives 350, which is passed to the helper's Round with 0 digits.
					sdSurrenderCharge = AsHelper.ToDouble(AsHelper.Round((scTestVar * scAccumulatedCOI), 0));
				} else {
					// A zero rate for this year means no segment is examined and the charge is
					// zero.
					sdSurrenderCharge = dgConstantZero;
				}
				
			} else {
				// Charges are switched off for the product, so none of the segment or rate data is
				// read.
				sdSurrenderCharge = dgConstantZero;
			}
			
			// Every branch reaches this write, including both zero cases.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SurrenderChargeKey", sdSurrenderCharge);
			
			
			// Returns the same dictionary object that was passed in.
			return ScenarioDataCollection;
		}
		
	}
}
