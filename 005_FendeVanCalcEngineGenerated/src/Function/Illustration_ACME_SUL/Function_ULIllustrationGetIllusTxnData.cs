/*
 * Turns an illustration request's transactions into per-month input arrays and solve settings,
 * placing each value at a month offset from the illustration start. Execute first fills
 * InputArraysCollection with default arrays of iMonthsToIllustrate entries, per-segment COI switch
 * and override keys, and one fund-rate array per illustration basis. It then walks the first
 * request's transactions that match the request GUID and start inside the illustration window,
 * dispatching on PrimaryType and SecondaryType to fill arrays or create SolveForDataCollection_
 * entries. A second pass, run only after a scheduled deposit solve, copies solve-target values
 * into that deposit's entry.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Tools.Interface;
    using Ninject;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds no per-call state besides the shared helper below; each call to Execute builds its
    /// working lists and dictionaries afresh and writes its results into the dictionary it is
    /// given.
    /// </summary>
    public static class Function_ULIllustrationGetIllusTxnData
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialized, and then
        /// shared by every call to Execute; most conversions, property reads, keyed lookups and
        /// collection writes in the method go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        #region Generated Code

        /// <summary>
        /// Reads MonthsToIllustrateKey, YearsToIllustrateKey, IllustrationStartDateKey and
        /// IllustrationRequestGUIDKey from IllustrationInputDataCollection. It adds
        /// InputArraysCollectionKey to that same dictionary, plus IllustratePolicyKey when no
        /// transaction matched the request, and returns the dictionary. illusCtx.Policy must have
        /// at least one illustration request, because First() is called on IllustrationRequests and
        /// throws on an empty sequence.
        /// </summary>
        public static Dictionary<string, object> Execute(
        FendeVan.Engine.Library.IllustrationContext illusCtx,
        Dictionary<string, object> IllustrationInputDataCollection)
        {
            // Every working variable is declared and defaulted up front. Lists and dictionaries
            // defaulted here are replaced before they are used, but scalars such as pString,
            // sTaxFitStrategy, sSolveMode, iMonthsApply and the two intervals are not reset per
            // transaction, so they carry values from one transaction to the next.
            string PolicyKey = string.Empty;
            Int32 One = 0;
            double OneDecimal = 0;
            double ZeroDecimal = 0;
            Int32 Zero = 0;
            bool bChecked = false;
            bool bUnChecked = false;
            Int32 iTriggerOn = 0;
            Int32 iTriggerOff = 0;
            string NA = string.Empty;
            string PRI_TYPE_DEATH_BENEFIT = string.Empty;
            string PRI_TYPE_TAX = string.Empty;
            string PRI_TYPE_DEPOSIT = string.Empty;
            string PRI_TYPE_LUMP_SUM = string.Empty;
            string PRI_TYPE_WITHDRAWAL_LOAN = string.Empty;
            string PRI_TYPE_POLICY_ACTION = string.Empty;
            string PRI_TYPE_FUND = string.Empty;
            string PRI_TYPE_SOLVE_TARGETS = string.Empty;
            string PRI_TYPE_TAX_FIT = string.Empty;
            string PRI_TYPE_RATE_OVERRIDES = string.Empty;
            string STR_TYPE_DB_FIXED_AMOUNT = string.Empty;
            string STR_TYPE_DB_FIXED_INCREASE_PCT = string.Empty;
            string STR_TYPE_DB_PERCENT_OF_PREMIUM = string.Empty;
            string STR_TYPE_DB_PERCENT_OF_FUND = string.Empty;
            string STR_TYPE_DB_OPTION5 = string.Empty;
            string STR_TYPE_MARGINAL_TAX_RATE = string.Empty;
            string STR_TYPE_SCHEDULED = string.Empty;
            string STR_TYPE_PIT_SOLVE = string.Empty;
            string STR_TYPE_PIT_SOLVE_PREMIUM = string.Empty;
            string STR_TYPE_TARGET_SOLVE = string.Empty;
            string STR_TYPE_TARGET_SOLVE_PREMIUM = string.Empty;
            string STR_TYPE_DURATION_SOLVE = string.Empty;
            string STR_TYPE_LUMP_SUM = string.Empty;
            string STR_TYPE_WDS = string.Empty;
            string STR_TYPE_LOAN = string.Empty;
            string STR_TYPE_LOAN_INTREST_RATE = string.Empty;
            string STR_TYPE_WD_SOLVE = string.Empty;
            string STR_TYPE_LOAN_SOLVE = string.Empty;
            string STR_TYPE_FUND_VALUE = string.Empty;
            string STR_TYPE_TAXFIT_NON_MEC = string.Empty;
            string STR_TYPE_TAXFIT_MEC = string.Empty;
            string STR_TYPE_TAXFIT_MEC_AND_NON_MEC = string.Empty;
            string STR_TYPE_SOLVE_CSV = string.Empty;
            string STR_TYPE_SOLVE_TSV = string.Empty;
            string STR_TYPE_LIMPAY_10 = string.Empty;
            string STR_TYPE_LIMPAY_15 = string.Empty;
            string STR_TYPE_LIMPAY_20 = string.Empty;
            string STR_TYPE_LEVEL = string.Empty;
            string STR_TYPE_COVERAGE_SOLVE = string.Empty;
            string STR_TYPE_COVERAGE_SOLVE_PREMIUM = string.Empty;
            string STR_TYPE_COI_RATE_OVERRIDE = string.Empty;
            string STR_TYPE_COI_PERCENT_OVERRIDE = string.Empty;
            string STR_TYPE_COMMISSION_RATE = string.Empty;
            string STR_TYPE_DURATION_SOLVE_PIT = string.Empty;
            string STR_TYPE_LOAN_BASIS_AMOUNT = string.Empty;
            string STR_TYPE_LOAN_BASIS_PERCENT = string.Empty;
            string SUPPL_TYPE_NONE = string.Empty;
            string SUPPL_TYPE_SOLVE = string.Empty;
            string STR_TYPE_ANNUAL_MODE = string.Empty;
            string STR_TYPE_MONTHLY_MODE = string.Empty;
            string DB_OPTION_1 = string.Empty;
            string DB_OPTION_2 = string.Empty;
            string DB_OPTION_3 = string.Empty;
            string DB_OPTION_4 = string.Empty;
            string DB_OPTION_5 = string.Empty;
            string TaxFitNonMecStrategyTable = string.Empty;
            string TaxFitMecStrategyTable = string.Empty;
            string TaxFitMecAndNonMecStrategyTable = string.Empty;
            string UL_PRODUCT_CODE = string.Empty;
            string STR_TYPE_MODE_ADVANCE = string.Empty;
            string STR_TYPE_MODE_ARREAR = string.Empty;
            Int32 iMonthsToIllustrate = 0;
            Dictionary<string, object> InputArraysCollection = new Dictionary<string, object>();
            List<string> PITSolveTypeArray = new List<string>();
            List<string> SolveForDataGUIDArray = new List<string>();
            bool IllustratePolicy = false;
            object item = null;
            string PolicyGUID = string.Empty;
            string ProductType = string.Empty;
            string SegmentGUID = string.Empty;
            string sArrayKey = string.Empty;
            List<string> COITypeSwitchArray = new List<string>();
            string COITypeSwitchKey = string.Empty;
            string COITypeSwitchMonthKey = string.Empty;
            string COITypeSwitchYearKey = string.Empty;
            List<string> DeathBenefitOptionArray = new List<string>();
            List<string> TaxFitStrategyArray = new List<string>();
            List<string> ScheduledWithdrawalsModeArray = new List<string>();
            List<string> ScheduledLoansModeArray = new List<string>();
            double CommissionOverrideRate = 0;
            string COIOverrideRateKey = string.Empty;
            double COIOverrideRate = 0;
            string COIOverrideTypeKey = string.Empty;
            Dictionary<string, object> FVMapping = new Dictionary<string, object>();
            string RequestGUIDKey = string.Empty;
            object IllustrationBasis = null;
            string IllustrationBasisGUIDKey = string.Empty;
            string FundValueArrayKey = string.Empty;
            string IllustrationBasisIDKey = string.Empty;
            Int32 iYearsToIllustrate = 0;
            DateTime? IllustrationDate = System.DateTime.MinValue;
            Int32 iTransactionCount = 0;
            DateTime? IllustrationStartDate = System.DateTime.MinValue;
            DateTime? IllustrationEndDate = System.DateTime.MinValue;
            object theRequest = null;
            string IllustrationTransactionGUID = string.Empty;
            string PrimaryType = string.Empty;
            string SecondaryType = string.Empty;
            string TertiaryType = string.Empty;
            double dAmount = 0;
            string SupplementalSolveType = string.Empty;
            string TransactionMode = string.Empty;
            DateTime? StartDate = System.DateTime.MinValue;
            DateTime? EndDate = System.DateTime.MinValue;
            Int32 iMonth = 0;
            Int32 iYear = 0;
            Int32 iEndMonth = 0;
            Int32 iEndYear = 0;
            Int32 iMonthsApply = 0;
            Int32 iMonthInterval = 0;
            Int32 iFirstMonthInterval = 0;
            Int32 iIntervals = 0;
            Int32 iStartMonth = 0;
            double dValue = 0;
            string pString = string.Empty;
            List<double?> DeathBenefitIndexedPctArray = new List<double?>();
            string sTaxFitStrategy = string.Empty;
            List<double?> MarginalTaxRateArray = new List<double?>();
            string sLumpSumGUIDs = string.Empty;
            List<string> LumpSumDepositGUIDArray = new List<string>();
            double dLumpSumAmount = 0;
            List<double?> LumpSumDepositAmountArray = new List<double?>();
            string sDepositGUIDs = string.Empty;
            List<string> ScheduledDepositsGUIDArray = new List<string>();
            double dDepositAmount = 0;
            List<double?> ScheduledDepositsAmountArray = new List<double?>();
            string solveGUID = string.Empty;
            Dictionary<string, object> newDictionary = new Dictionary<string, object>();
            string uIDString = string.Empty;
            string sWithdrawalGUIDs = string.Empty;
            List<string> ScheduledWithdrawalsGUIDArray = new List<string>();
            double dWithdrawalAmount = 0;
            List<double?> ScheduledWithdrawalsAmountArray = new List<double?>();
            string sSolveMode = string.Empty;
            string sLoanGUIDs = string.Empty;
            List<string> ScheduledLoansGUIDArray = new List<string>();
            double dLoanAmount = 0;
            List<double?> ScheduledLoansAmountArray = new List<double?>();
            List<double?> LoanInterestRateArray = new List<double?>();
            double dOverrideValue = 0;
            string sOverrideType = string.Empty;
            string CoverageID = string.Empty;
            List<double?> DepositsSolveArray = new List<double?>();
            List<double?> WDLoansSolveArray = new List<double?>();
            List<double?> FundValueArray = new List<double?>();
            Int32 iLoop = 0;

            // PolicyKey is the GUID of the policy being illustrated; every segment loop below
            // keeps only the segments whose PolicyGUID equals it.
            PolicyKey = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            // Numeric and flag constants: One and Zero serve as integers in month arithmetic and
            // comparisons, OneDecimal and ZeroDecimal as array fill and indicator values, bChecked
            // and bUnChecked as the two boolean states, and iTriggerOn and iTriggerOff as the 1
            // and 0 written to the solve trigger keys.
            One = AsHelper.ToInt(1);
            OneDecimal = AsHelper.ToDouble(1);
            ZeroDecimal = AsHelper.ToDouble(0);
            Zero = AsHelper.ToInt(0);
            bChecked = AsHelper.ToBool(true);
            bUnChecked = AsHelper.ToBool(false);
            iTriggerOn = AsHelper.ToInt(1);
            iTriggerOff = AsHelper.ToInt(0);
            // NA is the filler for the COI switch arrays and the withdrawal and loan mode arrays,
            // the default COI override type and switch type, and the sub type the second pass
            // writes into a deposit solve entry.
            NA = Convert.ToString("NA");
            // Codes compared against each transaction's PrimaryType. Every primary-type test below
            // is a separate if rather than an else-if chain, so a transaction runs each branch
            // whose code matches; the rate-override code has two such branches.
            PRI_TYPE_DEATH_BENEFIT = Convert.ToString("1");
            PRI_TYPE_TAX = Convert.ToString("2");
            PRI_TYPE_DEPOSIT = Convert.ToString("3");
            PRI_TYPE_LUMP_SUM = Convert.ToString("4");
            PRI_TYPE_WITHDRAWAL_LOAN = Convert.ToString("5");
            PRI_TYPE_POLICY_ACTION = Convert.ToString("7");
            PRI_TYPE_FUND = Convert.ToString("8");
            PRI_TYPE_SOLVE_TARGETS = Convert.ToString("17");
            PRI_TYPE_TAX_FIT = Convert.ToString("20");
            PRI_TYPE_RATE_OVERRIDES = Convert.ToString("70");
            // Codes compared against SecondaryType inside the primary-type branches. A literal can
            // be shared across categories, so the enclosing PrimaryType, and in one case
            // TertiaryType, decides which branch a given value reaches.
            STR_TYPE_DB_FIXED_AMOUNT = Convert.ToString("11");
            STR_TYPE_DB_FIXED_INCREASE_PCT = Convert.ToString("12");
            STR_TYPE_DB_PERCENT_OF_PREMIUM = Convert.ToString("13");
            STR_TYPE_DB_PERCENT_OF_FUND = Convert.ToString("14");
            STR_TYPE_DB_OPTION5 = Convert.ToString("15");
            STR_TYPE_MARGINAL_TAX_RATE = Convert.ToString("20");
            STR_TYPE_SCHEDULED = Convert.ToString("30");
            STR_TYPE_PIT_SOLVE = Convert.ToString("34");
            STR_TYPE_PIT_SOLVE_PREMIUM = Convert.ToString("300");
            STR_TYPE_TARGET_SOLVE = Convert.ToString("341");
            STR_TYPE_TARGET_SOLVE_PREMIUM = Convert.ToString("301");
            STR_TYPE_DURATION_SOLVE = Convert.ToString("340");
            STR_TYPE_LUMP_SUM = Convert.ToString("41");
            STR_TYPE_WDS = Convert.ToString("52");
            STR_TYPE_LOAN = Convert.ToString("53");
            // STR_TYPE_LOAN_INTREST_RATE and STR_TYPE_LOAN_SOLVE hold the same value. The
            // withdrawal and loan branch tells them apart only by TertiaryType: the interest-rate
            // branch requires neither loan-basis code, the loan-solve branch requires one of them,
            // so a single transaction reaches at most one of the two.
            STR_TYPE_LOAN_INTREST_RATE = Convert.ToString("530");
            STR_TYPE_WD_SOLVE = Convert.ToString("520");
            STR_TYPE_LOAN_SOLVE = Convert.ToString("530");
            STR_TYPE_FUND_VALUE = Convert.ToString("80");
            STR_TYPE_TAXFIT_NON_MEC = Convert.ToString("201");
            STR_TYPE_TAXFIT_MEC = Convert.ToString("202");
            STR_TYPE_TAXFIT_MEC_AND_NON_MEC = Convert.ToString("203");
            STR_TYPE_SOLVE_CSV = Convert.ToString("131");
            STR_TYPE_SOLVE_TSV = Convert.ToString("137");
            // These four text codes are the secondary types that trigger a COI type switch under
            // the policy-action primary type.
            STR_TYPE_LIMPAY_10 = Convert.ToString("LIMPAY10");
            STR_TYPE_LIMPAY_15 = Convert.ToString("LIMPAY15");
            STR_TYPE_LIMPAY_20 = Convert.ToString("LIMPAY20");
            STR_TYPE_LEVEL = Convert.ToString("LEVEL");
            STR_TYPE_COVERAGE_SOLVE = Convert.ToString("700");
            STR_TYPE_COVERAGE_SOLVE_PREMIUM = Convert.ToString("701");
            STR_TYPE_COI_RATE_OVERRIDE = Convert.ToString("702");
            STR_TYPE_COI_PERCENT_OVERRIDE = Convert.ToString("703");
            STR_TYPE_COMMISSION_RATE = Convert.ToString("704");
            // Compared against TertiaryType: the duration-solve PIT code additionally turns on the
            // PIT modality and trigger, and the two loan-basis codes choose between the advance
            // and arrear modes for withdrawals and loans.
            STR_TYPE_DURATION_SOLVE_PIT = Convert.ToString("3402");
            STR_TYPE_LOAN_BASIS_AMOUNT = Convert.ToString("3501");
            STR_TYPE_LOAN_BASIS_PERCENT = Convert.ToString("3502");
            // SupplementalSolveType values for scheduled deposits: the NONE value adds the deposit
            // to the scheduled deposit arrays, the SOLVE value makes it a solve entry instead and
            // enables the second pass.
            SUPPL_TYPE_NONE = Convert.ToString("00");
            SUPPL_TYPE_SOLVE = Convert.ToString("01");
            // TransactionMode values that decide how many months a transaction covers and how far
            // the month cursor steps between writes.
            STR_TYPE_ANNUAL_MODE = Convert.ToString("01");
            STR_TYPE_MONTHLY_MODE = Convert.ToString("12");
            // Death-benefit option codes written into DeathBenefitOptionArray, one for each of the
            // five death-benefit secondary types.
            DB_OPTION_1 = Convert.ToString("01");
            DB_OPTION_2 = Convert.ToString("02");
            DB_OPTION_3 = Convert.ToString("03");
            DB_OPTION_4 = Convert.ToString("04");
            DB_OPTION_5 = Convert.ToString("05");
            // Strategy codes written into the tax-fit strategy array, one for each of the three
            // tax-fit secondary types.
            TaxFitNonMecStrategyTable = Convert.ToString("01");
            TaxFitMecStrategyTable = Convert.ToString("02");
            TaxFitMecAndNonMecStrategyTable = Convert.ToString("03");
            // The ProductCode a segment must carry to receive the default COI switch keys and the
            // default COI override keys.
            UL_PRODUCT_CODE = Convert.ToString("04");
            // Mode codes written into the withdrawal and loan mode arrays: advance for the amount
            // loan basis, arrear for the percent loan basis.
            STR_TYPE_MODE_ADVANCE = Convert.ToString("01");
            STR_TYPE_MODE_ARREAR = Convert.ToString("02");

            // Every per-month array below holds exactly iMonthsToIllustrate entries, index 0 being
            // the first illustrated month. If the value is zero the arrays are empty, and any
            // in-window transaction whose branch writes at its start month would index past their
            // end.
            iMonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));

            // InputArraysCollection is the single keyed bag of per-month arrays, scalars and solve
            // dictionaries this method builds and finally hands back under
            // InputArraysCollectionKey.
            InputArraysCollection = new Dictionary<string, object>();

            // Defaults for the solve switches: the PIT solve type of every month starts as the
            // placeholder string, and both solve triggers start off until a PIT or solve
            // transaction turns them on.
            PITSolveTypeArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            PITSolveTypeArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            AsHelper.CollectionSetValue(InputArraysCollection, "PITSolveTypeArrayKey", PITSolveTypeArray);
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForPITTriggerKey", iTriggerOff);
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOff);
            // Starts as an empty list, since both its capacity and its repeat count are zero;
            // solve transactions later add their GUIDs, some at the front and some at the end.
            SolveForDataGUIDArray = new List<string>(AsHelper.ToInt(0));
            SolveForDataGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
            // IllustratePolicy only gates the second pass over transactions; a scheduled deposit
            // with the solve supplemental type sets it, and it is never written to the output.
            IllustratePolicy = bUnChecked;
            // First segment pass: each segment of this policy with the UL product code gets a COI
            // switch array and switch type, month and year keys, all suffixed with its SegmentGUID
            // so several segments keep separate entries in the same collection.
            foreach (SegmentDcl item_loopVar in ((IEnumerable<SegmentDcl>)illusCtx.Policy.Segments))
            {
                item = item_loopVar;
                PolicyGUID = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));
                if (PolicyGUID == PolicyKey)
                {
                    ProductType = Convert.ToString(AsHelper.GetProperty(item, "ProductCode"));
                    if (ProductType == UL_PRODUCT_CODE)
                    {
                        SegmentGUID = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                        sArrayKey = "COITypeSwitchArray_" + SegmentGUID;

                        //Get an Array sized to the number of months to ill
                        COITypeSwitchArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
                        COITypeSwitchArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(NA), AsHelper.ToInt(iMonthsToIllustrate)));

                        //Add the Array to the Collection
                        AsHelper.CollectionSetValue(InputArraysCollection, sArrayKey, COITypeSwitchArray);

                        //Set the Key String based on the Segment GUID
                        COITypeSwitchKey = "COITypeSwitch_" + SegmentGUID;
                        // The switch type starts as NA and is replaced only when a LIMPAY or LEVEL
                        // policy action names this segment's coverage.
                        AsHelper.CollectionSetValue(InputArraysCollection, COITypeSwitchKey, NA);

                        //Set the Switch Month to 0 and the Switch Year to 1
                        COITypeSwitchMonthKey = "COITypeSwitchMonth_" + SegmentGUID;
                        // Month 0 and year 1 are the defaults that a later LIMPAY or LEVEL policy
                        // action overwrites with the transaction's start month offset and its
                        // 1-based start year.
                        AsHelper.CollectionSetValue(InputArraysCollection, COITypeSwitchMonthKey, 0);

                        COITypeSwitchYearKey = "COITypeSwitchYear_" + SegmentGUID;
                        AsHelper.CollectionSetValue(InputArraysCollection, COITypeSwitchYearKey, 1);
                    }
                }
            }

            // Default per-month arrays that the transaction branches later read back by key,
            // modify and store again: string arrays start as the placeholder or NA, numeric arrays
            // as 0 in every month.
            DeathBenefitOptionArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            DeathBenefitOptionArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            AsHelper.CollectionSetValue(InputArraysCollection, "DeathBenefitOptionArrayKey", DeathBenefitOptionArray);
            DeathBenefitIndexedPctArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            DeathBenefitIndexedPctArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "DeathBenefitIndexedPctArrayKey", DeathBenefitIndexedPctArray);
            TaxFitStrategyArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            TaxFitStrategyArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            // The tax-fit strategy array is stored under TaxExemptStrategyArrayKey, and the
            // tax-fit branch reads it back under that same key, so both places must change
            // together.
            AsHelper.CollectionSetValue(InputArraysCollection, "TaxExemptStrategyArrayKey", TaxFitStrategyArray);
            LumpSumDepositGUIDArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            LumpSumDepositGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            AsHelper.CollectionSetValue(InputArraysCollection, "LumpSumDepositGuidArrayKey", LumpSumDepositGUIDArray);
            LumpSumDepositAmountArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            LumpSumDepositAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "LumpSumDepositAmountArrayKey", LumpSumDepositAmountArray);
            ScheduledDepositsGUIDArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledDepositsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsGuidArrayKey", ScheduledDepositsGUIDArray);
            ScheduledDepositsAmountArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledDepositsAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountArrayKey", ScheduledDepositsAmountArray);
            ScheduledWithdrawalsGUIDArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledWithdrawalsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsGuidArrayKey", ScheduledWithdrawalsGUIDArray);
            ScheduledWithdrawalsAmountArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledWithdrawalsAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey", ScheduledWithdrawalsAmountArray);
            ScheduledWithdrawalsModeArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledWithdrawalsModeArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(NA), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to NA
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsModeArrayKey", ScheduledWithdrawalsModeArray);
            ScheduledLoansGUIDArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledLoansGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(iMonthsToIllustrate)));
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansGuidArrayKey", ScheduledLoansGUIDArray);
            ScheduledLoansAmountArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledLoansAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansAmountArrayKey", ScheduledLoansAmountArray);
            ScheduledLoansModeArray = new List<string>(AsHelper.ToInt(iMonthsToIllustrate));
            ScheduledLoansModeArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(NA), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to NA
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansModeArrayKey", ScheduledLoansModeArray);
            LoanInterestRateArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            LoanInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "LoanInterestRateArrayKey", LoanInterestRateArray);
            MarginalTaxRateArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
            MarginalTaxRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate))); // Initialize value to 0
            AsHelper.CollectionSetValue(InputArraysCollection, "MarginalTaxRateArrayKey", MarginalTaxRateArray);
            // The commission override rate is one scalar rather than a month array; it stays 0
            // unless an in-window rate-override transaction with the commission code replaces it,
            // the last such transaction processed winning.
            CommissionOverrideRate = ZeroDecimal;
            AsHelper.CollectionSetValue(InputArraysCollection, "CommissionOverrideRateKey", CommissionOverrideRate);
            // Second segment pass, with the same policy and product filter as the first: each UL
            // segment starts with a COI override type of NA and a rate of 1.0, which a COI rate or
            // percent override transaction can later replace for its coverage.
            foreach (SegmentDcl item_loopVar in ((IEnumerable<SegmentDcl>)illusCtx.Policy.Segments))
            {
                item = item_loopVar;
                PolicyGUID = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));
                if (PolicyGUID == PolicyKey)
                {
                    ProductType = Convert.ToString(AsHelper.GetProperty(item, "ProductCode"));
                    if (ProductType == UL_PRODUCT_CODE)
                    {
                        SegmentGUID = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                        COIOverrideRateKey = "COIOverrideRate_" + SegmentGUID;
                        COIOverrideRate = OneDecimal;
                        COIOverrideTypeKey = "COIOverrideType_" + SegmentGUID;
                        AsHelper.CollectionSetValue(InputArraysCollection, COIOverrideTypeKey, NA);
                        AsHelper.CollectionSetValue(InputArraysCollection, COIOverrideRateKey, COIOverrideRate);
                    }
                }
            }
            // FVMapping maps each illustration basis ID to its basis GUID, because a fund
            // transaction names its basis by ID in TertiaryType while the rate arrays are keyed by
            // GUID.
            FVMapping = new Dictionary<string, object>();

            RequestGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
            // Only the first illustration request is read, and its bases are further filtered by
            // the request GUID taken from the input collection.
            foreach (IllustrationBasisDcl IllustrationBasis_loopVar in ((IEnumerable<IllustrationBasisDcl>)illusCtx.Policy.IllustrationRequests.First().IllustrationBases))
            {
                // ConditionIsFalse receives the request GUID under the IllustrationRequestGUID
                // name; bases for which it returns true are skipped, so only bases belonging to
                // the requested illustration get a fund-rate array and a mapping entry.
                if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(new Dictionary<string, object>() { { "IllustrationRequestGUID", RequestGUIDKey } }, IllustrationBasis_loopVar))
                {
                    continue;
                }
                IllustrationBasis = IllustrationBasis_loopVar;
                IllustrationBasisGUIDKey = Convert.ToString(AsHelper.GetProperty(IllustrationBasis, "IllustrationBasisGuid"));
                FundValueArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                FundValueArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                // Each remaining basis gets its own zero-filled rate array under
                // FundValueInterestRateArray_ plus its GUID, which is the key the fund branch
                // rebuilds from FVMapping.
                FundValueArrayKey = "FundValueInterestRateArray_" + IllustrationBasisGUIDKey;
                AsHelper.CollectionSetValue(InputArraysCollection, FundValueArrayKey, FundValueArray);
                IllustrationBasisIDKey = Convert.ToString(AsHelper.GetProperty(IllustrationBasis, "IllustrationBasisID"));
                AsHelper.CollectionSetValue(FVMapping, IllustrationBasisIDKey, IllustrationBasisGUIDKey);
            }
            // Read again from the same key, so the value matches the one already used to size
            // every array above.
            iMonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));

            iYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));

            // IllustrationDate is the raw start date: month and year offsets below are measured
            // from it, while the window test uses the first-of-month date derived from it.
            IllustrationDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationStartDateKey"));

            RequestGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
            // iTransactionCount counts transactions that pass the request filter, whether or not
            // they start inside the window; a count of zero at the end marks the policy as not to
            // be illustrated.
            iTransactionCount = Zero;
            // The window runs from day 1 of the illustration start month to iYearsToIllustrate
            // years later, the end excluded. For example, a start on day 17 of a month with 10
            // years gives a window from day 1 of that month up to, but not including, day 1 of the
            // same month ten years on.
            IllustrationStartDate = AsHelper.ReplaceDayOfMonth(IllustrationDate, One);
            IllustrationEndDate = AsHelper.YearsAdd(IllustrationStartDate, iYearsToIllustrate);
            // Main pass over the request's transactions, in the order the collection yields them.
            // Later transactions add to or overwrite what earlier ones wrote, so that order
            // decides which value wins where two overlap.
            foreach (IllustrationTransactionDcl theRequest_loopVar in ((IEnumerable<IllustrationTransactionDcl>)illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions))
            {
                // Same request filter as for the bases: transactions for which ConditionIsFalse
                // returns true are skipped before being counted.
                if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(new Dictionary<string, object>() { { "IllustrationRequestGUID", RequestGUIDKey } }, theRequest_loopVar))
                {
                    continue;
                }
                theRequest = theRequest_loopVar;
                // Every field any branch might need is read up front for each transaction, even
                // when the branch that uses it will not run.
                IllustrationTransactionGUID = Convert.ToString(AsHelper.GetProperty(theRequest, "IllustrationTransactionGUID"));
                PrimaryType = Convert.ToString(AsHelper.GetProperty(theRequest, "PrimaryType"));
                SecondaryType = Convert.ToString(AsHelper.GetProperty(theRequest, "SecondaryType"));
                TertiaryType = Convert.ToString(AsHelper.GetProperty(theRequest, "TertiaryType"));
                // dAmount means different things per branch: an option percent, a tax rate, a
                // deposit, withdrawal or loan amount, an interest or fund rate, a commission or
                // COI override value, or a duration-solve amount.
                dAmount = AsHelper.ToDouble(AsHelper.GetProperty(theRequest, "Amount"));
                SupplementalSolveType = Convert.ToString(AsHelper.GetProperty(theRequest, "SupplementalSolveType"));
                TransactionMode = Convert.ToString(AsHelper.GetProperty(theRequest, "TransactionMode"));
                StartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(theRequest, "StartDate"));
                EndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(theRequest, "EndDate"));
                // Transactions starting outside the window are skipped but still counted. The end
                // date is not tested here, so a transaction may run past the window; the month
                // loops below stop at the last illustrated month instead.
                if ((IllustrationStartDate <= StartDate) && (IllustrationEndDate > StartDate))
                {
                    // iMonth is the zero-based month offset of the start from the illustration
                    // date and serves as the first array index; DurationOf plus 1 turns the
                    // zero-based duration into a policy year counted from 1.
                    iMonth = AsHelper.MonthsDiffOf(IllustrationDate, StartDate);
                    iYear = AsHelper.DurationOf(IllustrationDate, StartDate) + 1;
                    iEndMonth = AsHelper.MonthsDiffOf(IllustrationDate, EndDate);
                    // iEndYear is capped at iYearsToIllustrate, so a transaction ending after the
                    // window reports the last illustrated year as its end year.
                    iEndYear = AsHelper.MinOf(AsHelper.DurationOf(IllustrationDate, EndDate) + 1, iYearsToIllustrate);
                    // iEndMonth is raised to at least iMonth, so an end before the start still
                    // gives a one-month span in monthly mode. Example: iMonth 5 and an end offset
                    // of 3 give iEndMonth 5 and iMonthsApply 1.
                    iEndMonth = AsHelper.MaxOf(iMonth, iEndMonth);
                    // Monthly mode covers every month from iMonth to iEndMonth inclusive, one step
                    // at a time: iMonth 3 and iEndMonth 5 give iMonthsApply 3, writing months 3, 4
                    // and 5. A mode matching neither value leaves iMonthsApply and both intervals
                    // as an earlier transaction set them, or 0 for the first transaction, in which
                    // case every month loop runs zero times.
                    if (TransactionMode == STR_TYPE_MONTHLY_MODE)
                    {
                        iMonthsApply = iEndMonth - iMonth + 1;
                        iMonthInterval = 1;
                        iFirstMonthInterval = 1;
                    }
                    // Annual mode counts whole years between start and end, plus one, and steps 12
                    // months. For example, 2025-01 to 2029-01 gives 5 applications, at months m,
                    // m+12, m+24, m+36 and m+48. The first step from month 0 is also 12
                    // months.
                    if (TransactionMode == STR_TYPE_ANNUAL_MODE)
                    {
                        // YearsDiffOf measures between the transaction's own start and end dates,
                        // not from the illustration date, and iEndMonth plays no part in the
                        // annual count.
                        iIntervals = AsHelper.YearsDiffOf(StartDate, EndDate);
                        iMonthsApply = iIntervals + 1;
                        iMonthInterval = 12;
                        iFirstMonthInterval = 12;
                    }
                    // iStartMonth is the cursor each month loop advances from the transaction's
                    // start offset. Since PrimaryType and SecondaryType each hold one value and
                    // their codes differ, at most one cursor-moving branch runs per transaction.
                    iStartMonth = iMonth;
                    // Death benefit: the secondary type picks the option code, and only the
                    // fixed-increase-percent type carries dAmount into the indexed-percent array;
                    // the other types write 0 there for each applied month.
                    if (PrimaryType == PRI_TYPE_DEATH_BENEFIT)
                    {
                        DeathBenefitOptionArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey"));
                        DeathBenefitIndexedPctArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitIndexedPctArrayKey"));
                        dValue = ZeroDecimal;
                        if (SecondaryType == STR_TYPE_DB_FIXED_AMOUNT)
                        {
                            pString = DB_OPTION_1;
                        }
                        if (SecondaryType == STR_TYPE_DB_FIXED_INCREASE_PCT)
                        {
                            pString = DB_OPTION_2;
                            dValue = dAmount;
                        }
                        if (SecondaryType == STR_TYPE_DB_PERCENT_OF_PREMIUM)
                        {
                            pString = DB_OPTION_3;
                        }
                        if (SecondaryType == STR_TYPE_DB_PERCENT_OF_FUND)
                        {
                            pString = DB_OPTION_4;
                        }
                        if (SecondaryType == STR_TYPE_DB_OPTION5)
                        {
                            pString = DB_OPTION_5;
                        }
                        // This loop always steps one month at a time, whatever the mode, writing
                        // iMonthsApply consecutive months starting at iMonth; a negative offset is
                        // skipped but still uses up an iteration.
                        for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                        {
                            if (iStartMonth >= Zero)
                            {
                                DeathBenefitOptionArray[AsHelper.ToInt(iStartMonth)] = pString;
                                DeathBenefitIndexedPctArray[iStartMonth] = dValue;
                            }
                            iStartMonth++;
                            // Stopping once the cursor reaches iMonthsToIllustrate keeps every
                            // write inside the arrays when a transaction runs beyond the
                            // illustrated months.
                            if (iStartMonth >= iMonthsToIllustrate)
                            {
                                break;
                            }
                        }
                        AsHelper.CollectionSetValue(InputArraysCollection, "DeathBenefitOptionArrayKey", DeathBenefitOptionArray);
                        AsHelper.CollectionSetValue(InputArraysCollection, "DeathBenefitIndexedPctArrayKey", DeathBenefitIndexedPctArray);
                    }
                    // Tax fit: the secondary type picks one of the three strategy table codes,
                    // which is written month by month with the same one-step cursor and
                    // negative-offset skip as the death-benefit loop.
                    if (PrimaryType == PRI_TYPE_TAX_FIT)
                    {
                        TaxFitStrategyArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "TaxExemptStrategyArrayKey"));
                        if (SecondaryType == STR_TYPE_TAXFIT_NON_MEC)
                        {
                            sTaxFitStrategy = TaxFitNonMecStrategyTable;
                        }
                        if (SecondaryType == STR_TYPE_TAXFIT_MEC)
                        {
                            sTaxFitStrategy = TaxFitMecStrategyTable;
                        }
                        if (SecondaryType == STR_TYPE_TAXFIT_MEC_AND_NON_MEC)
                        {
                            sTaxFitStrategy = TaxFitMecAndNonMecStrategyTable;
                        }
                        for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                        {
                            if (iStartMonth >= Zero)
                            {
                                TaxFitStrategyArray[AsHelper.ToInt(iStartMonth)] = sTaxFitStrategy;
                            }
                            iStartMonth++;
                            if (iStartMonth >= iMonthsToIllustrate)
                            {
                                break;
                            }
                        }
                        AsHelper.CollectionSetValue(InputArraysCollection, "TaxExemptStrategyArrayKey", TaxFitStrategyArray);
                    }
                    // Marginal tax rate: dAmount replaces the rate at each applied month, so where
                    // two rate transactions overlap the later one processed wins.
                    if (PrimaryType == PRI_TYPE_TAX)
                    {
                        if (SecondaryType == STR_TYPE_MARGINAL_TAX_RATE)
                        {
                            MarginalTaxRateArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "MarginalTaxRateArrayKey"));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                MarginalTaxRateArray[iStartMonth] = dAmount;
                                // A cursor above 0 advances by iMonthInterval and a cursor at 0 by
                                // iFirstMonthInterval; the second test sees the already advanced
                                // value, so one advance happens per iteration. Both modes set the
                                // two intervals equal, so an annual transaction starting at month
                                // 0 writes months 0, 12, 24 and so on.
                                if (iStartMonth > Zero)
                                {
                                    iStartMonth += iMonthInterval;
                                }
                                if (iStartMonth == Zero)
                                {
                                    iStartMonth += iFirstMonthInterval;
                                }
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, "MarginalTaxRateArrayKey", MarginalTaxRateArray);
                        }
                    }
                    // A commission rate override writes a single scalar, so its start date only
                    // decides whether it is in the window and its end date has no effect.
                    if (PrimaryType == PRI_TYPE_RATE_OVERRIDES)
                    {
                        if (SecondaryType == STR_TYPE_COMMISSION_RATE)
                        {
                            CommissionOverrideRate = dAmount;
                            AsHelper.CollectionSetValue(InputArraysCollection, "CommissionOverrideRateKey", CommissionOverrideRate);
                        }
                    }
                    // Lump sums accumulate per month: each applied month gets this transaction's
                    // GUID appended to its semicolon-separated list and dAmount added to its
                    // total, so two lump sums falling in the same month both count.
                    if (PrimaryType == PRI_TYPE_LUMP_SUM)
                    {
                        if (SecondaryType == STR_TYPE_LUMP_SUM)
                        {
                            LumpSumDepositGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "LumpSumDepositGuidArrayKey"));
                            LumpSumDepositAmountArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "LumpSumDepositAmountArrayKey"));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                sLumpSumGUIDs = Convert.ToString(AsHelper.ItemAtIndex((IList)LumpSumDepositGUIDArray, iStartMonth));
                                // A semicolon is placed before the new GUID whenever the month's
                                // existing entry is not an empty string.
                                if (sLumpSumGUIDs != "")
                                {
                                    sLumpSumGUIDs += ";";
                                }
                                sLumpSumGUIDs += IllustrationTransactionGUID;
                                LumpSumDepositGUIDArray[iStartMonth] = sLumpSumGUIDs;
                                // The stored total is read back and added to, so earlier
                                // transactions' amounts are kept. Example: 500 already in month 12
                                // plus a dAmount of 250 leaves 750 there.
                                dLumpSumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)LumpSumDepositAmountArray, iStartMonth));
                                dLumpSumAmount += dAmount;
                                LumpSumDepositAmountArray[iStartMonth] = dLumpSumAmount;
                                if (iStartMonth > Zero)
                                {
                                    iStartMonth += iMonthInterval;
                                }
                                if (iStartMonth == Zero)
                                {
                                    iStartMonth += iFirstMonthInterval;
                                }
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, "LumpSumDepositGuidArrayKey", LumpSumDepositGUIDArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "LumpSumDepositAmountArrayKey", LumpSumDepositAmountArray);
                        }
                    }
                    // DepositModalityKey is set by every in-window deposit transaction whatever
                    // its secondary type, so the last deposit processed decides the value.
                    if (PrimaryType == PRI_TYPE_DEPOSIT)
                    {
                        AsHelper.CollectionSetValue(InputArraysCollection, "DepositModalityKey", TransactionMode);
                        if (SecondaryType == STR_TYPE_SCHEDULED)
                        {
                            // A plain scheduled deposit adds its GUID and amount at each applied
                            // month the same way lump sums do, but skips negative offsets and
                            // always advances by iMonthInterval, never by the first-month
                            // interval.
                            if (SupplementalSolveType == SUPPL_TYPE_NONE)
                            {
                                ScheduledDepositsGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledDepositsGuidArrayKey"));
                                ScheduledDepositsAmountArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledDepositsAmountArrayKey"));
                                for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                                {
                                    if (iStartMonth >= Zero)
                                    {
                                        sDepositGUIDs = Convert.ToString(AsHelper.ItemAtIndex((IList)ScheduledDepositsGUIDArray, iStartMonth));
                                        if (sDepositGUIDs != "")
                                        {
                                            sDepositGUIDs += ";";
                                        }
                                        sDepositGUIDs += IllustrationTransactionGUID;
                                        ScheduledDepositsGUIDArray[iStartMonth] = sDepositGUIDs;
                                        dDepositAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)ScheduledDepositsAmountArray, iStartMonth));
                                        dDepositAmount += dAmount;
                                        ScheduledDepositsAmountArray[iStartMonth] = dDepositAmount;
                                    }
                                    // Example in annual mode: with iMonth 2 and YearsDiffOf
                                    // returning 3, iMonthsApply is 4 and the deposit lands in
                                    // months 2, 14, 26 and 38, provided at least 39 months are
                                    // illustrated.
                                    iStartMonth += iMonthInterval;
                                    if (iStartMonth >= iMonthsToIllustrate)
                                    {
                                        break;
                                    }
                                }
                                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsGuidArrayKey", ScheduledDepositsGUIDArray);
                                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountArrayKey", ScheduledDepositsAmountArray);
                            }
                            // A scheduled deposit with the solve supplemental type is not added to
                            // the deposit arrays; it becomes a solve entry instead and enables the
                            // second pass.
                            if (SupplementalSolveType == SUPPL_TYPE_SOLVE)
                            {
                                IllustratePolicy = bChecked;
                                // solveGUID keeps only the GUID of the last such deposit
                                // processed, and the second pass writes solve targets into that
                                // one entry alone.
                                solveGUID = IllustrationTransactionGUID;
                                // Each solve entry repeats the trigger and records the solve type,
                                // sub type and the start and end month and year; its deposit and
                                // withdrawal/loan indicator arrays start at 0 for every month.
                                AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOn);
                                newDictionary = new Dictionary<string, object>();
                                AsHelper.CollectionSetValue(newDictionary, "SolveForTargetTriggerKey", iTriggerOn);
                                AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                                AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", TertiaryType);
                                AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartMonthKey", iMonth);
                                AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndMonthKey", iEndMonth);
                                AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndYearKey", iEndYear);
                                AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartYearKey", iYear);
                                DepositsSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                                DepositsSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                                AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                                WDLoansSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                                WDLoansSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                                AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                                // The deposit indicator array is set to 1 at each applied month,
                                // marking where the solved deposit applies; the withdrawal/loan
                                // indicator array stays all 0 for a deposit solve.
                                for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                                {
                                    if (iStartMonth >= Zero)
                                    {
                                        DepositsSolveArray[iStartMonth] = OneDecimal;
                                    }
                                    iStartMonth += iMonthInterval;
                                    if (iStartMonth >= iMonthsToIllustrate)
                                    {
                                        break;
                                    }
                                }
                                AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                                // The entry is stored under SolveForDataCollection_ plus the
                                // transaction GUID, and that GUID is inserted at the front of
                                // SolveForDataGUIDArray, so entries added this way appear in
                                // reverse processing order.
                                uIDString = "SolveForDataCollection_" + IllustrationTransactionGUID;
                                AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                                SolveForDataGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataGUIDArrayKey"));
                                SolveForDataGUIDArray.Insert(AsHelper.ToInt(Zero), IllustrationTransactionGUID);
                                AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
                            }
                        }
                        // PIT solve: the per-month PIT solve type array receives the secondary
                        // type at applied months, and the PIT modality and trigger are set; no
                        // solve entry and no GUID list change are made.
                        if (SecondaryType == STR_TYPE_PIT_SOLVE || SecondaryType == STR_TYPE_PIT_SOLVE_PREMIUM)
                        {
                            PITSolveTypeArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "PITSolveTypeArrayKey"));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                if (iStartMonth >= Zero)
                                {
                                    PITSolveTypeArray[AsHelper.ToInt(iStartMonth)] = SecondaryType;
                                }
                                iStartMonth += iMonthInterval;
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, "PITSolveTypeArrayKey", PITSolveTypeArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "PITSolveModalityKey", TransactionMode);
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForPITTriggerKey", iTriggerOn);
                        }
                        // Target solves build the same kind of solve entry as the deposit solve,
                        // marking deposit indicator months, but set neither IllustratePolicy nor
                        // solveGUID, so the second pass never adds targets to them.
                        if (SecondaryType == STR_TYPE_TARGET_SOLVE || SecondaryType == STR_TYPE_TARGET_SOLVE_PREMIUM)
                        {
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOn);
                            newDictionary = new Dictionary<string, object>();
                            AsHelper.CollectionSetValue(newDictionary, "SolveForTargetTriggerKey", iTriggerOn);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", TertiaryType);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartMonthKey", iMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndMonthKey", iEndMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndYearKey", iEndYear);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartYearKey", iYear);
                            DepositsSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            DepositsSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                            WDLoansSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            WDLoansSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                if (iStartMonth >= Zero)
                                {
                                    DepositsSolveArray[iStartMonth] = OneDecimal;
                                }
                                iStartMonth += iMonthInterval;
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                            uIDString = "SolveForDataCollection_" + IllustrationTransactionGUID;
                            AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                            SolveForDataGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataGUIDArrayKey"));
                            SolveForDataGUIDArray.Insert(AsHelper.ToInt(Zero), IllustrationTransactionGUID);
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
                        }
                        // Duration solve: the entry also records dAmount and the modality, but no
                        // month loop runs, so both indicator arrays stay all 0; the PIT tertiary
                        // type also turns on the PIT modality and trigger.
                        if (SecondaryType == STR_TYPE_DURATION_SOLVE)
                        {
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOn);
                            newDictionary = new Dictionary<string, object>();
                            AsHelper.CollectionSetValue(newDictionary, "SolveForTargetTriggerKey", iTriggerOn);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", TertiaryType);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartMonthKey", iMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndMonthKey", iEndMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndYearKey", iEndYear);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartYearKey", iYear);
                            DepositsSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            DepositsSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                            WDLoansSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            WDLoansSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                            AsHelper.CollectionSetValue(newDictionary, "SolveForDurationAmountKey", dAmount);
                            AsHelper.CollectionSetValue(newDictionary, "SolveForDurationModalityKey", TransactionMode);
                            if (TertiaryType == STR_TYPE_DURATION_SOLVE_PIT)
                            {
                                AsHelper.CollectionSetValue(InputArraysCollection, "PITSolveModalityKey", TransactionMode);
                                AsHelper.CollectionSetValue(InputArraysCollection, "SolveForPITTriggerKey", iTriggerOn);
                            }
                            uIDString = "SolveForDataCollection_" + IllustrationTransactionGUID;
                            AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                            SolveForDataGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataGUIDArrayKey"));
                            SolveForDataGUIDArray.Insert(AsHelper.ToInt(Zero), IllustrationTransactionGUID);
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
                        }
                    }
                    // Withdrawals and loans: each secondary type has its own branch, and the loan
                    // interest-rate and loan-solve branches, which share one code, are told apart
                    // by TertiaryType.
                    if (PrimaryType == PRI_TYPE_WITHDRAWAL_LOAN)
                    {
                        // Scheduled withdrawals accumulate GUIDs and amounts per month like lump
                        // sums and also set that month's mode from TertiaryType; any other
                        // tertiary type leaves the month's mode as NA or as an earlier transaction
                        // left it.
                        if (SecondaryType == STR_TYPE_WDS)
                        {
                            ScheduledWithdrawalsGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsGuidArrayKey"));
                            ScheduledWithdrawalsAmountArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey"));
                            ScheduledWithdrawalsModeArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsModeArrayKey"));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                sWithdrawalGUIDs = Convert.ToString(AsHelper.ItemAtIndex((IList)ScheduledWithdrawalsGUIDArray, iStartMonth));
                                if (sWithdrawalGUIDs != "")
                                {
                                    sWithdrawalGUIDs += ";";
                                }
                                sWithdrawalGUIDs += IllustrationTransactionGUID;
                                ScheduledWithdrawalsGUIDArray[iStartMonth] = sWithdrawalGUIDs;
                                if (TertiaryType == STR_TYPE_LOAN_BASIS_AMOUNT)
                                {
                                    ScheduledWithdrawalsModeArray[AsHelper.ToInt(iStartMonth)] = STR_TYPE_MODE_ADVANCE;
                                }
                                if (TertiaryType == STR_TYPE_LOAN_BASIS_PERCENT)
                                {
                                    ScheduledWithdrawalsModeArray[AsHelper.ToInt(iStartMonth)] = STR_TYPE_MODE_ARREAR;
                                }
                                dWithdrawalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)ScheduledWithdrawalsAmountArray, iStartMonth));
                                dWithdrawalAmount += dAmount;
                                ScheduledWithdrawalsAmountArray[iStartMonth] = dWithdrawalAmount;
                                if (iStartMonth > Zero)
                                {
                                    iStartMonth += iMonthInterval;
                                }
                                if (iStartMonth == Zero)
                                {
                                    iStartMonth += iFirstMonthInterval;
                                }
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsGuidArrayKey", ScheduledWithdrawalsGUIDArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey", ScheduledWithdrawalsAmountArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsModeArrayKey", ScheduledWithdrawalsModeArray);
                        }
                        // Withdrawal solve: marks the withdrawal/loan indicator array at applied
                        // months and writes sSolveMode into the shared withdrawal mode array at
                        // the same months, so the plain withdrawal arrays carry the solved months'
                        // mode too.
                        if (SecondaryType == STR_TYPE_WD_SOLVE)
                        {
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOn);
                            newDictionary = new Dictionary<string, object>();
                            AsHelper.CollectionSetValue(newDictionary, "SolveForTargetTriggerKey", iTriggerOn);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", TertiaryType);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartMonthKey", iMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndMonthKey", iEndMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndYearKey", iEndYear);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartYearKey", iYear);
                            DepositsSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            DepositsSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                            WDLoansSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            WDLoansSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                            ScheduledWithdrawalsModeArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsModeArrayKey"));
                            if (TertiaryType == STR_TYPE_LOAN_BASIS_AMOUNT)
                            {
                                sSolveMode = STR_TYPE_MODE_ADVANCE;
                            }
                            if (TertiaryType == STR_TYPE_LOAN_BASIS_PERCENT)
                            {
                                sSolveMode = STR_TYPE_MODE_ARREAR;
                            }
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                if (iStartMonth >= Zero)
                                {
                                    WDLoansSolveArray[iStartMonth] = OneDecimal;
                                    ScheduledWithdrawalsModeArray[AsHelper.ToInt(iStartMonth)] = sSolveMode;
                                }
                                iStartMonth += iMonthInterval;
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsModeArrayKey", ScheduledWithdrawalsModeArray);
                            uIDString = "SolveForDataCollection_" + IllustrationTransactionGUID;
                            AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                            SolveForDataGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataGUIDArrayKey"));
                            // AppendTo adds at the end, so withdrawal and loan solve GUIDs always
                            // follow every GUID inserted at the front, and among themselves keep
                            // processing order.
                            AsHelper.AppendTo(ref SolveForDataGUIDArray, IllustrationTransactionGUID);
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
                        }
                        // Scheduled loans: the same GUID and amount accumulation and the same
                        // advance-or-arrear mode rule as scheduled withdrawals, applied to the
                        // three loan arrays.
                        if (SecondaryType == STR_TYPE_LOAN)
                        {
                            ScheduledLoansGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansGuidArrayKey"));
                            ScheduledLoansAmountArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansAmountArrayKey"));
                            ScheduledLoansModeArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansModeArrayKey"));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                sLoanGUIDs = Convert.ToString(AsHelper.ItemAtIndex((IList)ScheduledLoansGUIDArray, iStartMonth));
                                if (sLoanGUIDs != "")
                                {
                                    sLoanGUIDs += ";";
                                }
                                sLoanGUIDs += IllustrationTransactionGUID;
                                ScheduledLoansGUIDArray[iStartMonth] = sLoanGUIDs;
                                if (TertiaryType == STR_TYPE_LOAN_BASIS_AMOUNT)
                                {
                                    ScheduledLoansModeArray[AsHelper.ToInt(iStartMonth)] = STR_TYPE_MODE_ADVANCE;
                                }
                                if (TertiaryType == STR_TYPE_LOAN_BASIS_PERCENT)
                                {
                                    ScheduledLoansModeArray[AsHelper.ToInt(iStartMonth)] = STR_TYPE_MODE_ARREAR;
                                }
                                dLoanAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)ScheduledLoansAmountArray, iStartMonth));
                                dLoanAmount += dAmount;
                                ScheduledLoansAmountArray[iStartMonth] = dLoanAmount;
                                if (iStartMonth > Zero)
                                {
                                    iStartMonth += iMonthInterval;
                                }
                                if (iStartMonth == Zero)
                                {
                                    iStartMonth += iFirstMonthInterval;
                                }
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansGuidArrayKey", ScheduledLoansGUIDArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansAmountArrayKey", ScheduledLoansAmountArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansModeArrayKey", ScheduledLoansModeArray);
                        }
                        // Loan interest rate: dAmount replaces the rate at each applied month, so
                        // the latest in-window transaction processed wins where two overlap.
                        if (SecondaryType == STR_TYPE_LOAN_INTREST_RATE && TertiaryType != STR_TYPE_LOAN_BASIS_AMOUNT && TertiaryType != STR_TYPE_LOAN_BASIS_PERCENT)
                        {
                            LoanInterestRateArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, "LoanInterestRateArrayKey"));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                LoanInterestRateArray[iStartMonth] = dAmount;
                                if (iStartMonth > Zero)
                                {
                                    iStartMonth += iMonthInterval;
                                }
                                if (iStartMonth == Zero)
                                {
                                    iStartMonth += iFirstMonthInterval;
                                }
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, "LoanInterestRateArrayKey", LoanInterestRateArray);
                        }
                        // Loan solve: requires one of the two loan-basis tertiary types, then
                        // builds a solve entry like the withdrawal solve but writes the solve mode
                        // into the loan mode array instead.
                        if (SecondaryType == STR_TYPE_LOAN_SOLVE && (TertiaryType == STR_TYPE_LOAN_BASIS_AMOUNT || TertiaryType == STR_TYPE_LOAN_BASIS_PERCENT))
                        {
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOn);
                            newDictionary = new Dictionary<string, object>();
                            AsHelper.CollectionSetValue(newDictionary, "SolveForTargetTriggerKey", iTriggerOn);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                            AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", TertiaryType);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartMonthKey", iMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndMonthKey", iEndMonth);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndYearKey", iEndYear);
                            AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartYearKey", iYear);
                            DepositsSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            DepositsSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                            WDLoansSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                            WDLoansSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                            ScheduledLoansModeArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansModeArrayKey"));
                            if (TertiaryType == STR_TYPE_LOAN_BASIS_AMOUNT)
                            {
                                sSolveMode = STR_TYPE_MODE_ADVANCE;
                            }
                            if (TertiaryType == STR_TYPE_LOAN_BASIS_PERCENT)
                            {
                                sSolveMode = STR_TYPE_MODE_ARREAR;
                            }
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                if (iStartMonth >= Zero)
                                {
                                    WDLoansSolveArray[iStartMonth] = OneDecimal;
                                    ScheduledLoansModeArray[AsHelper.ToInt(iStartMonth)] = sSolveMode;
                                }
                                iStartMonth += iMonthInterval;
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansModeArrayKey", ScheduledLoansModeArray);
                            uIDString = "SolveForDataCollection_" + IllustrationTransactionGUID;
                            AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                            SolveForDataGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataGUIDArrayKey"));
                            AsHelper.AppendTo(ref SolveForDataGUIDArray, IllustrationTransactionGUID);
                            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
                        }
                    }
                    // COI overrides pick segments by coverage: every segment of this policy whose
                    // CoverageID equals TertiaryType gets the override type and dAmount as its
                    // rate. There is no product-code test here, so keys can be written for
                    // segments the UL defaults did not cover.
                    if (PrimaryType == PRI_TYPE_RATE_OVERRIDES)
                    {
                        if (SecondaryType == STR_TYPE_COI_RATE_OVERRIDE)
                        {
                            dOverrideValue = dAmount;
                            sOverrideType = Convert.ToString("COIRateOverride");
                            foreach (SegmentDcl item_loopVar in ((IEnumerable<SegmentDcl>)illusCtx.Policy.Segments))
                            {
                                item = item_loopVar;
                                PolicyGUID = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));
                                if (PolicyGUID == PolicyKey)
                                {
                                    CoverageID = Convert.ToString(AsHelper.GetProperty(item, "CoverageID"));
                                    if (CoverageID == TertiaryType)
                                    {
                                        SegmentGUID = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                                        COIOverrideTypeKey = "COIOverrideType_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COIOverrideTypeKey, sOverrideType);
                                        COIOverrideRateKey = "COIOverrideRate_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COIOverrideRateKey, dOverrideValue);
                                    }
                                }
                            }
                        }
                        if (SecondaryType == STR_TYPE_COI_PERCENT_OVERRIDE)
                        {
                            dOverrideValue = dAmount;
                            sOverrideType = Convert.ToString("COIPercentageOverride");
                            foreach (SegmentDcl item_loopVar in ((IEnumerable<SegmentDcl>)illusCtx.Policy.Segments))
                            {
                                item = item_loopVar;
                                PolicyGUID = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));
                                if (PolicyGUID == PolicyKey)
                                {
                                    CoverageID = Convert.ToString(AsHelper.GetProperty(item, "CoverageID"));
                                    if (CoverageID == TertiaryType)
                                    {
                                        SegmentGUID = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                                        COIOverrideTypeKey = "COIOverrideType_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COIOverrideTypeKey, sOverrideType);
                                        COIOverrideRateKey = "COIOverrideRate_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COIOverrideRateKey, dOverrideValue);
                                    }
                                }
                            }
                        }
                    }
                    // Policy actions select their segments the same way, by a CoverageID equal to
                    // TertiaryType among the segments of this policy.
                    if (PrimaryType == PRI_TYPE_POLICY_ACTION)
                    {
                        // Coverage solve: one solve entry per matching segment, also naming that
                        // base segment's GUID and a band-code flag set to false. Matching segments
                        // share the transaction GUID, so each writes the same
                        // SolveForDataCollection_ key and inserts the GUID again at the front of
                        // the list.
                        if (SecondaryType == STR_TYPE_COVERAGE_SOLVE || SecondaryType == STR_TYPE_COVERAGE_SOLVE_PREMIUM)
                        {
                            foreach (SegmentDcl item_loopVar in ((IEnumerable<SegmentDcl>)illusCtx.Policy.Segments))
                            {
                                item = item_loopVar;
                                PolicyGUID = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));
                                if (PolicyGUID == PolicyKey)
                                {
                                    CoverageID = Convert.ToString(AsHelper.GetProperty(item, "CoverageID"));
                                    if (CoverageID == TertiaryType)
                                    {
                                        AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", iTriggerOn);
                                        newDictionary = new Dictionary<string, object>();
                                        AsHelper.CollectionSetValue(newDictionary, "SolveForTargetTriggerKey", iTriggerOn);
                                        AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                                        AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", TertiaryType);
                                        AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartMonthKey", iMonth);
                                        AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndMonthKey", iEndMonth);
                                        AsHelper.CollectionSetValue(newDictionary, "SolvePeriodEndYearKey", iEndYear);
                                        AsHelper.CollectionSetValue(newDictionary, "SolvePeriodStartYearKey", iYear);
                                        DepositsSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                                        DepositsSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                                        AsHelper.CollectionSetValue(newDictionary, "ScheduledDepositsSolveIndicatorArrayKey", DepositsSolveArray);
                                        WDLoansSolveArray = new List<double?>(AsHelper.ToInt(iMonthsToIllustrate));
                                        WDLoansSolveArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDecimal), AsHelper.ToInt(iMonthsToIllustrate)));
                                        AsHelper.CollectionSetValue(newDictionary, "ScheduledWDLoansSolveIndicatorArrayKey", WDLoansSolveArray);
                                        SegmentGUID = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                                        AsHelper.CollectionSetValue(newDictionary, "TargetSolveBaseSegmentGUIDKey", SegmentGUID);
                                        AsHelper.CollectionSetValue(newDictionary, "BandCodeFoundKey", bUnChecked);
                                        uIDString = "SolveForDataCollection_" + IllustrationTransactionGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                                        SolveForDataGUIDArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataGUIDArrayKey"));
                                        SolveForDataGUIDArray.Insert(AsHelper.ToInt(Zero), IllustrationTransactionGUID);
                                        AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
                                    }
                                }
                            }
                        }
                        // COI type switch: for each matching segment, the switch code goes into
                        // that segment's switch array at iMonth only, and its switch type, month
                        // and 1-based year keys are set; a later switch for the same segment
                        // replaces these scalar keys.
                        if (SecondaryType == STR_TYPE_LIMPAY_10 || SecondaryType == STR_TYPE_LIMPAY_15 || SecondaryType == STR_TYPE_LIMPAY_20 || SecondaryType == STR_TYPE_LEVEL)
                        {
                            foreach (SegmentDcl item_loopVar in ((IEnumerable<SegmentDcl>)illusCtx.Policy.Segments))
                            {
                                item = item_loopVar;
                                PolicyGUID = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));
                                if (PolicyGUID == PolicyKey)
                                {
                                    CoverageID = Convert.ToString(AsHelper.GetProperty(item, "CoverageID"));
                                    if (CoverageID == TertiaryType)
                                    {
                                        SegmentGUID = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                                        sArrayKey = "COITypeSwitchArray_" + SegmentGUID;
                                        COITypeSwitchArray = (List<string>)(AsHelper.ItemAtIndex(InputArraysCollection, sArrayKey));
                                        COITypeSwitchArray[AsHelper.ToInt(iMonth)] = SecondaryType;
                                        AsHelper.CollectionSetValue(InputArraysCollection, sArrayKey, COITypeSwitchArray);
                                        //Set the Key String based on the Segment GUID
                                        COITypeSwitchKey = "COITypeSwitch_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COITypeSwitchKey, SecondaryType);
                                        //Set the Switch Month and year
                                        COITypeSwitchMonthKey = "COITypeSwitchMonth_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COITypeSwitchMonthKey, iMonth);
                                        COITypeSwitchYearKey = "COITypeSwitchYear_" + SegmentGUID;
                                        AsHelper.CollectionSetValue(InputArraysCollection, COITypeSwitchYearKey, iYear);
                                    }
                                }
                            }
                        }
                    }
                    // Fund value rate: TertiaryType is a basis ID, looked up in FVMapping to get
                    // the basis GUID and so the key of that basis's rate array.
                    if (PrimaryType == PRI_TYPE_FUND)
                    {
                        if (SecondaryType == STR_TYPE_FUND_VALUE)
                        {
                            IllustrationBasisGUIDKey = Convert.ToString(AsHelper.ItemAtIndex(FVMapping, TertiaryType));
                            FundValueArrayKey = "FundValueInterestRateArray_" + IllustrationBasisGUIDKey;
                            FundValueArray = (List<double?>)(AsHelper.ItemAtIndex(InputArraysCollection, FundValueArrayKey));
                            for (iLoop = 0; iLoop < iMonthsApply; iLoop++)
                            {
                                // dAmount replaces the fund rate at each applied month, advancing
                                // with the same rule as the marginal tax loop.
                                FundValueArray[iStartMonth] = dAmount;
                                if (iStartMonth > Zero)
                                {
                                    iStartMonth += iMonthInterval;
                                }
                                if (iStartMonth == Zero)
                                {
                                    iStartMonth += iFirstMonthInterval;
                                }
                                if (iStartMonth >= iMonthsToIllustrate)
                                {
                                    break;
                                }
                            }
                            AsHelper.CollectionSetValue(InputArraysCollection, FundValueArrayKey, FundValueArray);
                        }
                    }
                }
                // Counted for every transaction that passed the request filter, whether or not its
                // start date fell in the window.
                iTransactionCount++;
            }
            // Second pass, run only after a scheduled deposit solve: solve-target transactions
            // inside the window supply the target type, amount, month and year for that solve's
            // entry.
            if (IllustratePolicy == bChecked)
            {
                foreach (IllustrationTransactionDcl theRequest_loopVar in ((IEnumerable<IllustrationTransactionDcl>)illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions))
                {
                    if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(new Dictionary<string, object>() { { "IllustrationRequestGUID", RequestGUIDKey } }, theRequest_loopVar))
                    {
                        continue;
                    }
                    theRequest = theRequest_loopVar;
                    PrimaryType = Convert.ToString(AsHelper.GetProperty(theRequest, "PrimaryType"));
                    StartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(theRequest, "StartDate"));
                    EndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(theRequest, "EndDate"));
                    if ((IllustrationStartDate <= StartDate) && (IllustrationEndDate > StartDate))
                    {
                        // Only PrimaryType and the dates are read for every transaction here; the
                        // amount and secondary type are read only for solve targets, and other
                        // variables keep their values from the main pass.
                        if (PrimaryType == PRI_TYPE_SOLVE_TARGETS)
                        {
                            dAmount = AsHelper.ToDouble(AsHelper.GetProperty(theRequest, "Amount"));
                            SecondaryType = Convert.ToString(AsHelper.GetProperty(theRequest, "SecondaryType"));
                            iMonth = AsHelper.MonthsDiffOf(IllustrationDate, StartDate);
                            iYear = AsHelper.DurationOf(IllustrationDate, StartDate) + 1;
                            iEndMonth = AsHelper.MonthsDiffOf(IllustrationDate, EndDate);
                            // The end offsets follow the main pass rules: the end month is at
                            // least the start month, and the end year is capped at
                            // iYearsToIllustrate.
                            iEndMonth = AsHelper.MaxOf(iMonth, iEndMonth);
                            iEndYear = AsHelper.DurationOf(IllustrationDate, EndDate) + 1;
                            iEndYear = AsHelper.MinOf(iEndYear, iYearsToIllustrate);
                            // CSV and TSV targets overwrite the solve type of the entry named by
                            // solveGUID, set its sub type to NA, and record the target amount with
                            // the target transaction's end month and year; with several targets,
                            // the last one processed wins.
                            if (SecondaryType == STR_TYPE_SOLVE_CSV || SecondaryType == STR_TYPE_SOLVE_TSV)
                            {
                                uIDString = "SolveForDataCollection_" + solveGUID;
                                newDictionary = (Dictionary<string, object>)(AsHelper.ItemAtIndex(InputArraysCollection, uIDString));
                                AsHelper.CollectionSetValue(newDictionary, "TargetSolveTypeKey", SecondaryType);
                                AsHelper.CollectionSetValue(newDictionary, "TargetSolveSubTypeKey", NA);
                                AsHelper.CollectionSetValue(newDictionary, "SolveTargetAmountKey", dAmount);
                                AsHelper.CollectionSetValue(newDictionary, "SolveTargetMonthKey", iEndMonth);
                                AsHelper.CollectionSetValue(newDictionary, "SolveTargetYearKey", iEndYear);
                                AsHelper.CollectionSetValue(InputArraysCollection, uIDString, newDictionary);
                            }
                        }
                    }
                }
            }
            // The finished collection is attached to the caller's dictionary, which is also the
            // value returned.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", InputArraysCollection);
            // IllustratePolicyKey is only written when no transaction matched the request;
            // otherwise whatever value the caller already stored there is left unchanged.
            if (iTransactionCount == Zero)
            {
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustratePolicyKey", bUnChecked);
            }

            // Returns the same dictionary object that was passed in, now carrying the input arrays
            // collection.
            return IllustrationInputDataCollection;
        }
        #endregion
    }
}
