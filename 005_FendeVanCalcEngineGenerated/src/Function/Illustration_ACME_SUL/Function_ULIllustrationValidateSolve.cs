/*
 * Checks a finished solve against application limits and reports failures as trigger codes. Solve
 * type and targets come from SolveForDataCollection, product minimums from
 * ProductCalculationRulesMap, and solved amounts, flags and yearly or monthly arrays from
 * OutputArraysCollection. Each failure passes the output collection to
 * Function_ULIllustrationTriggerValidation with a code and keeps what it returns: N126 for
 * withdrawal or loan minimums, N131 for coverage minimums, and at most one W132 at the end for the
 * general checks. The general checks share one failure flag that starts from the stored
 * failed-solve flag, and the type-specific checks run only if it is still clear after the
 * year-range check.
 */
using FendeVan.Engine.Library;
using System.Collections.Generic;
using System;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static  class Function_ULIllustrationValidateSolve
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call, so the kernel must already bind IAsHelper; a failed resolve surfaces as a
		/// TypeInitializationException on that first use.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Uses the EngineRule Tab in the RuleScript Widget to define a calculation function that checks the disposition of the solve against any limits imposed by the application.  Set N or W Trigger Conditions if limits are violated.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ProductCalculationRulesMap, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> OutputArraysCollection)
		{
		double EmpFudge = AsHelper.ToDouble(999999999999L);
		int Zeroth = AsHelper.ToInt(1);
		double One = AsHelper.ToDouble(1);
		double Zero = AsHelper.ToDouble(0);
		int ZeroI = AsHelper.ToInt(0);
		int MinusOneI = AsHelper.ToInt(-1);
		double MinusOneD = AsHelper.ToDouble(-1.0);
		string CHECKED = System.Convert.ToString("CHECKED");
		string UNCHECKED = System.Convert.ToString("UNCHECKED");
		bool True = AsHelper.ToBool(true);
		bool False = AsHelper.ToBool(false);
		string TGTVAR_NIL = System.Convert.ToString("01");
		string TGTVAR_NOT = System.Convert.ToString("00");
		int I1 = AsHelper.ToInt(1);
		int I0 = AsHelper.ToInt(0);
		string NA_String = System.Convert.ToString("NA");
		double AppConst_Pi = AsHelper.ToDouble(3.141592);
		int InvestType2I = AsHelper.ToInt(2);
		string ValDispDefaults = System.Convert.ToString("01");
		string ValDispSolve = System.Convert.ToString("02");
		string DefaultsFlagAlwaysForce = System.Convert.ToString("01");
		string DefaultsFlagNeverForce = System.Convert.ToString("02");
		string RCPBOperationModeUseValue = System.Convert.ToString("01");
		string RCPBOperationModeUseCalClass = System.Convert.ToString("03");
		string InvestConfigInitialInvestAmt = System.Convert.ToString("01");
		string InvestConfigAdditionalInvestAmt = System.Convert.ToString("12");
		string ResultTypeT10 = System.Convert.ToString("T10");
		string ResultTypeT10RPB = System.Convert.ToString("T10RPB");
		string ResultTypeT15 = System.Convert.ToString("T15");
		string ResultTypeT20 = System.Convert.ToString("T20");
		string ResultTypeT30 = System.Convert.ToString("T30");
		string ActivityTypeIlluCreIVC = System.Convert.ToString("01");
		string ActivityTypeIlluCreLASAV = System.Convert.ToString("02");
		string ActivityTypeIlluCreULSAV = System.Convert.ToString("03");
		string ActivityTypeIlluCreIVCTAXEVALONLY = System.Convert.ToString("01");
		string ActivityTypeIlluCreLASAVTAXEVALONLY = System.Convert.ToString("03");
		string ActivityTypeIlluCreIVCSWAP = System.Convert.ToString("02");
		string ActivityTypeIlluCreCurIllusAmt = System.Convert.ToString("04");
		string ActivityTypeUpdateULSAV = System.Convert.ToString("37");
		string ActivityTypeIlluCreBackOutCalcSAPM = System.Convert.ToString("01");
		string ActivityTypeIlluCreTransferULSAV = System.Convert.ToString("35");
		string ActivityTypeIlluCreTransferPrfLdn = System.Convert.ToString("20");
		string IlluCreationTypeSolve = System.Convert.ToString("07");
		string IlluCreationTypePrimary = System.Convert.ToString("00");
		string CaseTypeSolveForWDLoanAmt = System.Convert.ToString("01");
		string CaseTypeSolveForCoverageAmt = System.Convert.ToString("02");
		string TgtSolveTypeUseLapseFlgDft = System.Convert.ToString("01");
		string TgtSolveTypeForce = System.Convert.ToString("02");
		string TgtSolveTypeFrcNotLapsed = System.Convert.ToString("00");
		string TgtSolveTypeRcvNTCF = System.Convert.ToString("11");
		string TgtSolveTypeNTCFPrfRoot = System.Convert.ToString("10");
		string TgtSolveTypeMECTests = System.Convert.ToString("79");
		string CaseCreActsIVC = System.Convert.ToString("01");
		string CaseCreActsULSAV = System.Convert.ToString("04");
		string CaseCreILAPV = System.Convert.ToString("71");
		string CaseCreVUL = System.Convert.ToString("34");
		string CaseCreTypeStandard = System.Convert.ToString("01");
		string CaseCreTypeTaxEvalOnly = System.Convert.ToString("02");
		string CaseCreTypeCode03 = System.Convert.ToString("03");
		string CaseCreTypeCode04 = System.Convert.ToString("04");
		string CaseCreSubTypeCode01 = System.Convert.ToString("01");
		string CaseCreSubTypeCode02 = System.Convert.ToString("02");
		string CaseCreTypeIlluVarCVG = System.Convert.ToString("34");
		string DebugOutLevelIssue300 = System.Convert.ToString("300");
		string DebugOutLevelTransfer341 = System.Convert.ToString("341");
		string DebugOutLevelIssue301 = System.Convert.ToString("301");
		string DebugOutLevelTransfer340 = System.Convert.ToString("340");
		string DebugOutLevelIssue701 = System.Convert.ToString("701");
		string DebugOutLevelIssue700 = System.Convert.ToString("700");
		string OutSnapShotIssue3401 = System.Convert.ToString("3401");
		string OutSnapShotTransfer3402 = System.Convert.ToString("3402");
		string OutSnapShotIssue3403 = System.Convert.ToString("3403");
		string ValDispUseLapseFlagDft = System.Convert.ToString("131");
		string ValDispForceNotLapse = System.Convert.ToString("137");
		string IllustRevisionReasonWD = System.Convert.ToString("520");
		string IllustRevisionReasonLoan = System.Convert.ToString("530");
		string IllustRevisionReasonTermRider = System.Convert.ToString("700");
		string IllustRevisionReasonPS = System.Convert.ToString("701");
		string SeqFundId1 = System.Convert.ToString("01");
		string SeqFundId2 = System.Convert.ToString("02");
		string CovOptIndex1 = System.Convert.ToString("01");
		string CovOptIndex2 = System.Convert.ToString("02");
		string CovOptIndex3 = System.Convert.ToString("03");
		string ProdTypeCod1 = System.Convert.ToString("01");
		string ProdTypeCod2 = System.Convert.ToString("02");
		string PIFindicator1 = System.Convert.ToString("01");
		string PIFindicator2 = System.Convert.ToString("02");
		string PIFindicator3 = System.Convert.ToString("03");
		string PIFindicator4 = System.Convert.ToString("04");
		string PIFindicator5 = System.Convert.ToString("05");
		string CoorgCod1 = System.Convert.ToString("01");
		string CoorgCod2 = System.Convert.ToString("02");
		string CoorgCod3 = System.Convert.ToString("03");
		string CoorgCod4 = System.Convert.ToString("04");
		string IrsAnitexTypeDeathBenefit = System.Convert.ToString("22");
		string IrsAnitexTypeTaxNotice = System.Convert.ToString("34");
		string IrsAnitexTypeRider = System.Convert.ToString("75");
		string IrsAnitexTypeFund = System.Convert.ToString("76");
		string IrsAnitexTypeSA = System.Convert.ToString("77");
		string IrsAnitexTypeManual = System.Convert.ToString("78");
		string IrsAnitexTypePrimary = System.Convert.ToString("08");
		string IrsAnitexTypeAlt = System.Convert.ToString("80");
		string ReinsCovIndivMCD = System.Convert.ToString("01");
		string ReinsCovIndivMUL = System.Convert.ToString("02");
		int ReinsFundValsCount = AsHelper.ToInt(3);
		int ReinsCrsvSzForMCD = AsHelper.ToInt(1);
		int ReinsCrsvSzForMUL = AsHelper.ToInt(2);

		//Function_ULIllustrationValidateSolve(calculation)
        //Uses the EngineRule Tab in the RuleScript Widget to define a calculation function that checks the disposition of the solve against any limits imposed by the application.  Set N or W Trigger Conditions if limits are violated.

        string Var_TargetSolveTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey")); //TargetSolveTypeKey
        string Var_TargetSolveSubTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey")); //TargetSolveSubTypeKey
        // The stored failed-solve flag doubles as the accumulator for W132: if it is already true,
        // a withdrawal or loan solve also raises N126, the year and type checks below are skipped,
        // and W132 is still raised at the end.
        bool Var_PrevSolveWTriggered = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "FailedSolveFlagKey")); //FailedSolveFlagKey
        int Var_LastIllustratedYear = 0;
        int Var_SolvePeriodStartYear = 0;
        // Holds the code of the most recent trigger; each step overwrites it just before its call.
        string Var_Error_Code = System.Convert.ToString(""); //""

        //11.5 Calculate Any Constraints to solve limits
        //a. Validate the solved withdrawal or loan amount against the product minimums
        if (Var_TargetSolveTypeKey == IllustRevisionReasonWD || Var_TargetSolveTypeKey == IllustRevisionReasonLoan)
        {
            // Set true when the solved amount falls below the applicable withdrawal or loan
            // minimum.
            bool Var_ExceedsMaxWDFlag = False; //false
            // The same solved amount is tested against the withdrawal minimum or the loan minimum,
            // depending on the solve type.
            double Var_SolvedWDLoanAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedWDLoanAmountKey")); //SolvedWDLoanAmountKey (Output)
            if (Var_TargetSolveTypeKey == IllustRevisionReasonWD)
            {
                double Var_MinimumWithdrawalFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "MinimumWithdrawalFromMap")); //MinimumWithdrawalFromMap
                // Strictly below fails and equal passes. Example: minimum 500 with solved 450 sets
                // the flag, solved 500 does not.
                if (Var_SolvedWDLoanAmount < Var_MinimumWithdrawalFromMap)
                {
                    Var_ExceedsMaxWDFlag = True;
                }
            }

            if (Var_TargetSolveTypeKey == IllustRevisionReasonLoan)
            {
                double Var_MinimumLoanFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "MinimumLoanFromMap")); //MinimumLoanFromMap
                if (Var_SolvedWDLoanAmount < Var_MinimumLoanFromMap)
                {
                    Var_ExceedsMaxWDFlag = True;
                }
            }

            // A previously failed solve raises N126 here even when the amount meets the minimum.
            if (Var_ExceedsMaxWDFlag == True || Var_PrevSolveWTriggered == True)
            {
                Var_Error_Code = "N126"; //set Error_Code to "N126")
                // The returned collection replaces the local reference, so later reads of solved
                // values and arrays, further trigger calls and the final return all use it.
                OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, Var_Error_Code);
            }
        }

        //11.6 Check whether the solved coverage amount is at or below the product minimum
        if (Var_TargetSolveTypeKey == IllustRevisionReasonTermRider || Var_TargetSolveTypeKey == IllustRevisionReasonPS)
        {
            // A true value already stored in the output is taken as is; the minimum test below
            // runs only when it is false, and its result stays in this local.
            bool Var_SolvedAmountBelowProductMinimum = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedAmountBelowProductMinimumKey")); //SolvedAmountBelowProductMinimumKey
            //(IF (SolvedAmountBelowProductMinimumKey = FALSE)
            if (Var_SolvedAmountBelowProductMinimum == False)
            {
                // Var_MinWithdrawalAmt holds the minimum coverage amount from the solve data.
                double Var_MinWithdrawalAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey")); //MinCovAmtKey
                double Var_SolvedCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedCoverageAmountKey")); //SolvedCoverageAmountKey (Output)
                bool Var_LapseFlg = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey")); //LapseFlagKey
                //set SolvedAmountBelowProductMinimumKey to (IF (SolvedCoverageAmountKey < MinWithdrawalAmt OR (SolvedCoverageAmount = MinWithdrawalAmt AND LapseFlg = TRUE))
                if (Var_SolvedCoverageAmount < Var_MinWithdrawalAmt || Var_SolvedCoverageAmount == Var_MinWithdrawalAmt && Var_LapseFlg == True)
                {
                    Var_SolvedAmountBelowProductMinimum = True;
                }
            }

            if (Var_SolvedAmountBelowProductMinimum == True)
            {
                // The coverage branch and the withdrawal/loan branch test disjoint solve types, so
                // at most one of N126 and N131 is raised per call.
                Var_Error_Code = "N131"; //set Error_Code to "N131")
                OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, Var_Error_Code);
            }
        }

        //c. General Check - Make sure that solve is for all the years so system is NOT causing a lapse in an unintended year (beyond generally accepted lapse flag behavior). Also check according to the specific Primary Solve type stored here as TargetSolveTypeKey.
        //Where a withdrawal or a loan is requested the code checks the yearly arrays for requested amounts that exceed the available amounts and triggers a W Error.
        if (Var_PrevSolveWTriggered == False)
        {
            // These two years are loaded only here, and the type checks below run only when the
            // flag was false here, so they never see the initial zeros.
            Var_LastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey")); //LastIllustratedYearKey
            Var_SolvePeriodStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey")); //SolvePeriodStartYearKey
            // Example: a solve period starting in year 5 while the illustration stopped after year
            // 3 fails before any type-specific check.
            if (Var_LastIllustratedYear < Var_SolvePeriodStartYear) //(IF (LastIllustratedYearKey < SolvePeriodStartYearKey)
            {
                Var_PrevSolveWTriggered = True; //TRUE
            }
        }

        if (Var_PrevSolveWTriggered == False)
        {
            // For the two target-value solve types, the target year must have been illustrated
            // before its value is compared with the target amount.
            if (Var_TargetSolveTypeKey == ValDispUseLapseFlagDft || Var_TargetSolveTypeKey == ValDispForceNotLapse)
            {
                // SolveTargetYearKey is read into Var_SolveTimeout and used as a 1-based policy
                // year.
                int Var_SolveTimeout = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetYearKey")); //SolveTargetYearKey
                if (Var_LastIllustratedYear < Var_SolveTimeout)
                {
                    Var_PrevSolveWTriggered = True;
                }

                // The exact complement of the test above, so the value comparison runs only when
                // the target year lies within the illustrated years.
                if (!(Var_LastIllustratedYear < Var_SolveTimeout))
                {
                    double Var_TestAmt1 = 0;
                    // The lapse-flag-default type tests YearlyPreTaxCSVArrayKey; the
                    // force-not-lapse type tests YearlyPolicyDeathBenefitArrayKey.
                    if (Var_TargetSolveTypeKey == ValDispUseLapseFlagDft)
                    {
                        List<double?> TestArray1 = new List<double?>(AsHelper.ToInt(0));
                        TestArray1.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                        TestArray1 = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
                        // Years are 1-based and array cells 0-based, so target year 10 reads cell
                        // 9.
                        Var_TestAmt1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(TestArray1, Var_SolveTimeout - 1)); //at (TestArray1 index SolveTargetYearKey)
                    }

                    if (Var_TargetSolveTypeKey == ValDispForceNotLapse)
                    {
                        List<double?> DeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
                        DeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                        DeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey");
                        Var_TestAmt1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(DeathBenefitArray, Var_SolveTimeout - 1)); //at (DeathBenefitArray index SolveTargetYearKey)
                    }

                    double Var_SolveTargetValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetAmountKey")); //SolveTargetAmountKey
                    // Example: target 50000 and a year value of 48000 fails; 50000 or more passes.
                    if (Var_TestAmt1 < Var_SolveTargetValue)
                    {
                        Var_PrevSolveWTriggered = True;
                    }
                }
            }

            // For the DebugOutLevelIssue301 type, any positive yearly or monthly service account
            // balance within the solve period fails the solve.
            if (Var_TargetSolveTypeKey == DebugOutLevelIssue301)
            {
                int Var_DataEndYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey")); //SolvePeriodEndYearKey
                // Counts years from the solve start to whichever ends first, the illustration or
                // the solve period. Example: start 5, end 20, last illustrated 15 gives 15 - 5 + 1
                // = 11 years.
                int Var_LastDataCellNo = AsHelper.MinOf(Var_LastIllustratedYear, Var_DataEndYear) - Var_SolvePeriodStartYear + 1;
                // Number of monthly cells scanned: 11 years give 11 * 12 - 12 = 120 months,
                // counted from the first month of the start year.
                int Var_LDLasMonthCellNo = (Var_LastDataCellNo) * 12 - 12;
                List<double?> YearlyServiceAccountArray = new List<double?>(AsHelper.ToInt(0));
                YearlyServiceAccountArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                YearlyServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
                //YearlyServiceAccountArrayKey
                for (int i = 0; i < Var_LastDataCellNo; i++)
                {
                    int AryCellNo = i;
                    // Start year 5 with i = 0 reads cell 4, the 0-based cell of year 5.
                    int YearNo = Var_SolvePeriodStartYear + AryCellNo - 1;
                    double Var_BalCell = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyServiceAccountArray, YearNo)); //at (YearlyServiceAccountArray index YearNo)
                    if (Var_BalCell > Zero)
                    {
                        Var_PrevSolveWTriggered = True;
                        break;
                    }
                }

                // The monthly scan runs only when no yearly balance was positive.
                if (Var_PrevSolveWTriggered == False)
                {
                    List<double?> MonthlyServiceAccountArray = new List<double?>(AsHelper.ToInt(0));
                    MonthlyServiceAccountArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                    MonthlyServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
                    //MonthlyServiceAccountArrayKey
                    for (int i = 0; i < Var_LDLasMonthCellNo; i++)
                    {
                        int AryCellNo = i;
                        // The monthly index starts at (start year - 1) * 12. Example: start year 5
                        // begins at cell 48.
                        int YearNo = (Var_SolvePeriodStartYear - 1) * 12 + AryCellNo;
                        double Var_BalCell = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyServiceAccountArray, YearNo)); //at (MonthlyServiceAccountArray index YearNo)
                        if (Var_BalCell > Zero)
                        {
                            Var_PrevSolveWTriggered = True;
                            break;
                        }
                    }
                }
            }

            // For this type any lapse fails the solve.
            if (Var_TargetSolveTypeKey == DebugOutLevelTransfer341)
            {
                bool Var_LapseFlg = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey")); //LapseFlagKey
                if (Var_LapseFlg == True)
                {
                    Var_PrevSolveWTriggered = True;
                }
            }

            // For withdrawal solves, each year in the solve period compares the requested amount
            // with the amount in YearlyPreTaxWithdrawalsArrayKey; a smaller amount there in any
            // year fails.
            if (Var_TargetSolveTypeKey == IllustRevisionReasonWD)
            {
                int Var_DataEndYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey")); //SolvePeriodEndYearKey
                int Var_LastDataCellNo = AsHelper.MinOf(Var_LastIllustratedYear, Var_DataEndYear) - Var_SolvePeriodStartYear + 1;
                List<double?> YearlyRequestedPreTaxWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
                YearlyRequestedPreTaxWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                YearlyRequestedPreTaxWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
                //YearlyRequestedPreTaxWithdrawalsArrayKey
                List<double?> YearlyPreTaxWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
                YearlyPreTaxWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                YearlyPreTaxWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
                //YearlyPreTaxWithdrawalsArrayKey
                for (int i = 0; i < Var_LastDataCellNo; i++)
                {
                    int AryCellNo = i;
                    int YearNo = (Var_SolvePeriodStartYear - 1) + AryCellNo;
                    double ReqAmtCell = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyRequestedPreTaxWithdrawalsArray, YearNo)); //at (YearlyRequestedPreTaxWithdrawalsArray index YearNo)
                    double MaxAmtCell = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPreTaxWithdrawalsArray, YearNo)); //at (YearlyPreTaxWithdrawalsArray index YearNo)
                    // Example: requested 10000 with 8000 in the withdrawals array fails; equal
                    // amounts pass.
                    if (MaxAmtCell < ReqAmtCell)
                    {
                        Var_PrevSolveWTriggered = True;
                        break;
                    }
                }

                bool Var_LapseFlagCO = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey")); //LapseFlagKey
                double Var_TestWDOut = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedWDLoanAmountKey")); //SolvedWDLoanAmountKey
                // Independently of the yearly scan, a lapse together with a positive solved amount
                // also fails.
                if (Var_LapseFlagCO == True && Var_TestWDOut > Zero)
                {
                    Var_PrevSolveWTriggered = True;
                }
            }

            // Same checks as the withdrawal block, using the requested and actual yearly loan
            // arrays.
            if (Var_TargetSolveTypeKey == IllustRevisionReasonLoan)
            {
                int Var_DataEndYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey")); //SolvePeriodEndYearKey
                int Var_LastDataCellNo = AsHelper.MinOf(Var_LastIllustratedYear, Var_DataEndYear) - Var_SolvePeriodStartYear + 1;
                List<double?> YearlyRequestedPreTaxLoansArray = new List<double?>(AsHelper.ToInt(0));
                YearlyRequestedPreTaxLoansArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                YearlyRequestedPreTaxLoansArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
                //YearlyRequestedPreTaxLoansArrayKey
                List<double?> YearlyLoansArray = new List<double?>(AsHelper.ToInt(0));
                YearlyLoansArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                YearlyLoansArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansArrayKey");
                //YearlyLoansArrayKey
                for (int i = 0; i < Var_LastDataCellNo; i++)
                {
                    int AryCellNo = i;
                    int YearNo = (Var_SolvePeriodStartYear - 1) + AryCellNo;
                    double ReqAmtCell = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyRequestedPreTaxLoansArray, YearNo)); //at (YearlyRequestedPreTaxLoansArray index YearNo)
                    double MaxAmtCell = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyLoansArray, YearNo)); //at (YearlyLoansArray index YearNo)
                    if (MaxAmtCell < ReqAmtCell)
                    {
                        Var_PrevSolveWTriggered = True;
                        break;
                    }
                }

                bool Var_LapseFlagCO = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey")); //LapseFlagKey
                double Var_TestWDOut = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedWDLoanAmountKey")); //SolvedWDLoanAmountKey
                if (Var_LapseFlagCO == True && Var_TestWDOut > Zero)
                {
                    Var_PrevSolveWTriggered = True;
                }
            }
        }

        // A single W132 is raised however many general checks failed.
        if (Var_PrevSolveWTriggered == True)
        {
            Var_Error_Code = "W132"; //set Error_Code to "W132")
            OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, Var_Error_Code);
        }

        // Returns the collection as last returned by a trigger call, or the input when no code
        // fired.
        return OutputArraysCollection;
		}
	}
}
