/*
 * Computes the minimum yearly and monthly deposits for the current period and stores them as
 * YearlyMinDepositKey and MonthlyMinDepositKey. Fund, loan, fee, tax and rate inputs are read
 * first. For any option other than Default, Function_ULIllustrationCalcPolicyCOI then runs before
 * its COI outputs are read. Default uses a one-period cost formula; other options use a full-year
 * cost when MonthKey is 1, and a twelve-month accumulation formula with monthly fund growth and a
 * blended COI rate when MonthKey is above 1. Both raw figures are reduced by the service account,
 * padded by 0.75 and rounded, and the monthly one is split by 12, while a nonpositive target
 * leaves both outputs at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{   public static class Function_ULIllustrationCalcMinDeposit
{       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	/// <summary>
	/// Returns the collection handed back by the COI call when that call runs, otherwise the one
	/// passed in, with both minimum deposit keys written to it.
	/// </summary>
	public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx , Dictionary<string, object> ScenarioDataCollection )
	{  
		//**********************************
		//ACME Product Assumption - System values are hard coded varaibles
		//**********************************
		double LargeValue   = AsHelper.ToDouble(999999999999);                      //ACME Product Assumption
        // MonthKey is compared with this value to choose a formula, and the rate factor is
        // compared with it so the geometric sums never divide by 1 - 1.
        int IntOne          = AsHelper.ToInt(1);                                    //ACME Product Assumption
        double NumberOne    = AsHelper.ToDouble(1);                                 //ACME Product Assumption
        double NumberZero   = AsHelper.ToDouble(0);                                 //ACME Product Assumption
        int IntZero         = AsHelper.ToInt(0);                                    //ACME Product Assumption
        int IntMinusOne     = AsHelper.ToInt(-1);                                   //ACME Product Assumption
        double NumberMinOne = AsHelper.ToDouble(-1.0);                              //ACME Product Assumption

		
		//**********************************
		//Tri State Flag Values
		//**********************************

        string CheckedValue             = System.Convert.ToString("CHECKED");   //Code Gen Assumption
        string UnCheckedValue           = System.Convert.ToString("UNCHECKED"); //Code Gen Assumption
        bool TrueFlag                   = AsHelper.ToBool(true);                //Code Gen Assumption
        bool FalseFlag                  = AsHelper.ToBool(false);               //Code Gen Assumption


		//FOR CODE GEN TO RUN when porting these out they need to be put here

		//**************************************
		//Product Dimension Values
		//**************************************        
       
	string       IL                = System.Convert.ToString("01");        //Code Gen Assumption
    string       NIL               = System.Convert.ToString("00");        //Code Gen Assumption
    int          IL_INT            = AsHelper.ToInt(1);             //Code Gen Assumption
    // Used for both integer arguments of the COI call.
    int          NIL_INT           = AsHelper.ToInt(0);             //Code Gen Assumption      
    string       NotApplicable     = System.Convert.ToString("NA");        //Code Gen Assumption      
    double       pi                = AsHelper.ToDouble(3.141592); //Code Gen Assumption 
    int          Loop              = AsHelper.ToInt(2);           //Code Gen Assumption      
    string       FirstMarket       = System.Convert.ToString("01");        //Code Gen Assumption            
    string       SecondMarket      = System.Convert.ToString("02");        //Code Gen Assumption            
    string       NotConverted      = System.Convert.ToString("01");        //Code Gen Assumption            
    string       Converted         = System.Convert.ToString("02");        //Code Gen Assumption            
    string       AgeBased          = System.Convert.ToString("01");        //Code Gen Assumption            
    string       DurationBased     = System.Convert.ToString("03");        //Code Gen Assumption            
    string       Customer          = System.Convert.ToString("01");        //Code Gen Assumption               
    string       Agent             = System.Convert.ToString("12");        //Code Gen Assumption              
    string       Term10            = System.Convert.ToString("T10");       //Code Gen Assumption         
    string       Term10RPB         = System.Convert.ToString("T10RPB");    //Code Gen Assumption         
    string       Term15            = System.Convert.ToString("T15");       //Code Gen Assumption         
    string       Term20            = System.Convert.ToString("T20");       //Code Gen Assumption         
    string       Term30            = System.Convert.ToString("T30");       //Code Gen Assumption         
    string       ClassMostFavorable = System.Convert.ToString("01");       //Code Gen Assumption               
    string       ClassFavorable    = System.Convert.ToString("02");        //Code Gen Assumption               
    string       ClassStandard     = System.Convert.ToString("03"); 
    string       Male              = System.Convert.ToString("01");   //Code Gen Assumption               
    string       Female            = System.Convert.ToString("03");        //Code Gen Assumption            
    string       Unisex            = System.Convert.ToString("02");        //Code Gen Assumption            
    string       Joint             = System.Convert.ToString("04");        //Code Gen Assumption                  
    string       SmokeStatusDeath  = System.Convert.ToString("37");         //Code Gen Assumption               
    string       Nonsmoker         = System.Convert.ToString("01");        //Code Gen Assumption            
    string       Smoker            = System.Convert.ToString("35");        //Code Gen Assumption            
    string       Tobacco           = System.Convert.ToString("20");        //Code Gen Assumption            
    string       SmokeStatusIssue  = System.Convert.ToString("07");        //Code Gen Assumption                  
    string       TermExtRatingST1  = System.Convert.ToString("00");        //Code Gen Assumption              
    string       FaceDecreaseFlat  = System.Convert.ToString("01");        //Code Gen Assumption              
    string       FaceDecreasePct   = System.Convert.ToString("02");        //Code Gen Assumption                 
    string       WPOnePremFlat     = System.Convert.ToString("01");        //Code Gen Assumption              
    string       WPOnePremPct      = System.Convert.ToString("02");        //Code Gen Assumption                 
    string       TermRating        = System.Convert.ToString("00");        //Code Gen Assumption           
    string       TEMultPct         = System.Convert.ToString("11");        //Code Gen Assumption              
    string       TEFlatAmt         = System.Convert.ToString("10");        //Code Gen Assumption              
    string       ChangeToSTM       = System.Convert.ToString("79");         //Code Gen Assumption            
    string       PayAnnual         = System.Convert.ToString("01");        //Code Gen Assumption            
    string       PayMonthly        = System.Convert.ToString("04");        //Code Gen Assumption             
    string       Student           = System.Convert.ToString("71");         //Code Gen Assumption               
    string       NCPICoiSwitch1    = System.Convert.ToString("34");
    string       Coupon            = System.Convert.ToString("01"); //Code Gen Assumption
    string       DivAccum          = System.Convert.ToString("02"); //Code Gen Assumption
    string       DivOffset         = System.Convert.ToString("03"); //Code Gen Assumption
    string       DivToDB           = System.Convert.ToString("04"); //Code Gen Assumption    
    string       OldPolAt1035      = System.Convert.ToString("01"); //Code Gen Assumption
    string       NewPolAt1035      = System.Convert.ToString("02"); //Code Gen Assumption        
    string       SingleLife        = System.Convert.ToString("34");        //Code Gen Assumption            
    string       SMHRChgAmt        = System.Convert.ToString("300");            //Code Gen Assumption            
    string       SMHRChgR          = System.Convert.ToString("341");            //Code Gen Assumption            
    string       TempTrmRChg       = System.Convert.ToString("301");            //Code Gen Assumption            
    string       TempTrmRChgR      = System.Convert.ToString("340");            //Code Gen Assumption 
    string       SMHRMortRtChgAmt  = System.Convert.ToString("701");            //Code Gen Assumption
    string       SMHRMortFlatChgPct = System.Convert.ToString("700");            //Code Gen Assumption
    string       SMHReq1Irr1UWChgR = System.Convert.ToString("3401");             //Code Gen Assumption
    string       SMHReq1Irr2UWChgR = System.Convert.ToString("3402");             //Code Gen Assumption
    string       SMHReq1Irr3UWChgR = System.Convert.ToString("3403");             //Code Gen Assumption
    string       TermUWChgAmt      = System.Convert.ToString("131");             //Code Gen Assumption
    string       STMRTOPrevMort    = System.Convert.ToString("137");             //Code Gen Assumption
    string       TableFlatExtra    = System.Convert.ToString("520");             //Code Gen Assumption
    string       Proportion        = System.Convert.ToString("530");             //Code Gen Assumption
    string       FreqUWChgAmt      = System.Convert.ToString("700");             //Code Gen Assumption
    string       FreqUWChgR        = System.Convert.ToString("701");             //Code Gen Assumption                        
    string       ColaPercent       = System.Convert.ToString("01");        //Code Gen Assumption                  
    string       ColaFlat          = System.Convert.ToString("02");        //Code Gen Assumption                  
    string       MonthlyDCFactor   = System.Convert.ToString("01");     //Code Gen Assumption    
    string       QuarterlyDCFactor = System.Convert.ToString("02");     //Code Gen Assumption    
    string       AnnualDCFactor    = System.Convert.ToString("03");       //Code Gen Assumption    
    string       PolicyFeeFlat     = System.Convert.ToString("01");     //Code Gen Assumption    
    string       PolicyFeePercent  = System.Convert.ToString("02");     //Code Gen Assumption    
    string       FlatExtra         = System.Convert.ToString("01");        //Code Gen Assumption            
    string       RatePercent       = System.Convert.ToString("02");        //Code Gen Assumption            
    string       FlatPremium       = System.Convert.ToString("03");        //Code Gen Assumption            
    string       PayModeRateUsage  = System.Convert.ToString("04");        //Code Gen Assumption            
    // Option code "05" selects the one-period formula, and it is also the option code passed to
    // the COI call for every other option.
    string       Default           = System.Convert.ToString("05");        //Code Gen Assumption            
    string       ModalIndependent  = System.Convert.ToString("01");     //Code Gen Assumption        
    string       ModalMonthly      = System.Convert.ToString("02");        //Code Gen Assumption            
    string       ModalQuarterly    = System.Convert.ToString("03");        //Code Gen Assumption            
    string       ModalSemiAnnually = System.Convert.ToString("04");        //Code Gen Assumption       
    string       AgePolicyValDate  = System.Convert.ToString("22");         //Code Gen Assumption      
    string       SinglePrem        = System.Convert.ToString("34");        //Code Gen Assumption            
    string       ACCPolTrans       = System.Convert.ToString("75");          //Code Gen Assumption            
    string       ACCPolFltChg      = System.Convert.ToString("76");        //Code Gen Assumption            
    string       ACCPolPctChg      = System.Convert.ToString("77");          //Code Gen Assumption            
    string       OutsideCOILoanInt = System.Convert.ToString("78");    //Code Gen Assumption           
    string       FaceInc           = System.Convert.ToString("08");        //Code Gen Assumption            
    string       CVSocialSecIncr   = System.Convert.ToString("80");    //Code Gen Assumption              
    string       FundMortalityType = System.Convert.ToString("01");     //Code Gen Assumption                
    string       SepAcctMortalityType = System.Convert.ToString("02");      //Code Gen Assumption                   	
            //**********************************
        



		//**********************************
		//Recast Values
		//**********************************
		int MAX_INT                      = AsHelper.ToInt(3);
		int RECAST_NOT_STARTED_INT       = AsHelper.ToInt(1);
		int RECAST_IN_PROGRESS_INT       = AsHelper.ToInt(2);


		//**********************************
		//DECLARE GENERAL VARIABLES
		//**********************************
		int YearKey = 0;
        // If this stays 0 or below, neither non-Default formula runs and the target stays 0.
        int MonthKey = 0;
        
        // Stays 0 unless a formula below runs, and the final rounding is skipped while it is not
        // positive.
        double TargetPremium = 0;
        // Raw yearly and monthly figures, before the service account is deducted and the values
        // are rounded.
        double YrlyMinDepKey = 0;
        double MlyMinDepKey = 0;


        
        //**********************************
        //GET INPUT ARRAYS AND OTHER NEEDED VARIABLES
        //**********************************
	
		//**********************************
		//LOOkinput arrays to get some of the variables needed
		//**********************************
        YearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
        // Period counter; a value of 1 picks the full-year formula and values above 1 pick the
        // accumulation formula.
        MonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
	    // Per-duration input arrays for the option code, loan rate and deposit modality; the cast
	    // throws InvalidCastException if the entry holds another type.
	    Dictionary<string, object> CollectionArray = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"); 
        List<string> DeathBenefitOption = new List<string>(AsHelper.ToInt(0)); DeathBenefitOption.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0))) ;

	    DeathBenefitOption = (List<string>)(object)AsHelper.ItemAtIndex(CollectionArray, "DeathBenefitOptionArrayKey");
        // Option code for the period at index YearKey, deciding which formulas apply.
        String DeathBenefitOptionKey = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOption, YearKey));


        double ModalPolicyFeeKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
        // Annual policy fee: the Default formula adds it once to twelve COI charges, and the
        // accumulation formula spreads it over months.
        double TotalPolicyFeeKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));


        Dictionary<string, object> ProductCalcRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
        // Modal factor from the product rules map, applied to the COI only in the Default formula.
        double CalcMaxDepositModalFactor = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ProductCalcRulesMap, "ModalFactorFromMap"));

        
        // Fund value, service account, loans, loan rate, guaranteed CSV and premium tax are all
        // read before the COI call, so they hold their values from before that call.
        double FundValueKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
        double ServiceAccountKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
        double OutstandingLoansKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));


        List<double?> LoanInterestRateArray = new List<double?>(AsHelper.ToInt(0)); LoanInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
        LoanInterestRateArray = (List<double?>)(object)AsHelper.ItemAtIndex(CollectionArray, "LoanInterestRateArrayKey");
        // Loan rate for this period, used to grow outstanding loans by one period of interest.
        double LoanInterestRateKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(LoanInterestRateArray, YearKey));

        double FundValueGuaranteedCSVKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
        // Premium tax rate grosses up every target, e.g. a rate of 0.02 means dividing by 0.98.
        double PremiumTaxRateKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
        string ModalityKey    = System.Convert.ToString((object)AsHelper.ItemAtIndex(CollectionArray, "DepositModalityKey"));



        // COI is recomputed for every option except Default, using the Default code and zero month
        // and year keys rather than the period's own option.
        if (DeathBenefitOptionKey != Default)
        {
            
            //calculate the cost of insurance
              int COIMonthKey = NIL_INT;
              int COIYearKey = NIL_INT;
            

            // The returned collection replaces the local one, so the COI keys read below come from
            // this run.
            ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, Default, COIMonthKey, COIYearKey);
        

        }

        
        
		
		
		//**********************************
		//Calculate the MIN DEPOSIT
        //**********************************
        if (DeathBenefitOptionKey == Default)
        {
            // Default skips the COI call, so this is whatever UnroundedTotalPolicyCOIKey already
            // held in the collection.
            double UnroundedTotalPolicyCOIKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
            // One modal COI charge, with the modal factor applied and the result rounded to cents.
            double TotalPolicyCOIKey = AsHelper.ToDouble((object)AsHelper.Round(UnroundedTotalPolicyCOIKey * CalcMaxDepositModalFactor, 2));

            // Twelve COI charges plus the annual fee, e.g. 50 * 12 + 60 = 660.
            double TotalPolicyCOIPlusPolicyFee = TotalPolicyCOIKey * 12 +
                                                  TotalPolicyFeeKey;

            // Loan interest not covered by the guaranteed cash value, floored at 0, e.g. 1000 *
            // 1.05 - 800 = 250.
            double OnePeriodAnticipatedInt = AsHelper.MaxOf(0, (OutstandingLoansKey * (1 + LoanInterestRateKey)) - FundValueGuaranteedCSVKey);
            
            // Cost plus the loan shortfall, less the current fund value, grossed up for premium
            // tax, e.g. (660 - 200 + 0) / 0.98 = 469.39.
            TargetPremium = ((TotalPolicyCOIPlusPolicyFee - FundValueKey +
                OnePeriodAnticipatedInt)) / (1 - PremiumTaxRateKey);
            
            // Both raw figures equal the target here; the monthly one is split by 12 in the final
            // rounding.
            YrlyMinDepKey = TargetPremium;
            MlyMinDepKey = TargetPremium;   
        
        
        }
        
        if (DeathBenefitOptionKey != Default)
        {
            // In the first period, the target is the full-year policy cost grossed up for premium
            // tax, with no fund value or loan offset.
            if (MonthKey == IntOne)
            {
                double NumYrsFullYearPolicyCost = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey"));

                // Example: 1200 / (1 - 0.02) = 1224.49.
                TargetPremium = NumYrsFullYearPolicyCost / (1 - PremiumTaxRateKey);

                YrlyMinDepKey = TargetPremium;
                MlyMinDepKey = TargetPremium;

            }
            // In later periods, solves for a deposit covering twelve months of COI and fees,
            // allowing for monthly fund growth, the blended COI rate and the loan shortfall, net
            // of the current fund value.
            if (MonthKey > IntOne)
            {
                double TotalBaseBlendedCOIRateKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalBaseBlendedCOIRateKey"));
                double UnroundedTotalPolicyCOIKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
                double UnroundedTotalBaseCOIKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalBaseCOIKey"));
                // The rider part of the COI is the total COI minus the base COI.
                double TotalPolicyCOIRiderKey = UnroundedTotalPolicyCOIKey - UnroundedTotalBaseCOIKey;
                // Monthly charge: base COI / 12, plus (rider COI + fee) / 12 loaded by one month
                // of the blended rate, e.g. 1200/12 + (240+60)/12 * (1 + 0.06/12) = 100 + 25.125 =
                // 125.125.
                double PolicyCOIUseKey = ((UnroundedTotalBaseCOIKey / 12) + 
                    ((TotalPolicyCOIRiderKey + TotalPolicyFeeKey) / 12) * (1 + (TotalBaseBlendedCOIRateKey / 12)));

                List<System.Nullable<double>> FundValueInterestRateArray = new List<System.Nullable<double>>(AsHelper.ToInt(0)); FundValueInterestRateArray.AddRange(Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(NumberZero), AsHelper.ToInt(0))) ;

                FundValueInterestRateArray = (List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
                double FundValueIntestRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(FundValueInterestRateArray, YearKey));
                // Caps the fund rate at zero, so a positive rate is replaced by 0 and only a
                // negative rate changes the projection.
                FundValueIntestRate = AsHelper.MinOf(FundValueIntestRate, 0);
                // Monthly equivalent of the annual rate, (1 + r)^(1/12) - 1, which is 0 when r is
                // 0.
                double FundValueMlyRate = ( AsHelper.Pow(1+FundValueIntestRate , ( 1.0 / 12 )) - 1 );
                // Per-month factor F that combines fund growth with one month of the blended COI
                // rate; with both at 0 it is exactly 1.
                double FundValueRateFactor = ( 1 + FundValueMlyRate) * (1 + TotalBaseBlendedCOIRateKey / 12 );
                // Fallback for F equal to 1: twelve equal terms of (1 + monthly rate).
                double FVMultiplierNumAccum = 12 * (1 + FundValueMlyRate);
                
                // An exact double comparison with 1 guards the geometric sum, whose denominator 1
                // - F is zero when F is 1.
                if (FundValueRateFactor != IntOne)
                    {
                        // (1 + m) times the sum F^0 + ... + F^11; with F = 1.005 that sum is about
                        // 12.34.
                        FVMultiplierNumAccum = (1 + FundValueMlyRate ) * ( 1 - AsHelper.Pow( FundValueRateFactor , 12 )) / ( 1 - FundValueRateFactor );
                    
                    }
                    
                // Twelve months of compounding, used to discount the target to the yearly figure.
                double FundValueRateFactorPow = AsHelper.Pow( FundValueRateFactor , 12 );
                
                double FVMultiplierDenom = 12;
                if ( FundValueRateFactor != IntOne )
                {
                    // Sum F^1 + ... + F^12, one step later than the numerator's sum; it equals 12
                    // when F is 1.
                    FVMultiplierDenom = FundValueRateFactor * ( 1 - AsHelper.Pow(FundValueRateFactor , 12)  )/ ( 1 - FundValueRateFactor );
                }
                
                // Growth of the current fund value over the year: (1 + r) times twelve months of
                // the blended rate.
                double LoanInterestCredit = (1 + FundValueIntestRate) * AsHelper.Pow((1 + (TotalBaseBlendedCOIRateKey / 12)) , 12);
                
                // Same shortfall formula as the Default branch: loans grown by the loan rate, less
                // the guaranteed CSV, not below 0.
                double OneYearAnticipatedInt = AsHelper.MaxOf(0, (OutstandingLoansKey * (1 + LoanInterestRateKey)) - FundValueGuaranteedCSVKey);
                
                // Example with all rates 0 and no loans, fund value or tax: 100 * 12 = 1200.
                TargetPremium = (OneYearAnticipatedInt - (FundValueKey * LoanInterestCredit) + (PolicyCOIUseKey * FVMultiplierNumAccum) ) / (1 - PremiumTaxRateKey);
                
                // Yearly figure discounted by twelve months of F; when F is 1 it equals the
                // target.
                YrlyMinDepKey = TargetPremium / FundValueRateFactorPow;
                // Monthly figure is twelve times the target over the F^1..F^12 sum, e.g. 1200 * 12
                // / 12 = 1200 when F is 1; it is split by 12 later.
                MlyMinDepKey = (TargetPremium * 12) / FVMultiplierDenom;
            
            
            }
        }
       
            // Outputs default to 0 when the target premium is not positive.
            double YrlyMinDepKey2 = NumberZero;
            double MlyMinDepKey2  = NumberZero;
            if (TargetPremium > NumberZero)
            {
                // Deducts the service account, adds 0.75, floors at 0 and rounds to a whole unit,
                // e.g. 469.39 + 0.75 = 470.14 gives 470.
                YrlyMinDepKey2 = AsHelper.ToDouble((object)AsHelper.Round(AsHelper.MaxOf(0, YrlyMinDepKey - ServiceAccountKey + 0.75), 0));
                // Same treatment for the monthly figure, e.g. 1200 + 0.75 = 1200.75 gives 1201.
                MlyMinDepKey2 = AsHelper.ToDouble((object)AsHelper.Round(AsHelper.MaxOf(0, MlyMinDepKey - ServiceAccountKey + 0.75) , 0));
                // Splits the rounded figure into twelve and rounds to cents, e.g. 1201 / 12 =
                // 100.08.
                MlyMinDepKey2 = AsHelper.ToDouble((object)AsHelper.Round(MlyMinDepKey2 / 12 , 2));
            }
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMinDepositKey", (object)YrlyMinDepKey2);
            // Both keys are written on every call, so a nonpositive target sets them to 0.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMinDepositKey", (object)MlyMinDepKey2);
          
        
        
        // Returns the current collection reference, which holds the two minimum deposit keys.
        return ScenarioDataCollection;
    
	}
}
}
