/*
 * Builds three per-year arrays for one segment's GIB benefit and writes them back into
 * PremiumsDataCollection: a COI rate, an annual premium and a monthly premium for each year. The
 * segment's amount, gender and tobacco basis come from SegmentsDataCollection under keys suffixed
 * with SegmentGUID. The years to illustrate and the base issue age come from
 * PremiumsDataCollection. Function_WLIllustrationGetSegmentsRules supplies the rating class, and
 * one rate is fetched from the rate cache at the illustration effective date. That rate is copied
 * into each year until the attained age reaches the cutoff, and the two premium arrays are then
 * derived from the rate array in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcGIBPremium
    {
       
        

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call. All the conversions, dictionary reads, rounding and resizing in Execute go through
        /// it.
        /// </summary>
        static readonly  IAsHelper AsHelper =  NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Function_WLIllustrationCalcGIBPremium ()
        /// Description: For the GIB benefit, calculate the COI rates and the annual and monthly premiums
        /// </summary>
        
        
        public static Dictionary<String,Object> Execute(IllustrationContext illusCtx
        ,   String SegmentGUID //Parameter
        ,  Nullable<DateTime> IllustrationEffectiveDate //Parameter
        ,   Dictionary<String,Object> PremiumsDataCollection //Parameter
        ,  Dictionary<String,Object> SegmentsDataCollection //Parameter
        )
        {
            // Declare Variables
            Double decMaxAge  = 0 ;
            Int32 intMaxYear  = 0 ;
            Double decOne  = 0 ;
            Double decZero  = 0 ;
            Int32 intZero  = 0 ;
            Int32 intNegativeOne  = 0 ;
            Double decNegativeOne  = 0 ;
            String strStateChecked  = String.Empty ;
            String strStateUnchecked  = String.Empty ;
            Boolean blnTrue  = false ;
            Boolean blnFalse  = false ;
            String strSuffixBenefitPerId  = String.Empty ;
            String strSuffixWaiverPerId  = String.Empty ;
            Int32 intSingle  = 0 ;
            Int32 intJoint  = 0 ;
            String strCVATTypeAlpha  = String.Empty ;
            Double decPI  = 0 ;
            Int32 decDouble  = 0 ;
            var strBenPer2  = String.Empty ;
            var strPrsSxx  = String.Empty ;
            var strPrsXxs  = String.Empty ;
            var strSuffixIndPol  = String.Empty ;
            var strSuffixStdFlex  = String.Empty ;
            var strSfxTicket  = String.Empty ;
            var strPPUSpendType  = String.Empty ;
            var strSuffixDthBenOptTyp  = String.Empty ;

            var strIdxT1RPB  = String.Empty ;
            var strIdxT15  = String.Empty ;
            var strIdxT20  = String.Empty ;
            var strIdxT30  = String.Empty ;
            var strOptionT1  = String.Empty ;
            var strOptionT2  = String.Empty ;
            var strOptionT3  = String.Empty ;
            var strSATAN  = String.Empty ;
            var strSATXN  = String.Empty ;
            var strBenType1  = String.Empty ;
            var strBenType1RPB  = String.Empty ;
            var strBenType158  = String.Empty ;
            var strBenType159  = String.Empty ;
            var strBenType3  = String.Empty ;
            var strBenType3RPB  = String.Empty ;
            var strBenType60RPB  = String.Empty ;
            var strDBOptCdr  = String.Empty ;
            var strOptionD2  = String.Empty ;

            var intCntUL  = 0 ;
            var intCntWL  = 0 ;
            var intCntWLTN  = 0 ;
            var intCntWLPS  = 0 ;
            var intCntVL  = 0 ;
            var intCntVLR  = 0 ;
            var intCntVLRPW1  = 0 ;
            var intCntVLRPW2  = 0 ;
            var intCntUL80  = 0 ;
            var intCntWL80  = 0 ;
            var intCntVL80  = 0 ;
            var intCntMultiPlanRider  = 0 ;
            var intCntPeriodPayRider  = 0 ;
            var intStdJntUsed  = 0 ;
            var intBasetobassncs  = 0 ;
            var decTabRateJntM25  = 0d ;
            var strR161  = String.Empty ;
            var strR162  = String.Empty ;
            var strR163  = String.Empty ;
            var strR164  = String.Empty ;
            var strR1618  = String.Empty ;
            var strJ01  = String.Empty ;
            var strJ02  = String.Empty ;
            var strJ03  = String.Empty ;
            var strJ04  = String.Empty ;

            Int32 YearsToIllustrate  = default(Int32) ;
            Int32 MaxYear  = default(Int32) ;
            Double SpecAmt  = default(Double) ;
            List<Double?> GIBCOIRateArray = AsHelper.ToInt(0) > 0 ? 
                                            Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                            :
                                            new List<Nullable<Double>>();
            Int32 x = default(Int32) ;
            Int32 y = default(Int32) ;
            String Gen = default(String) ;
            String TobPremBasis = default(String) ;
            Int32 CalcIssAge = default(Int32);
            String RatingClass = default(String) ;
            Int32 z = default(Int32) ;
            Double found_value = default(Double) ;
            List<Double?> TotalGIBPremiumArray = AsHelper.ToInt(0) > 0 ? 
                                                 Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                                 :
                                                  new List<Nullable<Double>>();
            List<Double?> MonthlyTotalGIBPremiumArray = AsHelper.ToInt(0) > 0 ? 
                                                        Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                                        :
                                                        new List<Nullable<Double>>();

            decMaxAge = AsHelper.ToDouble(999999999999L);
            intMaxYear = AsHelper.ToInt(1);
            decOne = AsHelper.ToDouble(1);
            decZero = AsHelper.ToDouble(0);
            intZero = AsHelper.ToInt(0);
            intNegativeOne = AsHelper.ToInt(-1);
            decNegativeOne = AsHelper.ToDouble(-1);
            strStateChecked = Convert.ToString("CHECKED");
            strStateUnchecked = Convert.ToString("UNCHECKED");
            blnTrue = AsHelper.ToBool(true);
            blnFalse = AsHelper.ToBool(false);
            strSuffixBenefitPerId = Convert.ToString("01");
            strSuffixWaiverPerId = Convert.ToString("00");
            intSingle = AsHelper.ToInt(1);
            intJoint = AsHelper.ToInt(0);
            strCVATTypeAlpha = Convert.ToString("NA");
            decPI = AsHelper.ToDouble(3.141592);
            decDouble = AsHelper.ToInt(2);
            strBenPer2 = Convert.ToString("01");
            strPrsSxx = Convert.ToString("02");
            strPrsXxs = Convert.ToString("01");
            strSuffixIndPol = Convert.ToString("03");
            strSuffixStdFlex = Convert.ToString("01");
            strSfxTicket = Convert.ToString("12");
            strPPUSpendType = Convert.ToString("99");
            strSuffixDthBenOptTyp = Convert.ToString("T10");
            strIdxT1RPB = Convert.ToString("T10RPB");
            strIdxT15 = Convert.ToString("T15");
            strIdxT20 = Convert.ToString("T20");
            strIdxT30 = Convert.ToString("T30");
            strOptionT1 = Convert.ToString("01");
            strOptionT2 = Convert.ToString("02");
            strOptionT3 = Convert.ToString("03");
            strSATAN = Convert.ToString("01");
            strSATXN = Convert.ToString("03");
            strBenType1 = Convert.ToString("02");
            strBenType1RPB = Convert.ToString("04");
            strBenType158 = Convert.ToString("00");
            strBenType159 = Convert.ToString("01");
            strBenType3 = Convert.ToString("02");
            strBenType3RPB = Convert.ToString("00");
            strBenType60RPB = Convert.ToString("04");
            strDBOptCdr = Convert.ToString("71");
            strOptionD2 = Convert.ToString("34");
            intCntUL = AsHelper.ToInt(100);
            intCntWL = AsHelper.ToInt(85);
            intCntWLTN = AsHelper.ToInt(70);
            intCntWLPS = AsHelper.ToInt(70);
            intCntVL = AsHelper.ToInt(20);
            // intCntVLR is set to 55 here and is the attained-age limit that the yearly loop tests
            // against. Changing it moves the age from which the GIB rate becomes zero.
            intCntVLR = AsHelper.ToInt(55);
            intCntVLRPW1 = AsHelper.ToInt(10);
            intCntVLRPW2 = AsHelper.ToInt(60);
            intCntVLRPW2 = AsHelper.ToInt(60);
            intCntUL80 = AsHelper.ToInt(70);
            intCntWL80 = AsHelper.ToInt(70);
            intCntVL80 = AsHelper.ToInt(25);
            intCntMultiPlanRider = AsHelper.ToInt(17);
            intCntPeriodPayRider = AsHelper.ToInt(18);
            intCntVL80 = AsHelper.ToInt(16);
            intStdJntUsed = AsHelper.ToInt(0);
            intBasetobassncs = AsHelper.ToInt(0);
            decTabRateJntM25 = AsHelper.ToDouble(1.035);
            strR161 = Convert.ToString("161");
            strR162 = Convert.ToString("162");
            strR163 = Convert.ToString("163");
            strR164 = Convert.ToString("164");
            strR1618 = Convert.ToString("1618");
            strJ01 = Convert.ToString("01");
            strJ02 = Convert.ToString("02");
            strJ03 = Convert.ToString("03");
            strJ04 = Convert.ToString("04");

            // YearsToIllustrate sets the length of the rate array. It must not be negative,
            // because it becomes both the list capacity and the Enumerable.Repeat count, and each
            // of these throws ArgumentOutOfRangeException on a negative value.
            YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection , "YearsToIllustrateKey"));


            MaxYear = AsHelper.ToInt(8);
            // The specified amount is stored per segment, under the key built from
            // "SegmentAmount_" and SegmentGUID. It scales the per-thousand rate when the annual
            // premium is computed.
            SpecAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection ,("SegmentAmount_" + SegmentGUID)));
            // GIBCOIRateArray is rebuilt with YearsToIllustrate zero entries so that the loop can
            // assign by index. A count of zero leaves it empty, and the yearly loop then does
            // nothing.
            GIBCOIRateArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
            GIBCOIRateArray.AddRange(Enumerable.Repeat((Double?)0.0, AsHelper.ToInt(YearsToIllustrate)));
            x = AsHelper.ToInt(0);


            Gen = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection ,("EffGender_" + SegmentGUID)));
            // y is the base effective issue age. It serves both as the IssueAge rate criterion and
            // as the starting age for the attained-age test in the yearly loop.
            y = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection , "BaseEffIssueAgeKey"));

            var segmentDataParameter = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection ,("SegmentShortName_" + SegmentGUID)));
            // The segment's short name selects its rules. Only the RateDescriptionFromMap entry is
            // read from them, and it names the rate table used for the lookup.
            Dictionary<String,Object> SegmentsRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx
            , segmentDataParameter
            )  ;
            
            RatingClass = Convert.ToString(AsHelper.ItemAtIndex(SegmentsRules ,"RateDescriptionFromMap"));
            CalcIssAge = y;
            // found_value stays 0 unless the rate lookup assigns it.
            found_value = 0;
            
            
            
            // The request is keyed on the rating class and passes IllustrationEffectiveDate for
            // both of its date arguments. Reading .Value throws InvalidOperationException when the
            // date is null. The using block disposes the request once GetRate has returned.
            using(var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RatingClass,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
	            {
    	            // Gender, tobacco basis and issue age are the criteria set on the request. The
    	            // rate is looked up once, at issue age, and is not looked up again for each
    	            // policy year.
    	            request.RateCriteria.SetCriteriaFromMapping("Gender",  Gen);

    	            TobPremBasis = Convert.ToString( AsHelper.ItemAtIndex(SegmentsDataCollection ,("EffTobaccoPremiumBasis_" + SegmentGUID)));
		            request.RateCriteria.SetCriteriaFromMapping("Tobacco", TobPremBasis);
			         
		            request.RateCriteria.SetCriteriaFromMapping("IssueAge", CalcIssAge);
		            
		            found_value = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
	            }



            x = AsHelper.ToInt(0);
            // Copies the single rate into each year. found_value is overwritten with decZero and
            // never restored, so every year from the first one where y + z >= 55 stays zero. For
            // issue age 50, indexes 0 to 4 carry the rate and index 5 onward is 0.
            for(;  x < YearsToIllustrate ; x++ )
            {
                z = x;
                if((y + z) >= intCntVLR)
                {
                    found_value = decZero;
                }



                GIBCOIRateArray[(int)(z)] = found_value;
            }





            // The annual premium for each year is the rate per thousand times the amount, rounded
            // to two places. For example, a rate of 2.5 on an amount of 100000 gives 2.5 * 100000
            // * 0.001 = 250.00. Every GIBCOIRateArray entry was assigned by the loop, so .Value
            // reads a number here.
            AsHelper.Resize(ref TotalGIBPremiumArray, AsHelper.GetMinLength(GIBCOIRateArray));
            for(int i = 0; i < TotalGIBPremiumArray.Count; i++)
            {
               TotalGIBPremiumArray[i] = AsHelper.Round(GIBCOIRateArray[i].Value * SpecAmt * 0.001 , 2);
            }



            // The monthly premium is 0.09 times the already rounded annual figure, rounded again
            // to two places, so 250.00 becomes 22.50. It is computed from TotalGIBPremiumArray, so
            // that array has to be filled first.
            AsHelper.Resize(ref MonthlyTotalGIBPremiumArray, AsHelper.GetMinLength(TotalGIBPremiumArray));
            for(int i = 0; i < MonthlyTotalGIBPremiumArray.Count; i++)
            {
               MonthlyTotalGIBPremiumArray[i] = AsHelper.Round(TotalGIBPremiumArray[i].Value * 0.09 , 2);
            }



            // The three arrays are stored under fixed keys in PremiumsDataCollection, and that
            // same dictionary object is then returned.
            AsHelper.CollectionSetValue(PremiumsDataCollection , "GIBCOIRateArrayKey",  GIBCOIRateArray);
            
            AsHelper.CollectionSetValue(PremiumsDataCollection , "TotalGIBPremiumArrayKey",  TotalGIBPremiumArray);
            
            AsHelper.CollectionSetValue(PremiumsDataCollection , "MonthlyTotalGIBPremiumArrayKey",  MonthlyTotalGIBPremiumArray);
            return PremiumsDataCollection;
        }



      
    }

}
