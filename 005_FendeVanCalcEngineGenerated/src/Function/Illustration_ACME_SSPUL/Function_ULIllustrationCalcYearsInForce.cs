/*
 * For each illustration year, it computes how many later years the policy can stay in force. It
 * starts from that year's fund value plus the service account net of premium tax, then pays each
 * following year's full-year policy cost from it until the money runs out. The result is one count
 * per year. A deep-cloned copy of those counts then has every year replaced with 100 wherever
 * attained age plus the count reaches the product's maturity age. Both arrays are stored into the
 * output-array dictionary, which is then returned. The fund value, service account and policy-cost
 * arrays must already be in that dictionary, so this runs after the yearly projections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static  class Function_ULIllustrationCalcYearsInForce
	{

		/// <summary>
		/// A single helper instance taken from the Ninject kernel at type initialisation, shared by
		/// all calls.
		/// </summary>
		static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		//Function Name: ULIllustrationCalcYearsInForce
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string,object> IllustrationInputDataCollection,  Dictionary<string,object> OutputArraysCollection)

		{
			string Status01=string.Empty;
			string Status02=string.Empty;
			string OT01=string.Empty;
			string OT02=string.Empty;
			string PL01=string.Empty;
			string PL03=string.Empty;
			string PP01=string.Empty;
			string PP12=string.Empty;
			string Year10=string.Empty;
			string NonRPBYear10=string.Empty;
			string Year15=string.Empty;
			string Year20=string.Empty;
			string Year30=string.Empty;
			string Substandard=string.Empty;
			string Standard=string.Empty;
			string Preferred=string.Empty;
			string Superpreferred=string.Empty;
			string WL01=string.Empty;
			string WL02=string.Empty;
			string WL03=string.Empty;
			string WL04=string.Empty;
			string WL31Prf=string.Empty;
			string WL32Susp=string.Empty;
			string tobaccoGroupType=string.Empty;
			string healthGroupType=string.Empty;
			string Nontobacco=string.Empty;
			string Tobacco=string.Empty;
			string Male=string.Empty;
			string Female=string.Empty;
			string genGroupType=string.Empty;
			string Jnt01=string.Empty;
			string Jnt02=string.Empty;
			string ST01=string.Empty;
			string ST02=string.Empty;
			string ST03=string.Empty;
			string ST05=string.Empty;
			string ST11=string.Empty;
			string ST36=string.Empty;
			string ST37=string.Empty;
			string ST49=string.Empty;
			string ST71=string.Empty;
			string ST90=string.Empty;
			string ST91=string.Empty;
			string ST93=string.Empty;
			string ST94=string.Empty;
			string ST95=string.Empty;
			string ST44=string.Empty;
			string ST45=string.Empty;
			string ST56=string.Empty;
			string ST6=string.Empty;
			string ST8=string.Empty;
			string Cat=string.Empty;
			string Policy=string.Empty;
			string OT300=string.Empty;
			string OT341=string.Empty;
			string OT01Alt=string.Empty;
			string OT340=string.Empty;
			string OT701=string.Empty;
			string OT700=string.Empty;
			string OT3401=string.Empty;
			string OT3402=string.Empty;
			string OT3403=string.Empty;
			string OT131=string.Empty;
			string OT137=string.Empty;
			string OT520=string.Empty;
			string OT530=string.Empty;
			string xf01=string.Empty;
			string FR02=string.Empty;
			string FR04=string.Empty;
			string KSubstandard=string.Empty;
			string KStandard=string.Empty;
			string KPreferred=string.Empty;
			string Diamond=string.Empty;
			string none=string.Empty;
			string LR01=string.Empty;
			string LR03=string.Empty;
			string LR02=string.Empty;
			string LR04=string.Empty;
			string BASICLEVEL=string.Empty;
			string ENHANCEDLEVEL=string.Empty;
			string PRESERVATIONLEVEL=string.Empty;
			string PREMIUMLEVEL=string.Empty;
			string KS08=string.Empty;
			string embeddedStr=string.Empty;
			string Base01=string.Empty;
			string Rider02=string.Empty;
			int PrevIllusYear=0;
			int one=0;
			int two=0;
			double MAX_VALUE=0;
			int one02=0;
			double oneD=0;
			double zeroD=0;
			int zero=0;
			int negOne=0;
			double negOneD=0;
			string Checked=string.Empty;
			string Unchecked=string.Empty;
			bool trueConstBool=false;
			bool falseConstBool=false;
			string RetExpns01=string.Empty;
			string RetExpns00=string.Empty;
			int inumPlcyHolder01=0;
			int inumPlcyHolder00=0;
			string transOption=string.Empty;
			double PIE=0;
			int two02=0;
			int yrsInForceIndex=0;
			int arraysIndex=0;
			int currYrsIdx;
			int WLTPezPayDurFactorAge=0;
			int MaturityAgeFromMap=0;

			Status01 = Convert.ToString("01");
			Status02 = Convert.ToString("02");
			OT01 = Convert.ToString("01");
			OT02 = Convert.ToString("02");
			PL01 = Convert.ToString("00");
			PL03 = Convert.ToString("11");
			PP01 = Convert.ToString("10");
			PP12 = Convert.ToString("79");
			Year10 = Convert.ToString("T10");
			NonRPBYear10 = Convert.ToString("T10RPB");
			Year15 = Convert.ToString("T15");
			Year20 = Convert.ToString("T20");
			Year30 = Convert.ToString("T30");
			Substandard = Convert.ToString("01");
			Standard = Convert.ToString("04");
			Preferred = Convert.ToString("71");
			Superpreferred = Convert.ToString("34");
			WL01 = Convert.ToString("01");
			WL02 = Convert.ToString("02");
			WL03 = Convert.ToString("03");
			WL04 = Convert.ToString("04");
			WL31Prf = Convert.ToString("01");
			WL32Susp = Convert.ToString("02");
			tobaccoGroupType = Convert.ToString("34");
			healthGroupType = Convert.ToString("300");
			Nontobacco = Convert.ToString("341");
			Tobacco = Convert.ToString("301");
			Male = Convert.ToString("340");
			Female = Convert.ToString("701");
			genGroupType = Convert.ToString("700");
			Jnt01 = Convert.ToString("3401");
			Jnt02 = Convert.ToString("3402");
			ST01 = Convert.ToString("3403");
			ST02 = Convert.ToString("131");
			ST03 = Convert.ToString("137");
			ST05 = Convert.ToString("520");
			ST11 = Convert.ToString("530");
			ST36 = Convert.ToString("700");
			ST37 = Convert.ToString("701");
			ST49 = Convert.ToString("01");
			ST71 = Convert.ToString("02");
			ST90 = Convert.ToString("01");
			ST91 = Convert.ToString("02");
			ST93 = Convert.ToString("03");
			ST94 = Convert.ToString("01");
			ST95 = Convert.ToString("02");
			ST44 = Convert.ToString("01");
			ST45 = Convert.ToString("02");
			ST56 = Convert.ToString("03");
			ST6 = Convert.ToString("04");
			ST8 = Convert.ToString("05");
			Cat = Convert.ToString("01");
			Policy = Convert.ToString("02");
			OT300 = Convert.ToString("03");
			OT341 = Convert.ToString("04");
			OT01Alt = Convert.ToString("01");
			OT340 = Convert.ToString("22");
			OT701 = Convert.ToString("34");
			OT700 = Convert.ToString("75");
			OT3401 = Convert.ToString("76");
			OT3402 = Convert.ToString("77");
			OT3403 = Convert.ToString("78");
			OT131 = Convert.ToString("08");
			OT137 = Convert.ToString("80");
			OT520 = Convert.ToString("01");
			OT530 = Convert.ToString("02");
			xf01 = Convert.ToString("01");
			FR02 = Convert.ToString("02");
			FR04 = Convert.ToString("03");
			KSubstandard = Convert.ToString("01");
			KStandard = Convert.ToString("02");
			KPreferred = Convert.ToString("03");
			Diamond = Convert.ToString("01");
			none = Convert.ToString("02");
			LR01 = Convert.ToString("01");
			LR03 = Convert.ToString("03");
			LR02 = Convert.ToString("02");
			LR04 = Convert.ToString("04");
			BASICLEVEL = Convert.ToString("12");
			ENHANCEDLEVEL = Convert.ToString("37");
			PRESERVATIONLEVEL = Convert.ToString("35");
			PREMIUMLEVEL = Convert.ToString("01");
			KS08 = Convert.ToString("01");
			embeddedStr = Convert.ToString("20");
			Base01 = Convert.ToString("07");
			Rider02 = Convert.ToString("00");

			PrevIllusYear = AsHelper.ToInt(3);
			one = AsHelper.ToInt(1);
			two = AsHelper.ToInt(2);
			MAX_VALUE = AsHelper.ToDouble(999999999999L);
			one02 = AsHelper.ToInt(1);
			oneD = AsHelper.ToDouble(1);
			zeroD = AsHelper.ToDouble(0);
			zero = AsHelper.ToInt(0);
			negOne = AsHelper.ToInt(-1);
			negOneD = AsHelper.ToDouble(-1);
			Checked = Convert.ToString("CHECKED");
			Unchecked = Convert.ToString("UNCHECKED");
			trueConstBool = AsHelper.ToBool(true);
			falseConstBool = AsHelper.ToBool(false);
			RetExpns01 = Convert.ToString("01");
			RetExpns00 = Convert.ToString("00");
			inumPlcyHolder01 = AsHelper.ToInt(1);
			inumPlcyHolder00 = AsHelper.ToInt(0);
			transOption = Convert.ToString("NA");
			PIE = AsHelper.ToDouble(3.141592);
			two02 = AsHelper.ToInt(2);
			// The number of illustrated years is read from the output dictionary, not the input.
			// It bounds both loops and sizes the term array.
			int illusYear=AsHelper.ToInt((AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey")));
	
			List<double?> fullYearPolicyCost = new List<double?>( zero );
			for(int i = zero; i < zero; i++)
				fullYearPolicyCost.Add(zeroD);
			// The loops below read this array up to index illusYear-1, so it must hold at least
			// illusYear entries.
			fullYearPolicyCost = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNumYrsFullYearPolicyCostArrayKey");
		
			List<double?> FundValueArray = new List<double?>( zero );
			for(int i = zero; i < zero; i++)
				FundValueArray.Add(zeroD);
			FundValueArray = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
		
			List<double?> ServiceAccountArray = new List<double?>( zero );
			for(int i = zero; i < zero; i++)
				ServiceAccountArray.Add(zeroD);
			ServiceAccountArray = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
		

			//Calculate for each year, the year number that the policy is terminated in, regardless of numYrsInForce flag
			//PolicyTermYrArray[i] = the year at the end of which the policy terminates
			//Calculate for each year, the year number that the policy is terminated in, regardless of numYrsInForce flag
			//PolicyTermYrArray[i] = the year at the end of which the policy terminates
			//negOne = -1
			
			double premTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PremiumTaxRateKey"));
			
			List<double?> policyCostAndServiceAcct=new List<double?>(illusYear);
			// The combined list is resized to the length GetMinLength reports for the fund value
			// and service account arrays. The loop then fills every slot from both arrays.
			AsHelper.Resize(ref policyCostAndServiceAcct,AsHelper.GetMinLength(FundValueArray, ServiceAccountArray));
			for (int i=0;i<policyCostAndServiceAcct.Count;i++){
				// The service account is reduced by the premium tax rate before it is added to the
				// fund value. For example, a fund of 10000, a service account of 2000 and a rate
				// of 0.02 give 10000 + 1960 = 11960. A null entry in either source array throws at
				// the double cast.
				policyCostAndServiceAcct[i]=	((double) FundValueArray[i]+((double) ServiceAccountArray[i]*(oneD - premTaxRate)));
			}

			List<int?> PolicyTermYrArray = new List<int?>( illusYear );
			// Pre-filled with zeros, so the last year, which the next loop never visits, keeps a
			// count of 0.
			PolicyTermYrArray.AddRange(Enumerable.Repeat<int?>(zero,illusYear));
			
			// Start years run only to illusYear-2, because the final year has no later year to pay
			// for.
			for(var i=zero; i < illusYear - one;i++){ //innerIndex
				arraysIndex=i;
				Nullable<double> totalValue = (double?) AsHelper.ItemAtIndex(policyCostAndServiceAcct,arraysIndex);
				double fundsValueAccumulated=zeroD;
				Nullable<int> foundYearsInForceValue=zero;
			
				// The inner loop walks the years after the start year, ot = 0 being the next one,
				// and stops at the last illustrated year.
				for(var ot=zero; ot < illusYear - arraysIndex-one;ot++){
					currYrsIdx = ot;
					// The index i+ot+1 skips the start year's own cost. Its largest value is
					// illusYear-1.
					double fundsValuePerYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(fullYearPolicyCost,(arraysIndex + currYrsIdx + one)));
					fundsValueAccumulated=fundsValueAccumulated+fundsValuePerYear;
					// Once the costs paid so far reach the starting value, ot is the number of
					// later years that were fully covered before the one that used it up. For
					// example, with 11960 and costs of 5000 a year, the sums are 5000, 10000 and
					// then 15000, so the break happens at ot = 2.
					if(totalValue <= fundsValueAccumulated){
						foundYearsInForceValue = currYrsIdx;
						break;
					}
					// While the value still exceeds the costs, the count is set to every remaining
					// year. If the loop never breaks, this value stands, giving illusYear-i-1.
					if(totalValue > fundsValueAccumulated)
						foundYearsInForceValue = illusYear - arraysIndex - one;  //if the PerFundValue wasn't found, set the year inforce to the end of the term 
			
				}
				// Each start year gets its own count, independent of the other years.
				PolicyTermYrArray[arraysIndex] = foundYearsInForceValue;
			}	

			List<Nullable<int>> attainedAgeYearlyArray = new List<Nullable<int>>( zero );
			attainedAgeYearlyArray.AddRange(Enumerable.Repeat<Nullable<int>>(0,zero));
			// Attained ages are indexed per year, in the same order as the term counts they are
			// added to below.
			attainedAgeYearlyArray = (List<Nullable<int>>) AsHelper.ItemAtIndex(IllustrationInputDataCollection, "AttainedAgeYearlyArrayKey");
				
			Dictionary<string,object> ProductMap = (Dictionary<string,object>) AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
			// The maturity age comes from the product rules map and is compared with age plus
			// years in force for each illustrated year.
			MaturityAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductMap, "MaturityAgeFromMap"));

			// A deep copy is made so that setting entries to 100 below leaves PolicyTermYrArray
			// unchanged for the first stored array.
			List<Nullable<int>> PolicyTermYrArrayTerminated  = AsHelper.DeepClone(PolicyTermYrArray);
			
			
			for(var i=zero; i < illusYear; i++){ //innerIndex

				arraysIndex=i;
				WLTPezPayDurFactorAge = AsHelper.ToInt(AsHelper.ItemAtIndex(attainedAgeYearlyArray,arraysIndex));
				yrsInForceIndex = AsHelper.ToInt(AsHelper.ItemAtIndex(PolicyTermYrArray,arraysIndex));
					
				// For example, with an age of 90, 8 years in force and a maturity age of 95, the
				// sum 98 is at least 95, so that year's entry in the copy becomes 100. Years below
				// the limit keep their count.
				if(WLTPezPayDurFactorAge+yrsInForceIndex >= MaturityAgeFromMap){
						PolicyTermYrArrayTerminated[arraysIndex] = 100;
				}
			}			
			
			//Create new arrays out of 'Years In Force' as shown in the flowchart
			AsHelper.CollectionSetValue(OutputArraysCollection,"YearlyNumYearsRemainInforceArrayKey", PolicyTermYrArray);
			// The unchanged counts and the copy with entries set to 100 are stored under separate
			// keys. Any existing entries under those keys are replaced through the helper.
			AsHelper.CollectionSetValue(OutputArraysCollection,"YearlyNumYearsDisplayInforceArrayKey", PolicyTermYrArrayTerminated);
			

			// The same output dictionary the caller passed in is returned, now holding the two new
			// arrays.
			return OutputArraysCollection;
		}	

	}


}
