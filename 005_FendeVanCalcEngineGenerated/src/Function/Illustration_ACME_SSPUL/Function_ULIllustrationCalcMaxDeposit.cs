/*
 * Computes the maximum deposit allowed for the current illustration period and writes it, with
 * yearly and monthly forms, into the scenario collection. The death benefit option for the period
 * decides the path. Function_ULIllustrationCalcPolicyCOI may run first.
 * Function_ULIllustrationRunMaxDepositLogic then runs with a death benefit index value, which
 * stays 0 unless the option is "02". For options "03" and "04", a positive first result is turned
 * into an index ratio against FaceAmountULKey and the max deposit logic runs a second time with
 * it. Every step passes ScenarioDataCollection along, and option "04" briefly overwrites
 * FundValueKey and PolicyNCPIKey and then restores them.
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
{   public static class Function_ULIllustrationCalcMaxDeposit
	{       private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
	    
         //**********************************
         //**********************************
		 //* ACME_SSPUL:Function_ULIllustrationCalcMaxDeposit
         //**********************************
         //CALCULATE MAXIMUM PERMITTED PREMIUM
         //**********************************
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx , System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection , System.Collections.Generic.Dictionary<string, object> OutputArraysCollection )
        { 
            
            //**********************************
            //ACME Product Assumption - System values are hard coded varaibles
            //**********************************
            double LargeValue   = AsHelper.ToDouble(999999999999);                      //ACME Product Assumption
            int IntOne          = AsHelper.ToInt(1);                                    //ACME Product Assumption
            double NumberOne    = AsHelper.ToDouble(1);                                 //ACME Product Assumption
            // Used as the starting death benefit index value, as the pre-test flag threshold and
            // as the floor for both deposit results.
            double NumberZero   = AsHelper.ToDouble(0);                                 //ACME Product Assumption
            int IntZero         = AsHelper.ToInt(0);                                    //ACME Product Assumption
            int IntMinusOne     = AsHelper.ToInt(-1);                                   //ACME Product Assumption
            double NumberMinOne = AsHelper.ToDouble(-1.0);                              //ACME Product Assumption



            //**********************************
            //Tri State Flag Values
            //**********************************           
            string CheckedValue             = System.Convert.ToString("CHECKED");       //Code Gen Assumption
            string UnCheckedValue           = System.Convert.ToString("UNCHECKED");     //Code Gen Assumption
            bool TrueFlag                   = AsHelper.ToBool(true);                    //Code Gen Assumption
            bool FalseFlag                  = AsHelper.ToBool(false);                   //Code Gen Assumption
            
            
            
            //************************************************
            //Product Dimension Values
            //************************************************ 
            string                       IL                = System.Convert.ToString("01");                   //Code Gen Assumption
            string                       NIL               = System.Convert.ToString("00");                   //Code Gen Assumption
            int                          IL_INT            = AsHelper.ToInt(1);                        //Code Gen Assumption
            int                          NIL_INT           = AsHelper.ToInt(0);                        //Code Gen Assumption      
            string                       NotApplicable     = System.Convert.ToString("NA");                   //Code Gen Assumption      
            double                       pi                = AsHelper.ToDouble(3.141592);        //Code Gen Assumption 
            int                           Loop              = AsHelper.ToInt(2);                      //Code Gen Assumption      
            string                       FirstMarket       = System.Convert.ToString("01");                   //Code Gen Assumption            
            string                       SecondMarket      = System.Convert.ToString("02");                   //Code Gen Assumption            
            string                       NotConverted      = System.Convert.ToString("01");                   //Code Gen Assumption            
            string                       Converted         = System.Convert.ToString("02");                   //Code Gen Assumption            
            string                       AgeBased          = System.Convert.ToString("01");                   //Code Gen Assumption            
            string                       DurationBased     = System.Convert.ToString("03");                   //Code Gen Assumption            
            string                       Customer          = System.Convert.ToString("01");                   //Code Gen Assumption               
            string                       Agent             = System.Convert.ToString("12");                   //Code Gen Assumption              
            string                       Term10            = System.Convert.ToString("T10");                  //Code Gen Assumption         
            string                       Term10RPB         = System.Convert.ToString("T10RPB");               //Code Gen Assumption         
            string                       Term15            = System.Convert.ToString("T15");                  //Code Gen Assumption         
            string                       Term20            = System.Convert.ToString("T20");                  //Code Gen Assumption         
            string                       Term30            = System.Convert.ToString("T30");                  //Code Gen Assumption         
            string                       ClassMostFavorable = System.Convert.ToString("01");                  //Code Gen Assumption               
            string                       ClassFavorable    = System.Convert.ToString("02");                   //Code Gen Assumption               
            string                       ClassStandard     = System.Convert.ToString("03"); 
            string                       Male              = System.Convert.ToString("01");              //Code Gen Assumption               
            string                       Female            = System.Convert.ToString("03");                   //Code Gen Assumption            
            string                       Unisex            = System.Convert.ToString("02");                   //Code Gen Assumption            
            string                       Joint             = System.Convert.ToString("04");                   //Code Gen Assumption                  
            string                       SmokeStatusDeath  = System.Convert.ToString("37");                    //Code Gen Assumption               
            string                       Nonsmoker         = System.Convert.ToString("01");                   //Code Gen Assumption            
            string                       Smoker            = System.Convert.ToString("35");                   //Code Gen Assumption            
            string                       Tobacco           = System.Convert.ToString("20");                   //Code Gen Assumption            
            string                       SmokeStatusIssue  = System.Convert.ToString("07");                   //Code Gen Assumption                  
            string                       TermExtRatingST1  = System.Convert.ToString("00");                   //Code Gen Assumption              
            string                       FaceDecreaseFlat  = System.Convert.ToString("01");                   //Code Gen Assumption              
            string                       FaceDecreasePct   = System.Convert.ToString("02");                   //Code Gen Assumption                 
            string                       WPOnePremFlat     = System.Convert.ToString("01");                   //Code Gen Assumption              
            string                       WPOnePremPct      = System.Convert.ToString("02");                   //Code Gen Assumption                 
            string                       TermRating        = System.Convert.ToString("00");                   //Code Gen Assumption           
            string                       TEMultPct         = System.Convert.ToString("11");                   //Code Gen Assumption              
            string                       TEFlatAmt         = System.Convert.ToString("10");                   //Code Gen Assumption              
            string                       ChangeToSTM       = System.Convert.ToString("79");                    //Code Gen Assumption            
            string                       PayAnnual         = System.Convert.ToString("01");                   //Code Gen Assumption            
            string                       PayMonthly        = System.Convert.ToString("04");                   //Code Gen Assumption             
            string                       Student           = System.Convert.ToString("71");                    //Code Gen Assumption               
            string                       NCPICoiSwitch1    = System.Convert.ToString("34");
            string                       Coupon            = System.Convert.ToString("01"); //Code Gen Assumption
            string                       DivAccum          = System.Convert.ToString("02"); //Code Gen Assumption
            string                       DivOffset         = System.Convert.ToString("03"); //Code Gen Assumption
            string                       DivToDB           = System.Convert.ToString("04"); //Code Gen Assumption    
            string                       OldPolAt1035      = System.Convert.ToString("01"); //Code Gen Assumption
            string                       NewPolAt1035      = System.Convert.ToString("02"); //Code Gen Assumption        
            string                       SingleLife        = System.Convert.ToString("34");                   //Code Gen Assumption            
            string                       SMHRChgAmt        = System.Convert.ToString("300");                  //Code Gen Assumption            
            string                       SMHRChgR          = System.Convert.ToString("341");                 //Code Gen Assumption            
            string                       TempTrmRChg       = System.Convert.ToString("301");                 //Code Gen Assumption            
            string                       TempTrmRChgR      = System.Convert.ToString("340");                 //Code Gen Assumption 
            string                       SMHRMortRtChgAmt  = System.Convert.ToString("701");                 //Code Gen Assumption
            string                       SMHRMortFlatChgPct = System.Convert.ToString("700");                 //Code Gen Assumption
            string                       SMHReq1Irr1UWChgR = System.Convert.ToString("3401");                  //Code Gen Assumption
            string                       SMHReq1Irr2UWChgR = System.Convert.ToString("3402");                  //Code Gen Assumption
            string                       SMHReq1Irr3UWChgR = System.Convert.ToString("3403");                  //Code Gen Assumption
            string                       TermUWChgAmt      = System.Convert.ToString("131");                  //Code Gen Assumption
            string                       STMRTOPrevMort    = System.Convert.ToString("137");                  //Code Gen Assumption
            string                       TableFlatExtra    = System.Convert.ToString("520");                  //Code Gen Assumption
            string                       Proportion        = System.Convert.ToString("530");                  //Code Gen Assumption
            string                       FreqUWChgAmt      = System.Convert.ToString("700");                  //Code Gen Assumption
            string                       FreqUWChgR        = System.Convert.ToString("701");                  //Code Gen Assumption                        
            string                       ColaPercent       = System.Convert.ToString("01");                   //Code Gen Assumption                  
            string                       ColaFlat          = System.Convert.ToString("02");                   //Code Gen Assumption                  
            string                       MonthlyDCFactor   = System.Convert.ToString("01");                  //Code Gen Assumption    
            string                       QuarterlyDCFactor = System.Convert.ToString("02");                  //Code Gen Assumption    
            string                       AnnualDCFactor    = System.Convert.ToString("03");                  //Code Gen Assumption    
            string                       PolicyFeeFlat     = System.Convert.ToString("01");                  //Code Gen Assumption    
            string                       PolicyFeePercent  = System.Convert.ToString("02");                  //Code Gen Assumption    
            string                       FlatExtra         = System.Convert.ToString("01");                   //Code Gen Assumption            
            // Option code "02" is the only option that takes its first-pass index value from
            // DeathBenefitIndexedPctArrayKey.
            string                       RatePercent       = System.Convert.ToString("02");                   //Code Gen Assumption            
            // For option code "03", after the first pass the index value becomes MaxDeposit
            // divided by FaceAmountUL.
            string                       FlatPremium       = System.Convert.ToString("03");                   //Code Gen Assumption            
            // For option code "04", after the first pass the index value nets out benefit cost and
            // the NCPI result before dividing by FaceAmountUL.
            string                       PayModeRateUsage  = System.Convert.ToString("04");                   //Code Gen Assumption            
            // Option code "05" is the one option for which the COI pre-test call is skipped.
            string                       Default           = System.Convert.ToString("05");                   //Code Gen Assumption            
            string                       ModalIndependent  = System.Convert.ToString("01");                  //Code Gen Assumption        
            string                       ModalMonthly      = System.Convert.ToString("02");                   //Code Gen Assumption            
            string                       ModalQuarterly    = System.Convert.ToString("03");                   //Code Gen Assumption            
            string                       ModalSemiAnnually = System.Convert.ToString("04");                   //Code Gen Assumption       
            string                       AgePolicyValDate  = System.Convert.ToString("22");                    //Code Gen Assumption      
            string                       SinglePrem        = System.Convert.ToString("34");                   //Code Gen Assumption            
            string                       ACCPolTrans       = System.Convert.ToString("75");                    //Code Gen Assumption            
            string                       ACCPolFltChg      = System.Convert.ToString("76");                   //Code Gen Assumption            
            string                       ACCPolPctChg      = System.Convert.ToString("77");                    //Code Gen Assumption            
            string                       OutsideCOILoanInt = System.Convert.ToString("78");              //Code Gen Assumption           
            string                       FaceInc           = System.Convert.ToString("08");                   //Code Gen Assumption            
            string                       CVSocialSecIncr   = System.Convert.ToString("80");               //Code Gen Assumption              
            string                       FundMortalityType = System.Convert.ToString("01");               //Code Gen Assumption                
            string                       SepAcctMortalityType = System.Convert.ToString("02");                //Code Gen Assumption                   
            //**********************************
        
            
            //**********************************
            //Recast Values
            //**********************************
            int MAX_INT                      = AsHelper.ToInt(3); //Code Gen Assumption
            int RECAST_NOT_STARTED_INT       = AsHelper.ToInt(1); //Code Gen Assumption
            int RECAST_IN_PROGRESS_INT       = AsHelper.ToInt(2); //Code Gen Assumption
            // Passed as the integer arguments to the COI and max deposit calls; it has the same
            // value as NIL_INT, which is 0.
            int Zero                         = NIL_INT; //Code Gen Assumption
            
            
            //**********************************
            //DECLARE GENERAL VARIABLES
            //**********************************

            int YearKey = 0;
            // Stays 0 and is only used as the last argument of the COI pre-test call.
            int MonthKey = NIL_INT;
            // Holds the first-pass result for options 03 and 04, and later the final clamped and
            // rounded max deposit.
            double MaxDeposit = 0;
            
            
            //**********************************
            //GET INPUT ARRAYS AND OTHER NEEDED VARIABLES
            //**********************************
	
			//**********************************
			//LOOkinput arrays to get some of the variables needed
			//**********************************
            YearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
	        // Per-duration input arrays; the option array and the indexed percent array are both
	        // looked up here by key, and the cast throws InvalidCastException if the entry holds
	        // another type.
	        Dictionary<string, object> CollectionArray = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"); 
            List<string> DeathBenefitOption = new List<string>(AsHelper.ToInt(0)); DeathBenefitOption.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0))) ;

	        // Replaces the placeholder with the stored option array; the cast through object
	        // compiles for any stored value and fails at run time unless it is a List<string>.
	        DeathBenefitOption = (List<string>)(object)AsHelper.ItemAtIndex(CollectionArray, "DeathBenefitOptionArrayKey");
            // Option code for this period, taken at index YearKey and compared as a string with
            // the codes 02 to 05 below.
            String DeathBenefitOptionKey = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOption, YearKey));

            // Every option except Default may get the COI pre-test pass; Default skips it whatever
            // the flag holds.
            if (DeathBenefitOptionKey != Default)
            {
                // The flag is read as a number, so any positive value turns the pre-test on; zero
                // or negative leaves the collection as it was.
                double CalcPreTestFlag = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutKey"));
                if (CalcPreTestFlag > NumberZero)
                {
                    // The returned collection replaces the local reference, so the max deposit
                    // logic below runs on whatever this call leaves in it.
                    ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, DeathBenefitOptionKey, Zero, MonthKey);
                }
            
            }
               
            //With this Death benefit, the face amount right away goes to the index
            double SepAcctDBIndexedKey = NumberZero;
            // Only option 02 supplies a starting index from input; all other options enter the
            // first max deposit pass with 0.
            if (DeathBenefitOptionKey == RatePercent)
            {
                List<System.Nullable<double>> SepAcctDBIndexedPctArray = new List<System.Nullable<double>>(AsHelper.ToInt(0)); SepAcctDBIndexedPctArray.AddRange(Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0))) ;
                SepAcctDBIndexedPctArray = (List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(CollectionArray, "DeathBenefitIndexedPctArrayKey");
                // Indexed percentage for this period, read at the same index as the option code.
                SepAcctDBIndexedKey = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SepAcctDBIndexedPctArray, YearKey));

            }

            // First pass of the max deposit logic; its result is read back afterwards from
            // MaxDepositKey.
            ScenarioDataCollection = Function_ULIllustrationRunMaxDepositLogic.Execute(illusCtx, ScenarioDataCollection , OutputArraysCollection , Zero , SepAcctDBIndexedKey);
                
            
            //If the DB option is first then we need to index the face and see how that increases the max premium 
            if (DeathBenefitOptionKey == FlatPremium || DeathBenefitOptionKey == PayModeRateUsage)
            {
                 // First-pass result, used here only to derive the index ratio for the second
                 // pass.
                 MaxDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
                 
                 
                // A zero or negative first-pass result skips the second pass, so that value goes
                // straight to the final clamp and rounding.
                if (MaxDeposit > 0)
                {
                    if (DeathBenefitOptionKey == FlatPremium)
                    {
                            // Face amount is read after the first pass, so any value the max
                            // deposit logic left in FaceAmountULKey is the one used.
                            double FaceAmountUL = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                            // Index equals deposit per unit of face, e.g. 5000 / 100000 = 0.05.
                            SepAcctDBIndexedKey = MaxDeposit / FaceAmountUL;
                                                
                    }
                    if (DeathBenefitOptionKey == PayModeRateUsage)
                    {
                        double FaceAmountUL2 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                        // Benefit cost is read after the first pass and before the NCPI call, so
                        // it reflects the first-pass run.
                        double UnroundedTotalBenCost = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalBenCostKey"));
                        // Unprojected fund value, kept so it can be written back after the NCPI
                        // call.
                        double FundValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                        List<System.Nullable<double>> FundValueInterestRateArray = new List<System.Nullable<double>>(AsHelper.ToInt(0)); FundValueInterestRateArray.AddRange(Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(NumberZero), AsHelper.ToInt(0))) ;

                        // This rate array comes from the scenario collection, not from the input
                        // arrays, and is indexed by the same YearKey.
                        FundValueInterestRateArray = (List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
                        double FundValueIntRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(FundValueInterestRateArray, YearKey));
                        // Fund value grown by this period's rate, e.g. 10000 * (1 + 0.04) = 10400.
                        double FundValNew = FundValue * (1 + FundValueIntRate);
                        // Temporarily places the projected fund value in the collection, so that
                        // it is the value present during the NCPI call below.
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)FundValNew);
                        
                        // Saves PolicyNCPIKey before the call so it can be restored; the value
                        // used afterwards is read from NCPIKey instead.
                        double PolicyNCPISwitch2 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));

                        // Runs with the projected fund value in place; its returned collection
                        // replaces the local reference before the restores below.
                        ScenarioDataCollection = Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, YearKey, ScenarioDataCollection);
                        
                        // Restores the fund value and PolicyNCPIKey from before the projection, so
                        // the rerun and later steps see the original values for these two keys.
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)FundValue);
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", (object)PolicyNCPISwitch2);



                        // NCPI result computed on the projected fund value; it is netted out of
                        // the deposit in the index ratio below.
                        double OutstandingLoans = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
                        // Example: (5000 - 1200 - 300) / 100000 = 0.035, so benefit cost and NCPI
                        // lower the index compared with option 03.
                        SepAcctDBIndexedKey = (MaxDeposit - UnroundedTotalBenCost - OutstandingLoans) / FaceAmountUL2;
                        
                   }
                    // Second pass with the derived index; the MaxDepositKey read afterwards comes
                    // from this run.
                    ScenarioDataCollection = Function_ULIllustrationRunMaxDepositLogic.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection , Zero , SepAcctDBIndexedKey);
                }

            }


        
             // Reads the result of whichever pass ran last: the first pass for options other than
             // 03 and 04 or when the first result was not positive, otherwise the second.
             MaxDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
            // Clamps negatives to 0 and rounds to cents, e.g. -12.3 becomes 0 and 4567.891 becomes
            // 4567.89.
            MaxDeposit = AsHelper.ToDouble((object)AsHelper.Round(AsHelper.MaxOf(NumberZero, MaxDeposit), 2));
            // The clamped, rounded value overwrites the raw result, so later readers of
            // MaxDepositKey see the final figure.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", (object)MaxDeposit);

            
            double ServiceAcct = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            // Deducts the service account amount and floors the difference at zero, e.g. 4567.89 -
            // 600 = 3967.89.
            double YearlyMaxDeposit = AsHelper.MaxOf(NumberZero, (MaxDeposit - ServiceAcct));  

            // Cut to whole units, e.g. 3967.89 becomes 3967.
            YearlyMaxDeposit = AsHelper.TruncateNumber(YearlyMaxDeposit, 0);
            // One twelfth of the yearly figure, truncated to whole cents: 100 * 3967 / 12 =
            // 33058.33, truncated to 33058, times 0.01 gives 330.58.
            double MonthlyMaxDeposit = 0.01 * AsHelper.TruncateNumber(100 * YearlyMaxDeposit / 12, 0);
           
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMaxDepositKey", (object)YearlyMaxDeposit);
            // Yearly and monthly values are written only after MaxDepositKey holds its final
            // value, so both come from the same rounded figure.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMaxDepositKey", (object)MonthlyMaxDeposit);

            
            
            
            // Returns the collection last handed back by the called functions, with the max,
            // yearly and monthly deposit keys set.
            return ScenarioDataCollection;
        }
        }
}
