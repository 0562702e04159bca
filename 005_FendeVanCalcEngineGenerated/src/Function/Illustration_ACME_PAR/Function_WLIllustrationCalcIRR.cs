/*
 * Builds the yearly outlay and the net death benefit of a whole life illustration and passes both
 * to Function_ULIllustrationCalcIRR. The IRR death benefit array it gets back is stored in
 * DividendsDataCollection. Premiums and plus payments are taken as annual amounts, either directly
 * or as twelve times the monthly amounts, according to the premium frequency code. The outlay is
 * masked by the lapse and premium triggers. The death benefit adds the PUA, enhancement and
 * deposit benefits, subtracts the loan balance and is masked by the lapse trigger. The premium
 * arrays and the dividend arrays must already be filled before this runs.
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
	public static class Function_WLIllustrationCalcIRR
	{
	    /// <summary>
	    /// Shared helper resolved once from the Ninject kernel on first use of the class. Every
	    /// conversion, dictionary read and array operation in Execute goes through it.
	    /// </summary>
	    static readonly  IAsHelper AsHelper =  NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Function_WLIllustrationCalcIRR ()
        /// Description: For WL, calculate the IRR
        /// </summary>
        
        public static Dictionary<String , object> Execute(IllustrationContext illusCtx
                        , ref Dictionary<String , Object> DividendsDataCollection //Parameter 
                        , Dictionary<String , Object> PremiumsDataCollection //Parameter 
        )
        {
            // Declare Variables
            String strPrsXxs = String.Empty ;
            String strIdxT1RPB = String.Empty ;
            String strIdxT15 = String.Empty ;
            String strIdxT20 = String.Empty ;
            String strIdxT30 = String.Empty ;
            String strPrsSxx = String.Empty ;
            String strSuffixIndPol = String.Empty ;
            String strSuffixStdFlex = String.Empty ;
            String strSfxTicket = String.Empty ;
            String strPPUSpendType = String.Empty ;
            String strSuffixDthBenOptTyp = String.Empty ;
            String strSATAN = String.Empty ;
            String strSATXN = String.Empty ;
            String strBenType1 = String.Empty ;
            String strBenType1RPB = String.Empty ;
            String strBenType158 = String.Empty ;
            String strBenType159 = String.Empty ;
            String strBenType3 = String.Empty ;
            String strBenType3RPB = String.Empty ;
            String strBenType60RPB = String.Empty ;
            String strBenPer2 = String.Empty ;
            String strOptionT1 = String.Empty ;
            String strOptionT2 = String.Empty ;
            String strOptionT3 = String.Empty ;
            String strDBOptCdr = String.Empty ;
            String strOptionD2 = String.Empty ;
            String strR161 = String.Empty ;
            String strR162 = String.Empty ;
            String strR163 = String.Empty ;
            String strR164 = String.Empty ;
            String strR1618 = String.Empty ;
            String strJ01 = String.Empty ;
            String strJ02 = String.Empty ;
            String strJ03 = String.Empty ;
            String strJ04 = String.Empty ;
            Int32 intCntUL = 0 ;
            Int32 intCntWL = 0 ;
            Int32 intCntWLTN = 0 ;
            Int32 intCntWLPS = 0 ;
            Int32 intCntVL = 0 ;
            Int32 intCntVLR = 0 ;
            Int32 intCntVLRPW1 = 0 ;
            Int32 intCntVLRPW2 = 0 ;
            Int32 intCntUL80 = 0 ;
            Int32 intCntWL80 = 0 ;
            Int32 intCntVL80 = 0 ;
            Int32 intCntMultiPlanRider = 0 ;
            Int32 intCntPeriodPayRider = 0 ;
            Int32 intStdJntUsed = 0 ;
            Int32 intBasetobassncs = 0 ;
            Double decTabRateJntM25 = 0 ;
            String strSuffixBenefitPerId = String.Empty ;
            String strSuffixWaiverPerId = String.Empty ;
            Double decMaxAge = 0 ;
            Int32 intMaxYear = 0 ;
            Double decOne = 0 ;
            Double decZero = 0 ;
            Int32 intZero = 0 ;
            Int32 intNegativeOne = 0 ;
            Double decNegativeOne = 0 ;
            String strStateChecked = String.Empty ;
            String strStateUnchecked = String.Empty ;
            Boolean blnTrue = false ;
            Boolean blnFalse = false ;
            Int32 intSingle = 0 ;
            Int32 intJoint = 0 ;
            String strCVATTypeAlpha = String.Empty ;
            Double decPI = 0 ;
            Int32 decDouble = 0 ;
            String PremiumFreq = default(String) ;
            List<Double?> TotalPremiumArray = AsHelper.ToInt(0) > 0 ? 
                                              Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                              :
                                              new List<Nullable<Double>>();
            List<Double?> MonthlyTotalPremiumArray = AsHelper.ToInt(0) > 0 ? 
                                                    Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                                    :
                                                     new List<Nullable<Double>>();
            List<Double?> TempTPArray = new List<Double?>();
            List<Double?> PlusPaymentArray = AsHelper.ToInt(0) > 0 ? 
                                             Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                             :
                                              new List<Nullable<Double>>();
            List<Double?> TempPPArray = new List<Double?>();
            List<Int32?> PremiumTriggerArray = AsHelper.ToInt(0) > 0 ? 
                                               Enumerable.Repeat(new Nullable<Int32>(0), AsHelper.ToInt(0)).ToList() 
                                               :
                                               new List<Nullable<Int32>>();
            List<Int32?> LapseTriggerArray = AsHelper.ToInt(0) > 0 ? 
                                             Enumerable.Repeat(new Nullable<Int32>(0), AsHelper.ToInt(0)).ToList() 
                                             :
                                             new List<Nullable<Int32>>();
            List<Double?> Numerator = new List<Double?>();
            List<Double?> TotalDeathBenefitArray = AsHelper.ToInt(0) > 0 ? 
                                                   Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                                   :
                                                   new List<Nullable<Double>>();
            List<Double?> PUADeathBenefitArray = AsHelper.ToInt(0) > 0 ? 
                                                 Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                                 :
                                                 new List<Nullable<Double>>();
            List<Double?> EnhanceDeathBenefitArray = AsHelper.ToInt(0) > 0 ? 
                                              Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                              :
                                              new List<Nullable<Double>>();
            List<Double?> DepositDeathBenefitArray = AsHelper.ToInt(0) > 0 ? 
                                                   Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                                   :
                                                   new List<Nullable<Double>>();
            List<Double?> LoanBalanceArray = AsHelper.ToInt(0) > 0 ? 
                                            Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)).ToList() 
                                             :
                                             new List<Nullable<Double>>();
            List<Double?> PUAEnhDepDthBenArray = new List<Double?>();
            List<Double?> TotalUnAdjustedAccidentalDeathBenefitArray = new List<Double?>();
            List<Double?> NetUnAdjustedTotalDeathBenefitArray = new List<Double?>();
            Int32 years = default(Int32) ;
            Int32 LapseYear = default(Int32) ;
            Int32 LapseYearMinMax = default(Int32) ;
            Double found_value = default(Double) ;
            Int32 yearsLengthen = default(Int32) ;
            List<Double?> IRRDeathBenefitArray = new List<Double?>();
            Int32 x = default(Int32) ;
            strSuffixBenefitPerId = Convert.ToString("01");
            strSuffixWaiverPerId = Convert.ToString("00");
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
            intCntVLR = AsHelper.ToInt(55);
            intCntVLRPW1 = AsHelper.ToInt(10);
            intCntVLRPW2 = AsHelper.ToInt(60);
            intCntUL80 = AsHelper.ToInt(60);
            intCntWL80 = AsHelper.ToInt(70);
            intCntVL80 = AsHelper.ToInt(70);
            intCntMultiPlanRider = AsHelper.ToInt(25);
            intCntPeriodPayRider = AsHelper.ToInt(17);
            intCntVLRPW2 = AsHelper.ToInt(18);
            intCntVLR = AsHelper.ToInt(16);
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
            // PremiumFreq decides how the annual premium is formed. The code held in strJ01 ("01")
            // reads annual amounts directly. The code held in strSfxTicket ("12") reads monthly
            // amounts and multiplies them by 12. Any other code leaves TempTPArray and TempPPArray
            // as the empty lists created at declaration.
            PremiumFreq = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection , "PremiumFrequencyKey"));
            if(Convert.ToString(PremiumFreq) == Convert.ToString(strJ01))
            {
                TotalPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                TotalPremiumArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
                // The empty list built just before is replaced by the stored list. The explicit
                // cast throws InvalidCastException if the stored entry is not a List<double?>.
                // TempTPArray is then taken through AsHelper.DeepClone instead of being assigned
                // the stored list directly.
                TotalPremiumArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(PremiumsDataCollection , "TotalPremiumArrayKey");

                TempTPArray = AsHelper.DeepClone<Double?>( TotalPremiumArray);
            }
            if(Convert.ToString(PremiumFreq) == Convert.ToString(strSfxTicket))
            {
                MonthlyTotalPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
                MonthlyTotalPremiumArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(PremiumsDataCollection , "MonthlyTotalPremiumArrayKey");

                // Monthly premiums are annualised by multiplying by 12, so a monthly 90.00 becomes
                // 1080.00. The loop reads MonthlyTotalPremiumArray[i] for each index of the
                // resized TempTPArray.
                AsHelper.Resize(ref TempTPArray, AsHelper.GetMinLength(MonthlyTotalPremiumArray));
                for(int i = 0; i < TempTPArray.Count; i++)
                {
                   TempTPArray[i] = 12 * MonthlyTotalPremiumArray[i].Value;
                }



            }
            // PlusPaymentArray is read for every frequency. Each of the two premium arrays is read
            // only under its matching code.
            PlusPaymentArray = new List<Double?>(AsHelper.ToInt(0));
            PlusPaymentArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            PlusPaymentArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(PremiumsDataCollection , "PlusPaymentArrayKey");
            if(Convert.ToString(PremiumFreq) == Convert.ToString(strJ01))
            {
                // For annual frequency the plus payments are used as stored, through a DeepClone
                // copy taken the same way as the premiums.
                TempPPArray = AsHelper.DeepClone<Double?>( PlusPaymentArray);
            }
            if(Convert.ToString(PremiumFreq) == Convert.ToString(strSfxTicket))
            {
                // For monthly frequency TempPPArray is resized from its empty start and filled
                // with 12 times each plus payment, so a monthly 10.00 becomes 120.00.
                AsHelper.Resize(ref TempPPArray, AsHelper.GetMinLength(PlusPaymentArray));
                for(int i = 0; i < TempPPArray.Count; i++)
                {
                   TempPPArray[i] = 12 * PlusPaymentArray[i].Value;
                }



            }
            PremiumTriggerArray = new List<Int32?>(AsHelper.ToInt(0));
            PremiumTriggerArray.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            // Both trigger arrays come from DividendsDataCollection and hold integers. They act as
            // per-year multipliers on the outlay, and the lapse trigger also multiplies the death
            // benefit.
            PremiumTriggerArray = (List<Nullable<Int32>>) AsHelper.ItemAtIndex(DividendsDataCollection , "PremiumTriggerArrayKey");
            LapseTriggerArray = new List<Int32?>(AsHelper.ToInt(0));
            LapseTriggerArray.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            LapseTriggerArray = (List<Nullable<Int32>>) AsHelper.ItemAtIndex(DividendsDataCollection , "LapseTriggerArrayKey");

            // The first pass adds the annual premium and the plus payment for each year: 1080.00
            // plus 120.00 gives 1200.00.
            AsHelper.Resize(ref Numerator, AsHelper.GetMinLength(TempTPArray, TempPPArray));
            for(int i = 0; i < Numerator.Count; i++)
            {
               Numerator[i] = TempTPArray[i].Value + TempPPArray[i].Value;
            }



            // The second pass multiplies each year's sum by both triggers, using Numerator as both
            // input and output. With both triggers at 1 the 1200.00 stays, and a 0 in either
            // trigger makes that year's outlay 0. Numerator is resized against its own length
            // here, so this pass has to come after the first one.
            AsHelper.Resize(ref Numerator, AsHelper.GetMinLength(LapseTriggerArray, PremiumTriggerArray, Numerator));
            for(int i = 0; i < Numerator.Count; i++)
            {
               Numerator[i] = LapseTriggerArray[i].Value * PremiumTriggerArray[i].Value * Numerator[i].Value;
            }




            TotalDeathBenefitArray = new List<Double?>(AsHelper.ToInt(0));
            TotalDeathBenefitArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            // The base death benefit comes from PremiumsDataCollection, while the PUA,
            // enhancement, deposit and loan arrays come from DividendsDataCollection. Each cast
            // requires the stored entry to be a List<double?>.
            TotalDeathBenefitArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(PremiumsDataCollection , "TotalDeathBenefitArrayKey");
            PUADeathBenefitArray = new List<Double?>(AsHelper.ToInt(0));
            PUADeathBenefitArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            PUADeathBenefitArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(DividendsDataCollection , "PUADeathBenefitArrayKey");
            EnhanceDeathBenefitArray = new List<Double?>(AsHelper.ToInt(0));
            EnhanceDeathBenefitArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            EnhanceDeathBenefitArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(DividendsDataCollection , "EnhanceDeathBenefitArrayKey");
            DepositDeathBenefitArray = new List<Double?>(AsHelper.ToInt(0));
            DepositDeathBenefitArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            DepositDeathBenefitArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(DividendsDataCollection , "DepositDeathBenefitArrayKey");
            LoanBalanceArray = new List<Double?>(AsHelper.ToInt(0));
            LoanBalanceArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            LoanBalanceArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(DividendsDataCollection , "LoanBalanceArrayKey");

            // Adds the three additional death benefits for each year, for example 5000 + 2000 +
            // 1000 = 8000.
            AsHelper.Resize(ref PUAEnhDepDthBenArray, AsHelper.GetMinLength(PUADeathBenefitArray, EnhanceDeathBenefitArray, DepositDeathBenefitArray));
            for(int i = 0; i < PUAEnhDepDthBenArray.Count; i++)
            {
               PUAEnhDepDthBenArray[i] = PUADeathBenefitArray[i].Value + EnhanceDeathBenefitArray[i].Value + DepositDeathBenefitArray[i].Value;
            }



            // Adds those additions to the total death benefit and subtracts the loan balance:
            // 100000 + 8000 - 3000 = 105000.
            AsHelper.Resize(ref TotalUnAdjustedAccidentalDeathBenefitArray, AsHelper.GetMinLength(TotalDeathBenefitArray, PUAEnhDepDthBenArray, LoanBalanceArray));
            for(int i = 0; i < TotalUnAdjustedAccidentalDeathBenefitArray.Count; i++)
            {
               TotalUnAdjustedAccidentalDeathBenefitArray[i] = TotalDeathBenefitArray[i].Value + PUAEnhDepDthBenArray[i].Value - LoanBalanceArray[i].Value;
            }



            // Multiplying by the lapse trigger zeroes the death benefit in any year where that
            // trigger is 0, in line with the masking already applied to the outlay.
            AsHelper.Resize(ref NetUnAdjustedTotalDeathBenefitArray, AsHelper.GetMinLength(LapseTriggerArray, TotalUnAdjustedAccidentalDeathBenefitArray));
            for(int i = 0; i < NetUnAdjustedTotalDeathBenefitArray.Count; i++)
            {
               NetUnAdjustedTotalDeathBenefitArray[i] = LapseTriggerArray[i].Value * TotalUnAdjustedAccidentalDeathBenefitArray[i].Value;
            }



            // years is the illustrated length, and LapseYear comes from the dividend results.
            // intMaxYear holds 1, so LapseYear - intMaxYear is the year before lapse. For years 30
            // and LapseYear 20, the two values given to MinOf are 30 and 19.
            years = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection , "YearsToIllustrateKey"));
            LapseYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection , "LapseYearKey"));
            LapseYearMinMax = AsHelper.MinOf(years , LapseYear - intMaxYear);
            IRRDeathBenefitArray = new List<Double?>(AsHelper.ToInt(0));
            IRRDeathBenefitArray.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            // Function_ULIllustrationCalcIRR receives the year count, the net death benefit and
            // the outlay. It fills IRRDeathBenefitArray through the ref argument, which starts as
            // an empty list.
            found_value = Function_ULIllustrationCalcIRR.Execute(illusCtx, LapseYearMinMax, NetUnAdjustedTotalDeathBenefitArray, Numerator, ref IRRDeathBenefitArray  );
            // Appends years - LapseYearMinMax zeros after the IRR values, which is 11 zeros when
            // the values are 30 and 19. When the difference is zero or negative, the loop appends
            // nothing.
            yearsLengthen = years - LapseYearMinMax;
            x = 0;
            for( ; x < yearsLengthen ; x++ )
            {

                IRRDeathBenefitArray.Add(decZero);
            }



            // The IRR array is the only value written here, and it goes into
            // DividendsDataCollection, which the caller passes by ref. The returned dictionary is
            // PremiumsDataCollection, which receives no CollectionSetValue call in this method.
            AsHelper.CollectionSetValue(DividendsDataCollection , "IRRDeathBenefitArrayKey",  IRRDeathBenefitArray);

            return PremiumsDataCollection;
        }
    }

}
