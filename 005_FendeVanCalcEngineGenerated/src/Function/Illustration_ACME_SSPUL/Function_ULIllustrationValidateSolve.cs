/*
 * Checks a solve result and the illustration arrays it produced against the request in
 * SolveForDataCollection and the minimums in ProductCalculationRulesMap, raising message codes
 * through Function_ULIllustrationTriggerValidation. The solve type read from TargetSolveTypeKey
 * selects which checks apply. Two independent checks run first: the String_TargetWDS and
 * String_TargetLNS types can raise N126, and the String_TargetSV and String_TargetSSV types can
 * raise N131. A single failure flag, seeded from FailedSolveFlagKey, then passes through a chain
 * of checks. Each check runs only while the flag is still false and can only set it, so the first
 * failing check ends the chain, and a true flag raises W132. Each trigger call's returned
 * collection replaces the current one.
 */
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Drive the validation that determines the solved amount is valid.
    /// </summary>
    public static class Function_ULIllustrationValidateSolve
    {
        /// <summary>
        /// Resolved once from the shared Ninject kernel when the class is first used and reused by
        /// every call; every lookup and conversion below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Validates the solved amount for the requested solve type and triggers
        /// the matching validation messages on the output arrays collection.
        /// </summary>
        /// <param name="illusCtx">Illustration context.</param>
        /// <param name="ProductCalculationRulesMap">ProductCalculationRulesMap.</param>
        /// <param name="SolveForDataCollection">SolveForDataCollection.</param>
        /// <param name="OutputArraysCollection">OutputArraysCollection.</param>
        /// <returns>The output arrays collection.</returns>
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ProductCalculationRulesMap, System.Collections.Generic.Dictionary<string, object> SolveForDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
        {
            double Double_Max = AsHelper.ToDouble(999999999999L);
            int Integer_One = AsHelper.ToInt(1);
            double Double_One = AsHelper.ToDouble(1);
            double Double_Zero = AsHelper.ToDouble(0);
            int Integer_Zero = AsHelper.ToInt(0);
            int Integer_NegOne = AsHelper.ToInt(-1);
            double Double_NegOne = AsHelper.ToDouble(-1);
            string String_CHECKED = "CHECKED";
            string String_UNCHECKED = "UNCHECKED";
            bool Boolean_True = AsHelper.ToBool(true);
            bool Boolean_False = AsHelper.ToBool(false);
            string String_LookUp01 = "01";
            string String_LookUp00 = "00";
            int Integer_OneZeroZeroZero = AsHelper.ToInt(1);
            int Integer_ZeroZeroZero = AsHelper.ToInt(0);
            string String_NotApplicable = "NA";
            double Double_Pi = AsHelper.ToDouble(3.141592);
            int Integer_Two = AsHelper.ToInt(2);
            string String_LookUp01_1 = "01";
            string String_LookUp01_2 = "02";
            string String_LookUp01_3 = "01";
            string String_LookUp01_4 = "02";
            string String_LookUp01_5 = "01";
            string String_LookUp01_6 = "03";
            string String_LookUp01_7 = "01";
            string String_LookUp01_8 = "12";
            string String_TargetT10 = "T10";
            string String_TargetT10RPB = "T10RPB";
            string String_TargetT15 = "T15";
            string String_TargetT20 = "T20";
            string String_TargetT30 = "T30";
            string String_LookUp01_9 = "01";
            string String_LookUp01_10 = "02";
            string String_LookUp01_11 = "03";
            string String_LookUp01_12 = "01";
            string String_LookUp01_13 = "03";
            string String_LookUp01_14 = "02";
            string String_LookUp01_15 = "04";
            string String_LookUp01_16 = "37";
            string String_LookUp01_17 = "01";
            string String_LookUp01_18 = "35";
            string String_LookUp01_19 = "20";
            string String_LookUp00_1 = "07";
            string String_LookUp00_2 = "00";
            string String_LookUp01_20 = "01";
            string String_LookUp01_21 = "02";
            string String_LookUp01_22 = "01";
            string String_LookUp01_23 = "02";
            string String_LookUp00_3 = "00";
            string String_LookUp01_24 = "11";
            string String_LookUp01_25 = "10";
            string String_LookUp01_26 = "79";
            string String_LookUp01_27 = "01";
            string String_LookUp01_28 = "04";
            string String_LookUp01_29 = "71";
            string String_LookUp01_30 = "34";
            string String_LookUp01_31 = "01";
            string String_LookUp01_32 = "02";
            string String_LookUp01_33 = "03";
            string String_LookUp01_34 = "04";
            string String_LookUp01_35 = "01";
            string String_LookUp01_36 = "02";
            string String_LookUp01_37 = "34";
            string String_LookUp01_38 = "300";
            string String_LookUp01_39 = "341";
            string String_LookUp01_40 = "301";
            string String_LookUp01_41 = "340";
            string String_LookUp01_42 = "701";
            string String_LookUp01_43 = "700";
            string String_LookUp01_44 = "3401";
            string String_LookUp01_45 = "3402";
            string String_LookUp01_46 = "3403";
            // Solve type codes matched against TargetSolveTypeKey. String_TargetWD and
            // String_TargetDB share the target-year check, String_TargetWDS and String_TargetLNS
            // have both a minimum check and a shortfall check, and String_TargetSV and
            // String_TargetSSV share the coverage-minimum check.
            string String_TargetWD = "131";
            string String_TargetDB = "137";
            string String_TargetWDS = "520";
            string String_TargetLNS = "530";
            string String_TargetSV = "701";
            string String_TargetSSV = "700";
            string String_LookUp01_47 = "01";
            string String_LookUp01_48 = "02";
            string String_LookUp01_49 = "01";
            string String_LookUp01_50 = "02";
            string String_LookUp01_51 = "03";
            string String_LookUp01_52 = "01";
            string String_LookUp01_53 = "02";
            string String_LookUp01_54 = "01";
            string String_LookUp01_55 = "02";
            string String_LookUp01_56 = "03";
            string String_LookUp01_57 = "04";
            string String_LookUp01_58 = "05";
            string String_LookUp01_59 = "01";
            string String_LookUp01_60 = "02";
            string String_LookUp01_61 = "03";
            string String_LookUp01_62 = "04";
            string String_LookUp01_63 = "22";
            string String_LookUp01_64 = "34";
            string String_LookUp01_65 = "75";
            string String_LookUp01_66 = "76";
            string String_LookUp01_67 = "77";
            string String_LookUp01_68 = "78";
            string String_LookUp01_69 = "08";
            string String_LookUp01_70 = "80";
            string String_LookUp01_71 = "01";
            string String_LookUp01_72 = "02";
            int Integer_Three = AsHelper.ToInt(3);
            int Integer_One_2 = AsHelper.ToInt(1);
            int Integer_Two_2 = AsHelper.ToInt(2);
            string String_TargetSolveTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            string String_TargetSolveSubTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey"));
            // Failure flag carried through the whole method. It starts from the stored failure
            // flag, any check below can set it, and it is tested last to raise W132.
            System.Boolean Boolean_TRUE = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "FailedSolveFlagKey"));
            // Minimum check for String_TargetWDS and String_TargetLNS. Both read the same
            // SolvedWDLoanAmountKey entry and compare it with the product's withdrawal or loan
            // minimum respectively.
            if (String_TargetSolveTypeKey == String_TargetWDS || String_TargetSolveTypeKey == String_TargetLNS)
            {
                System.Boolean Boolean_Warning = Boolean_False;
                double DoubleValue_SolvedAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedWDLoanAmountKey"));
                if (String_TargetSolveTypeKey == String_TargetWDS)
                {
                    double DoubleValue_MinimumWithdrawalFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "MinimumWithdrawalFromMap"));
                    if (DoubleValue_SolvedAmount < DoubleValue_MinimumWithdrawalFromMap)
                    {
                        Boolean_Warning = Boolean_True;
                    }
                }

                if (String_TargetSolveTypeKey == String_TargetLNS)
                {
                    double DoubleValue_MinimumLoanFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "MinimumLoanFromMap"));
                    if (DoubleValue_SolvedAmount < DoubleValue_MinimumLoanFromMap)
                    {
                        Boolean_Warning = Boolean_True;
                    }
                }

                // N126 is raised on a shortfall or when the solve had already failed. A failed
                // solve of these types therefore raises N126 here and, because the failure flag
                // stays true, W132 at the end.
                if (Boolean_Warning == Boolean_True || Boolean_TRUE == Boolean_True)
                {
                    System.String String_N126 = "N126";
                    OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, String_N126);
                }
            }

            // A below-minimum flag already stored under SolvedAmountBelowProductMinimumKey is kept
            // as is. The solved coverage is compared with MinCovAmtKey only when that flag is
            // false.
            if (String_TargetSolveTypeKey == String_TargetSV || String_TargetSolveTypeKey == String_TargetSSV)
            {
                System.Boolean Boolean_SolvedAmountBelowProductMinimumFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedAmountBelowProductMinimumKey"));
                if (Boolean_SolvedAmountBelowProductMinimumFlag == Boolean_False)
                {
                    double Double_MinCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
                    double Double_SolvedCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedCoverageAmountKey"));
                    System.Boolean Boolean_LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
                    // Equality counts as below the minimum only together with LapseFlagKey: a
                    // minimum of 50000 and a solved 50000 raise N131 when LapseFlagKey is true,
                    // but not when it is false.
                    if (Double_SolvedCoverageAmount < Double_MinCoverageAmount || (Double_SolvedCoverageAmount == Double_MinCoverageAmount && Boolean_LapseFlag == Boolean_True))
                    {
                        Boolean_SolvedAmountBelowProductMinimumFlag = Boolean_True;
                    }
                }

                if (Boolean_SolvedAmountBelowProductMinimumFlag == Boolean_True)
                {
                    System.String String_N131 = "N131";
                    OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, String_N131);
                }
            }

            // Both years stay zero unless the next block runs. Every later check also needs the
            // failure flag to be false, and the flag is never reset once set, so reaching those
            // checks means this block ran and loaded both values.
            int Int_LastIllustratedYear = Integer_Zero;
            int Int_SolvePeriodStartYear = Integer_Zero;
            if (Boolean_TRUE == Boolean_False)
            {
                // LastIllustratedYearKey comes from the illustration output and
                // SolvePeriodStartYearKey from the solve request.
                Int_LastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
                Int_SolvePeriodStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                // An illustration that ends before the solve period starts fails the solve.
                if (Int_LastIllustratedYear < Int_SolvePeriodStartYear)
                {
                    Boolean_TRUE = Boolean_True;
                }
            }

            if (Boolean_TRUE == Boolean_False)
            {
                // For String_TargetWD and String_TargetDB, the illustration must reach the solve
                // target year, and the yearly value in that year must reach SolveTargetAmountKey.
                // The two year conditions are opposites, so exactly one applies.
                if (String_TargetSolveTypeKey == String_TargetWD || String_TargetSolveTypeKey == String_TargetDB)
                {
                    int Int_SolveTargetYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetYearKey"));
                    if (Int_LastIllustratedYear < Int_SolveTargetYear)
                    {
                        Boolean_TRUE = Boolean_True;
                    }

                    if (Int_LastIllustratedYear >= Int_SolveTargetYear)
                    {
                        System.Double Double_SolveTargetValue = Double_Zero;
                        if (String_TargetSolveTypeKey == String_TargetWD)
                        {
                            System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyPreTaxCSVArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                            ListOfDoubleNullable_YearlyPreTaxCSVArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                            // The empty list is replaced by the one stored under the key. The
                            // explicit cast throws InvalidCastException if that object is not a
                            // List<double?>.
                            ListOfDoubleNullable_YearlyPreTaxCSVArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
                            // Year N sits at index N - 1, so target year 10 reads index 9.
                            Double_SolveTargetValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyPreTaxCSVArray, Int_SolveTargetYear - 1));
                        }

                        if (String_TargetSolveTypeKey == String_TargetDB)
                        {
                            System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyPolicyDeathBenefitArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                            ListOfDoubleNullable_YearlyPolicyDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                            ListOfDoubleNullable_YearlyPolicyDeathBenefitArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey");
                            Double_SolveTargetValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyPolicyDeathBenefitArray, Int_SolveTargetYear - 1));
                        }

                        System.Double Double_MinimumReachAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetAmountKey"));
                        // Falling short of the target amount in the target year fails the solve;
                        // an equal value passes.
                        if (Double_SolveTargetValue < Double_MinimumReachAmount)
                        {
                            Boolean_TRUE = Boolean_True;
                        }
                    }
                }
            }

            if (Boolean_TRUE == Boolean_False)
            {
                // Solve type String_LookUp01_40 fails if any service account value in the solve
                // period is above zero. Yearly values are checked first, and monthly values only
                // if no yearly value fails.
                if (String_TargetSolveTypeKey == String_LookUp01_40)
                {
                    int Int_SolveEndYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                    // Years checked run from the start year to the earlier of the last illustrated
                    // year and the solve end year. With start 5, end 20 and last illustrated 30,
                    // the count is 20 - 5 + 1 = 16 years at positions 4 to 19. If the end year
                    // precedes the start year, the count is zero or less and neither loop runs.
                    int Int_EndingYearToValidate = AsHelper.MinOf(Int_LastIllustratedYear, Int_SolveEndYear) - Int_SolvePeriodStartYear + Integer_One;
                    // Number of monthly entries to scan. Sixteen years gives 16 * 12 - 12 = 180,
                    // so with start year 5 the monthly loop reads indices 48 through 227.
                    int Int_EndingMonthOffsetForArray = Int_EndingYearToValidate * 12 - 12;
                    System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    ListOfDoubleNullable_YearlyServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                    ListOfDoubleNullable_YearlyServiceAccountArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
                    for (int intLoop = 0; intLoop < Int_EndingYearToValidate; intLoop++)
                    {
                        int Int_LoopDivider = intLoop;
                        int Int_DataVectorPosition = Int_SolvePeriodStartYear + Int_LoopDivider - Integer_One;
                        System.Double Double_ServiceFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyServiceAccountArray, Int_DataVectorPosition));
                        // Only a strictly positive value fails; zero and negative values pass. The
                        // break stops the scan at the first failing value.
                        if (Double_ServiceFundValue > Double_Zero)
                        {
                            Boolean_TRUE = Boolean_True;
                            break;
                        }
                    }

                    if (Boolean_TRUE == Boolean_False)
                    {
                        System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_MonthlyServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                        ListOfDoubleNullable_MonthlyServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                        ListOfDoubleNullable_MonthlyServiceAccountArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
                        for (int intmLoop = 0; intmLoop < Int_EndingMonthOffsetForArray; intmLoop++)
                        {
                            int Int_mLoopDivider = intmLoop;
                            // Monthly index is the start year less one, times 12, plus the month
                            // offset. Start year 5 begins at index 48.
                            int Int_MonthDataVectorPosition = (Int_SolvePeriodStartYear - Integer_One) * 12 + Int_mLoopDivider;
                            System.Double Double_ServiceFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_MonthlyServiceAccountArray, Int_MonthDataVectorPosition));
                            if (Double_ServiceFundValue > Double_Zero)
                            {
                                Boolean_TRUE = Boolean_True;
                                break;
                            }
                        }
                    }
                }
            }

            if (Boolean_TRUE == Boolean_False)
            {
                // Solve type String_LookUp01_39 fails only when LapseFlagKey is set.
                if (String_TargetSolveTypeKey == String_LookUp01_39)
                {
                    System.Boolean Boolean_LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
                    if (Boolean_LapseFlag == Boolean_True)
                    {
                        Boolean_TRUE = Boolean_True;
                    }
                }
            }

            if (Boolean_TRUE == Boolean_False)
            {
                // For String_TargetWDS, every year in the checked range must have taken at least
                // the requested withdrawal. A lapse with a positive solved amount also fails, even
                // when no year fell short.
                if (String_TargetSolveTypeKey == String_TargetWDS)
                {
                    int Int_SolveEndYear_2 = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                    // Same year count as the String_LookUp01_40 check. Position start year - 1 + i
                    // puts start year 5 at index 4.
                    int Int_EndingYearToValidate_2 = AsHelper.MinOf(Int_LastIllustratedYear, Int_SolveEndYear_2) - Int_SolvePeriodStartYear + Integer_One;
                    System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyRequestedPreTaxWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    ListOfDoubleNullable_YearlyRequestedPreTaxWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                    ListOfDoubleNullable_YearlyRequestedPreTaxWithdrawalsArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
                    System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyPreTaxWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    ListOfDoubleNullable_YearlyPreTaxWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                    ListOfDoubleNullable_YearlyPreTaxWithdrawalsArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
                    for (int intLoop = 0; intLoop < Int_EndingYearToValidate_2; intLoop++)
                    {
                        int Int_LoopDivider = intLoop;
                        Int_LoopDivider = Int_SolvePeriodStartYear - Integer_One + Int_LoopDivider;
                        System.Double Double_RequestedWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyRequestedPreTaxWithdrawalsArray, Int_LoopDivider));
                        System.Double Double_WithdrawalTaken = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyPreTaxWithdrawalsArray, Int_LoopDivider));
                        // Taking less than requested in any year fails; taking the requested
                        // amount or more passes.
                        if (Double_WithdrawalTaken < Double_RequestedWithdrawal)
                        {
                            Boolean_TRUE = Boolean_True;
                            break;
                        }
                    }

                    System.Boolean Boolean_LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
                    System.Double Double_SolvedWithdrawalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedWDLoanAmountKey"));
                    // A lapse fails the solve only with a positive solved amount; a lapse with a
                    // solved amount of zero passes this test.
                    if (Boolean_LapseFlag == Boolean_True && Double_SolvedWithdrawalAmount > Double_Zero)
                    {
                        Boolean_TRUE = Boolean_True;
                    }
                }
            }

            if (Boolean_TRUE == Boolean_False)
            {
                // Mirrors the withdrawal check for String_TargetLNS, comparing requested loans
                // with the loans taken under YearlyLoansArrayKey year by year from the same start
                // position.
                if (String_TargetSolveTypeKey == String_TargetLNS)
                {
                    int Int_SolveEndYear_3 = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                    int Int_EndingYearToValidate_3 = AsHelper.MinOf(Int_LastIllustratedYear, Int_SolveEndYear_3) - Int_SolvePeriodStartYear + Integer_One;
                    System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyRequestedPreTaxLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    ListOfDoubleNullable_YearlyRequestedPreTaxLoansArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                    ListOfDoubleNullable_YearlyRequestedPreTaxLoansArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
                    System.Collections.Generic.List<System.Nullable<double>> ListOfDoubleNullable_YearlyPreTaxLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    ListOfDoubleNullable_YearlyPreTaxLoansArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                    ListOfDoubleNullable_YearlyPreTaxLoansArray = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansArrayKey");
                    for (int intLoop = 0; intLoop < Int_EndingYearToValidate_3; intLoop++)
                    {
                        int Int_LoopDivider = intLoop;
                        Int_LoopDivider = Int_SolvePeriodStartYear - Integer_One + Int_LoopDivider;
                        System.Double Double_RequestedLoanAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyRequestedPreTaxLoansArray, Int_LoopDivider));
                        System.Double Double_LoanAmountTaken = AsHelper.ToDouble(AsHelper.ItemAtIndex(ListOfDoubleNullable_YearlyPreTaxLoansArray, Int_LoopDivider));
                        if (Double_LoanAmountTaken < Double_RequestedLoanAmount)
                        {
                            Boolean_TRUE = Boolean_True;
                            break;
                        }
                    }

                    System.Boolean Boolean_LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
                    System.Double Double_SolvedLoanAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "SolvedWDLoanAmountKey"));
                    // As with withdrawals, a lapse counts only when the solved loan amount is
                    // above zero.
                    if (Boolean_LapseFlag == Boolean_True && Double_SolvedLoanAmount > Double_Zero)
                    {
                        Boolean_TRUE = Boolean_True;
                    }
                }
            }

            // Raised at most once, whichever check set the flag, including a failure flag stored
            // before this method ran.
            if (Boolean_TRUE == Boolean_True)
            {
                System.String String_W132 = "W132";
                OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, String_W132);
            }

            // Returns the collection from the last trigger call, or the one passed in if no
            // message was raised.
            return OutputArraysCollection;
        }

    }
}
