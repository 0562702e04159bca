/*
 * Turns the transactions of the first illustration request into month-indexed input lists,
 * per-segment COI settings, per-basis crediting rate lists and solve settings, all collected in
 * one new dictionary. Execute first seeds every list and per-segment entry with its default. It
 * then walks the transactions once, and each primary type changes its own lists in place through a
 * cursor that starts at the transaction's start month. A second walk runs only when a deposit
 * solve was seen, and it fills that solve's target from primary type "17" transactions. Branches
 * fetch the seeded lists back by key and cast them, so each seed must be stored before any branch
 * reads it.
 */
using Ninject;
using System;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections.Generic;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Builds the per-month input arrays and solve settings for one illustration request and stores
    /// them under "InputArraysCollectionKey" in the collection it was given. The same dictionary
    /// instance is returned. Month indexes count from 0 at the illustration start month. Every
    /// per-month list is created with exactly monthsToIllustrate entries, and each write loop stops
    /// before reaching that count.
    /// </summary>
    public static class Function_ULIllustrationGetIllusTxnData { 
        /// <summary>
        /// Resolved once, when the type is first used, and shared by every call. Other services are
        /// resolved from the kernel at the point of use.
        /// </summary>
        private readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Reads the month count, year count, start date and request GUID from
        /// IllustrationInputDataCollection. The results go into that same dictionary, so the
        /// caller's object is changed and also returned. Segments come from
        /// illusCtx.Policy.Segments, and bases and transactions come only from the first
        /// illustration request. First throws InvalidOperationException when IllustrationRequests
        /// is empty.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
        { 
            
            //DATA DCL
            string policyGuidStr = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            // Used three ways below: as the day of month on which the window opens, as the step in
            // monthly mode and as the default COI switch year.
            int oneMonthNumber = 1;
            double oneNumberValue = 1.0;
            double zeroNumberValue = 0.0;
            // Used as month index 0 in the cursor tests, as the front position when a solve GUID
            // is inserted, and as both the starting value and the nothing-processed value of the
            // transaction count.
            int zeroMonthIndexNumber = 0;
            bool trueBooleanFlag = true;
            bool falseBooleanFlag = false;
            int oneIntegerValue = 1;
            // The starting value of both solve triggers and of each default COI switch month. It
            // is also the size of the throwaway lists made just before a stored list is fetched.
            int zeroIntegerValue = 0;
            // Default for COI switch entries, COI override types and withdrawal and loan modes. A
            // primary type "17" target also writes it as the deposit solve's subtype.
            string naStr = "NA";
            // Primary types choose the branch in the transaction loop: 1 death benefit options, 2
            // marginal tax, 3 deposits and their solves, 4 lump sums, 5 withdrawals, loans and
            // their solves, 7 coverage solves and COI switches, 8 crediting rates, 20 tax exempt
            // strategy, and 70 commission and COI overrides. Type 17 is read only in the second
            // pass.
            string primaryTypeStrOne = "1";
            string primaryTypeStrTwo = "2";
            string primaryTypeStrThree = "3";
            string primaryTypeStrFour = "4";
            string primaryTypeStrFive = "5";
            string primaryTypeStrSeven = "7";
            string primaryTypeStrEight = "8";
            string primaryTypeStrSeventeen = "17";
            string primaryTypeStrTwenty = "20";
            string primaryTypeStrSeventy = "70";
            // Secondary types "11" to "15" map one to one onto the death benefit options "01" to
            // "05" defined further down.
            string secondaryTypeStrEleven = "11";
            string secondaryTypeStrTwelve = "12";
            string secondaryTypeStrThirteen = "13";
            string secondaryTypeStrFourteen = "14";
            string secondaryTypeStrFifteen = "15";
            string secondaryTypeStrTwenty = "20";
            string secondaryTypeStrThirty = "30";
            string secondaryTypeStr34 = "34";
            // Despite "tertiary" in their names, "300", "341", "301" and "340" are tested against
            // the secondary type. The same holds for "700" to "704" below.
            string tertiaryTypeStrThreeHundred = "300";
            string tertiaryTypeStrThreeFourtyone = "341";
            string tertiaryTypeStrThreeHundredOne = "301";
            string tertiaryTypeStrThreeFourty = "340";
            string secondaryTypeStrFourtyone = "41";
            string secondaryTypeStrFiftyTwo = "52";
            string secondaryTypeStrFiftyThree = "53";
            // Both this value and secondaryTypeStrFiveThirtySolve hold "530". The tertiary type
            // decides whether a "530" transaction writes loan interest rates or sets up a loan
            // solve.
            string secondaryTypeStrFiveThirty = "530";
            string secondaryTypeStrFiveTwenty = "520";
            string secondaryTypeStrFiveThirtySolve = "530";
            // Secondary type "80" under primary type "8" is the only crediting rate transaction
            // the loop acts on.
            string secondaryTypeStrEighty = "80";
            string secondaryTypeStrTwoHundredOne = "201";
            string secondaryTypeStrTwoHundredTwo = "202";
            string secondaryTypeStrTwoHundredThree = "203";
            // Under primary type "17", secondary types "131" and "137" are the targets that the
            // second pass copies into the deposit solve settings.
            string secondaryTypeStrThirteenone = "131";
            string secondaryTypeStrThirteenseven = "137";
            // These four secondary types, under primary type "7", record a COI type switch for
            // each segment whose CoverageID equals the transaction's tertiary type.
            string solveTypeLimPayTenStr = "LIMPAY10";
            string solveTypeLimPayFifteenStr = "LIMPAY15";
            string solveTypeLimPayTwentyStr = "LIMPAY20";
            string solveTypeLevelStr = "LEVEL";
            // Under primary type "7", "700" and "701" start coverage solves. Under primary type
            // "70", "702" and "703" set COI overrides and "704" sets the commission override. All
            // five are compared with the secondary type.
            string tertiaryTypeStrSevenHundred = "700";
            string tertiaryTypeStrSevenHundredOne = "701";
            string tertiaryTypeStrSevenHundredTwo = "702";
            string tertiaryTypeStrSevenHundredThree = "703";
            string tertiaryTypeStrSevenHundredFour = "704";
            // "3402" is compared with the tertiary type of a "340" solve. "3501" and "3502" give
            // modes "01" and "02" to withdrawals, loans and their solves.
            string tertiaryTypeStrThirtyFourZeroTwo = "3402";
            string tertiaryTypeStrThirtyFiveZeroOne = "3501";
            string tertiaryTypeStrThirtyFiveZeroTwo = "3502";
            // Compared only inside the secondary type "30" deposit branch. Any other value there
            // makes the transaction do nothing beyond setting the deposit modality.
            string supplementalSolveTypeZero = "00";
            string supplementalSolveTypeOne = "01";
            // Only these two mode texts set the occurrence count and step sizes. Any other mode
            // leaves the values from the previous in-window transaction in place.
            string transactionModeStrAnnual = "01";
            string transactionModeStrMonthly = "12";
            // Written into the death benefit option list for each month that a death benefit
            // transaction covers.
            string deathBenefitOptionOne = "01";
            string deathBenefitOptionTwo = "02";
            string deathBenefitOptionThree = "03";
            string deathBenefitOptionFour = "04";
            string deathBenefitOptionFive = "05";
            string taxExemptStrategyOne = "01";
            string taxExemptStrategyTwo = "02";
            string taxExemptStrategyThree = "03";
            // Segments of this policy with this product code get the default COI switch entries
            // and the default COI override entries.
            string productCodeStrFour = "04";
            // The modes written for withdrawals, loans and their solves when the tertiary type is
            // "3501" or "3502" respectively.
            string scheduledModeStrOne = "01";
            string scheduledModeStrTwo = "02";
            // Sets the length of every per-month list below. A transaction can only touch months 0
            // to monthsToIllustrate - 1.
            int monthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));
            // Every result is stored here by key. Branches later fetch the same list objects back
            // and change them in place, and the whole dictionary goes under
            // InputArraysCollectionKey at the end.
            Dictionary<string, object> resArraysCollection = new Dictionary<string, object>();
            // The capacity is only a size hint. The AddRange that follows creates the slots, which
            // every later index write needs, because a List indexer throws
            // ArgumentOutOfRangeException at or past Count.
            List<string> PITSolveTypeArray = new List<string>(monthsToIllustrate);
            // Each slot starts as the two-character text '' rather than an empty string. Readers
            // of this array see that text for months that no PIT solve transaction covers.
            PITSolveTypeArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            // Stored before any transaction is read, so every branch that fetches this key finds
            // the seeded list.
            AsHelper.CollectionSetValue(resArraysCollection, "PITSolveTypeArrayKey", PITSolveTypeArray);
            // Both triggers start at 0. Any matching solve transaction below raises them to 1, and
            // nothing lowers them again.
            AsHelper.CollectionSetValue(resArraysCollection, "SolveForPITTriggerKey", zeroIntegerValue);
            AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", zeroIntegerValue);
            // Unlike the per-month lists, this one starts empty. Its final length equals the
            // number of solve settings added, with a coverage solve counted once per matching
            // segment.
            List<string> SolveForDataGUIDArray = new List<string>(0);
            // Starts empty. Solve transaction GUIDs are added by insertion at the front or by
            // appending, depending on the solve kind.
            SolveForDataGUIDArray.AddRange(Enumerable.Repeat("''", 0));
            // Order example: deposit solve D, then withdrawal solve W, then coverage solve C. D is
            // inserted at the front, W is appended and C is inserted at the front, which leaves C,
            // D, W.
            AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray);
            // Set only by a scheduled-deposit transaction with supplemental solve type "01". Only
            // that flag makes the second pass over the transactions run, and the second pass fills
            // in that solve's target.
            bool ProcessSolveForTgtMonthFlag = falseBooleanFlag;
            // These variables are shared by all the segment loops and overwritten at every visited
            // segment. After a loop they hold the values of the last segment examined.
            object policySegment = null;
            string segmentPolicyGuidStr = string.Empty;
            string chkProductCodeStr = string.Empty;
            string segmentGuidStr = string.Empty;
            string tmpCOITypeSwitchArrayKeyStr = string.Empty;
            string tmpCOITypeSwitchKeyStr = string.Empty;
            string tmpCOITypeSwitchMKeyStr = string.Empty;
            string tmpCOITypeSwitchYKeyStr = string.Empty;
            // Only segments of this policy with product code "04" receive default COI type-switch
            // entries. The LimPay/Level branch later reads "COITypeSwitchArray_" + SegmentGUID, so
            // it can only find a list for segments set up here.
            List<SegmentDcl> SetLoopPolicySegment1 = illusCtx.Policy.Segments;
            // One index variable is reset and reused for both seeding loops, the basis loop and
            // both transaction passes. Each loop must therefore set it to 0 before starting.
            int loopIndex = 0;
            for (; loopIndex < SetLoopPolicySegment1.Count; loopIndex++)
            {
                policySegment = SetLoopPolicySegment1[loopIndex];
                segmentPolicyGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "PolicyGUID"));
                // A segment whose PolicyGUID differs from the policy's own PolicyGUID gets no
                // entries, here or in any later segment loop.
                if (segmentPolicyGuidStr == policyGuidStr)
                {
                    chkProductCodeStr = Convert.ToString(AsHelper.GetProperty(policySegment, "ProductCode"));
                    if (chkProductCodeStr == productCodeStrFour)
                    {
                        segmentGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "SegmentGUID"));
                        // Example: a segment with ProductCode "04" and SegmentGUID G gets
                        // COITypeSwitchArray_G, COITypeSwitch_G, COITypeSwitchMonth_G and
                        // COITypeSwitchYear_G.
                        tmpCOITypeSwitchArrayKeyStr = "COITypeSwitchArray_" + segmentGuidStr;
                        // Sized to the month count like the other per-month lists, so a switch can
                        // be recorded at any month from 0 to monthsToIllustrate - 1.
                        List<string> tempCOITypeSwitchArray = new List<string>(monthsToIllustrate);
                        // "NA" in a month means no COI type switch starts in that month.
                        tempCOITypeSwitchArray.AddRange(Enumerable.Repeat(naStr, monthsToIllustrate));
                        AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchArrayKeyStr, tempCOITypeSwitchArray);
                        tmpCOITypeSwitchKeyStr = "COITypeSwitch_" + segmentGuidStr;
                        // The switch type stays "NA" until a LimPay or Level transaction names
                        // this segment through its CoverageID.
                        AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchKeyStr, naStr);
                        tmpCOITypeSwitchMKeyStr = "COITypeSwitchMonth_" + segmentGuidStr;
                        AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchMKeyStr, zeroIntegerValue);
                        tmpCOITypeSwitchYKeyStr = "COITypeSwitchYear_" + segmentGuidStr;
                        // The default switch month is 0 and the default switch year is 1. This
                        // means "from the start" until a LimPay or Level transaction replaces
                        // both.
                        AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchYKeyStr, oneMonthNumber);
                    }
                }
            }
            // Option codes per month. Months that no death benefit transaction covers keep ''.
            List<string> DBOptionArray = new List<string>(monthsToIllustrate);
            DBOptionArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "DeathBenefitOptionArrayKey", DBOptionArray);
            List<double?> DeathBenefitIndexedPctArray = new List<double?>(monthsToIllustrate);
            // Filled from the transaction amount only for death benefit option "02". Every other
            // option writes 0 for its months.
            DeathBenefitIndexedPctArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "DeathBenefitIndexedPctArrayKey", DeathBenefitIndexedPctArray);
            List<string> TaxExemptStrategyArray = new List<string>(monthsToIllustrate);
            // Months that no tax exempt strategy transaction reaches keep the two-character text
            // ''.
            TaxExemptStrategyArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "TaxExemptStrategyArrayKey", TaxExemptStrategyArray);
            List<string> LumpSumDepositGuidArray = new List<string>(monthsToIllustrate);
            LumpSumDepositGuidArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "LumpSumDepositGuidArrayKey", LumpSumDepositGuidArray);
            // Amount arrays start at 0.0 and are summed into, so overlapping transactions of the
            // same kind add together. Each matching GUID array keeps the contributing transaction
            // GUIDs for a month, joined by ';'.
            List<double?> LumpSumDepositAmountArray = new List<double?>(monthsToIllustrate);
            LumpSumDepositAmountArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            // Summed per month by secondary type "41" transactions under primary type "4". Months
            // with no lump sum stay 0.0.
            AsHelper.CollectionSetValue(resArraysCollection, "LumpSumDepositAmountArrayKey", LumpSumDepositAmountArray);
            List<string> ScheduledDepositsGuidArray = new List<string>(monthsToIllustrate);
            ScheduledDepositsGuidArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            // Scheduled deposit GUIDs and amounts are written only by secondary type "30" with
            // supplemental solve type "00". A deposit solve marks its months elsewhere and leaves
            // these lists alone.
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledDepositsGuidArrayKey", ScheduledDepositsGuidArray);
            List<double?> ScheduledDepositsAmountArray = new List<double?>(monthsToIllustrate);
            ScheduledDepositsAmountArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledDepositsAmountArrayKey", ScheduledDepositsAmountArray);
            List<string> ScheduledWDGuidArray = new List<string>(monthsToIllustrate);
            ScheduledWDGuidArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            // Filled only by secondary type "52" withdrawals. The "520" withdrawal solve writes
            // modes into the mode list but no GUIDs or amounts.
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsGuidArrayKey", ScheduledWDGuidArray);
            List<double?> ScheduledWDAmountArray = new List<double?>(monthsToIllustrate);
            ScheduledWDAmountArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsAmountArrayKey", ScheduledWDAmountArray);
            List<string> ScheduledWDModeArray = new List<string>(monthsToIllustrate);
            // Withdrawal and loan modes start as "NA". They become "01" or "02" only in months
            // written by a transaction with tertiary type "3501" or "3502".
            ScheduledWDModeArray.AddRange(Enumerable.Repeat(naStr, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsModeArrayKey", ScheduledWDModeArray);
            List<string> ScheduledLoanGuidArray = new List<string>(monthsToIllustrate);
            ScheduledLoanGuidArray.AddRange(Enumerable.Repeat("''", monthsToIllustrate));
            // The loan GUID, amount and mode lists mirror the withdrawal lists and are filled by
            // secondary type "53". The "530" loan solve writes only modes.
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansGuidArrayKey", ScheduledLoanGuidArray);
            List<double?> ScheduledLoanAmountArray = new List<double?>(monthsToIllustrate);
            ScheduledLoanAmountArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansAmountArrayKey", ScheduledLoanAmountArray);
            List<string> ScheduledLoanModeArray = new List<string>(monthsToIllustrate);
            ScheduledLoanModeArray.AddRange(Enumerable.Repeat(naStr, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansModeArrayKey", ScheduledLoanModeArray);
            List<double?> LoanIntRateArray = new List<double?>(monthsToIllustrate);
            LoanIntRateArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            AsHelper.CollectionSetValue(resArraysCollection, "LoanInterestRateArrayKey", LoanIntRateArray);
            // Rate arrays (marginal tax, loan interest, fund value interest) are overwritten, not
            // summed. Where ranges overlap, the transaction processed later wins.
            List<double?> MTaxRateArray = new List<double?>(monthsToIllustrate);
            MTaxRateArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
            // Holds the amount of secondary type "20" transactions under primary type "2" for each
            // month they reach. All other months stay 0.0.
            AsHelper.CollectionSetValue(resArraysCollection, "MarginalTaxRateArrayKey", MTaxRateArray);
            // A single value, not per month. The last commission override transaction processed
            // sets it.
            double commissionOverrideRate = zeroNumberValue; 
            // Stored now so the key exists even when no "704" transaction is processed.
            AsHelper.CollectionSetValue(resArraysCollection, "CommissionOverrideRateKey", commissionOverrideRate);
            // A second pass over the same product code "04" segments. It gives each one a COI
            // override of type "NA" with rate 1.0, stored as a single number, not a list. A type
            // "70" transaction with secondary type "702" or "703" may later replace both for the
            // segment whose CoverageID matches.
            List<SegmentDcl> SetLoopPolicySegment2 = illusCtx.Policy.Segments;
            // Reuses the shared index, so the reset to 0 is needed after the first segment loop
            // left it at the segment count.
            loopIndex = 0;
            for (; loopIndex < SetLoopPolicySegment2.Count; loopIndex++)
            {
                policySegment = SetLoopPolicySegment2[loopIndex];
                segmentPolicyGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "PolicyGUID"));
                if (segmentPolicyGuidStr == policyGuidStr)
                {
                    chkProductCodeStr = Convert.ToString(AsHelper.GetProperty(policySegment, "ProductCode"));
                    if (chkProductCodeStr == productCodeStrFour)
                    {
                        segmentGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "SegmentGUID"));
                        string COIOverrideRateArray1KeyStr = "COIOverrideRate_" + segmentGuidStr;
                        // A rate of 1.0 is the default that goes with override type "NA".
                        double COIOverrideRate1 = oneNumberValue;
                        string COIOverrideTypeKeyStr = "COIOverrideType_" + segmentGuidStr;
                        AsHelper.CollectionSetValue(resArraysCollection, COIOverrideTypeKeyStr, naStr);
                        // Both values are single entries per segment, not lists. An override
                        // therefore applies to the segment as a whole, whatever the transaction's
                        // dates are.
                        AsHelper.CollectionSetValue(resArraysCollection, COIOverrideRateArray1KeyStr, COIOverrideRate1);
                    }
                }
            }
            // Maps IllustrationBasisID to IllustrationBasisGuid. Crediting rate transactions name
            // a basis by its ID in the tertiary type, and this lookup turns that ID into the
            // GUID-suffixed array key.
            Dictionary<string, object> fundValueInterestRateDictionary = new Dictionary<string, object>();
            // Used to build the condition dictionaries for bases. It is read again from the same
            // key after this loop.
            string illustrationRequestGUIDKeyStr = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
            // Only the first illustration request supplies bases here and transactions in both
            // passes. Other requests in the list are never read.
            List<IllustrationBasisDcl> illustrationBasesDcls = illusCtx.Policy.IllustrationRequests.First().IllustrationBases;
            loopIndex = 0;
            // Both the skip path and the normal path raise loopIndex. A path that left it
            // unchanged would repeat the same basis forever.
            while (loopIndex < illustrationBasesDcls.Count)
            {
                IllustrationBasisDcl setIterationIllustrationBasisDcl = illustrationBasesDcls[loopIndex];
                // The request GUID is the only value handed to the condition helper. Both
                // transaction passes build the same one-entry dictionary.
                Dictionary<string, object> IllustrationBasisPreconditionDictionary = new Dictionary<string, object>
                            {
                                {"IllustrationRequestGUID", illustrationRequestGUIDKeyStr}
                            };
                
                // Bases whose condition against this request GUID is false are skipped. They get
                // neither a rate array nor an entry in the ID lookup.
                if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(IllustrationBasisPreconditionDictionary, setIterationIllustrationBasisDcl))
                    { 
                        loopIndex++;
                        continue;
                     }
                object objIllustrationBasis =setIterationIllustrationBasisDcl;
                // The basis GUID becomes the suffix of the basis's rate list key, and the basis ID
                // becomes its key in the lookup below.
                string illustrationBasisGUIDStr = Convert.ToString(AsHelper.GetProperty(objIllustrationBasis, "IllustrationBasisGuid"));
                List<double?> fundValueRateArray = new List<double?>(monthsToIllustrate);
                        // A basis with no crediting rate transaction keeps 0.0 in every month.
                        fundValueRateArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                // Example: a basis with GUID B gets FundValueInterestRateArray_B, and its
                // IllustrationBasisID maps to B in the lookup.
                string tempArrayKeyStr1 = "FundValueInterestRateArray_" + illustrationBasisGUIDStr;
                AsHelper.CollectionSetValue(resArraysCollection, tempArrayKeyStr1, fundValueRateArray);
                string illustrationBasisIDStr = Convert.ToString(AsHelper.GetProperty(objIllustrationBasis, "IllustrationBasisID"));
                // Stored in the local lookup, not in the result. The ID-to-GUID map is only used
                // by crediting rate transactions during this call.
                AsHelper.CollectionSetValue(fundValueInterestRateDictionary, illustrationBasisIDStr, illustrationBasisGUIDStr);
                // Raises the index after the basis has been stored. The skip path raises it on its
                // own before continuing.
                loopIndex++;
            }
            // Read again from the same key, so it matches the length the lists above were built
            // with.
            monthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));
            // Caps the 1-based end year of each transaction and sets the length of the date
            // window.
            int yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            // Month and year offsets are measured from this date itself, while the window uses its
            // first-of-month form.
            System.DateTime? illustrationStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationStartDateKey"));
            illustrationRequestGUIDKeyStr = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
            // Raised once for each transaction that passes the request condition in the first
            // pass. A count still at zero afterwards turns the illustration off.
            int processedTransactionCount = zeroMonthIndexNumber;
            // The window opens on the first day of the illustration start month. It closes
            // yearsToIllustrate years after that day, and the close is exclusive.
            var effectiveDate = illustrationStartDate;
            effectiveDate = AsHelper.ReplaceDayOfMonth(effectiveDate, oneMonthNumber);
            var endDate = AsHelper.YearsAdd(effectiveDate, yearsToIllustrate);
            // Receives the GUID of each supplemental "01" deposit solve. The second pass builds
            // its lookup key from it and runs only when the flag shows such a solve was seen.
            string SolveForDataCollectionKeyStr = string.Empty;
            // These three values carry over from one transaction to the next. Monthly mode sets
            // all three. Annual mode also sets all three, with a 12-month step for both
            // incrementMonthValue and incrementByValue2.
            int activeDurationOfMonths = 0;
            int incrementMonthValue = 0;
            int incrementByValue2 = 0;
            // Both start as "" and change only on a matching secondary type. The first death
            // benefit or tax exempt transaction with an unlisted secondary type therefore writes
            // "" into its months.
            string DBOption = string.Empty;
            string TaxExemptStrategy = string.Empty;
            string scheduledModeValue = string.Empty;
            // Transactions are read in list order. For overwritten values the later transaction
            // wins, and for summed values later transactions add to earlier ones.
            List<IllustrationTransactionDcl> illustrationTransactionsDcls = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions;
            loopIndex = 0;
            while (loopIndex < illustrationTransactionsDcls.Count)
            {
                IllustrationTransactionDcl setIterationIllustrationTransactionDcl = illustrationTransactionsDcls[loopIndex];
                Dictionary<string, object> IllustrationTransactionPreconditionDictionary = new Dictionary<string, object>
                            {
                                    {"IllustrationRequestGUID", illustrationRequestGUIDKeyStr}
                            };
                // A transaction failing the request condition is skipped without being counted. A
                // transaction that passes is counted even if its start date falls outside the
                // window.
                if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(IllustrationTransactionPreconditionDictionary, setIterationIllustrationTransactionDcl))
                { 
                    loopIndex++;
                    continue;
                }
                object objIllustrationTransaction = setIterationIllustrationTransactionDcl;
                // This GUID is what the GUID lists, the solve settings key and the solve GUID list
                // record for this transaction.
                string illustrationTransactionGUIDStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "IllustrationTransactionGUID"));
                // The primary type picks the branch and the secondary type picks the action within
                // it. Depending on the branch, the tertiary type is a mode selector, a CoverageID,
                // a basis ID or a solve subtype.
                string primaryTypeStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "PrimaryType"));
                string secondaryTypeStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "SecondaryType"));
                string tertiaryTypeStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "TertiaryType"));
                // Depending on the branch, the amount is a lump sum, deposit, withdrawal or loan
                // amount, a death benefit percentage, a tax or interest rate, an override value,
                // or a solve amount or target.
                double amount = AsHelper.ToDouble(AsHelper.GetProperty(objIllustrationTransaction, "Amount"));
                double increasePercent = AsHelper.ToDouble(AsHelper.GetProperty(objIllustrationTransaction, "IncreasePercent"));
                string supplementalSolveType = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "SupplementalSolveType"));
                // Read as text and compared with "01" and "12". It is also stored as the deposit
                // modality, the PIT modality and the "340" solve duration modality.
                string transactionModeStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "TransactionMode"));
                // Used for the window test. A transaction whose start date lies outside the window
                // writes nothing in this pass.
                var startDateDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(objIllustrationTransaction, "StartDate"));
                // The end date sets the occurrence count and the end of the solve period.
                var endDateDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(objIllustrationTransaction, "EndDate"));
                // Only the start date is checked against the window. The end date may fall past
                // it, and the write loops stop at monthsToIllustrate instead.
                if (effectiveDate <= startDateDate && endDate > startDateDate)
                {
                    // Example: an illustration starting in month M and a transaction starting in
                    // month M+3 give transactionStartMonth 3 and, within the first policy year,
                    // transactionStartYear 1.
                    int transactionStartMonth = AsHelper.MonthsDiffOf(illustrationStartDate, startDateDate);
                    // Adding one to DurationOf makes the year 1-based, while the month offset
                    // stays 0-based.
                    int transactionStartYear = AsHelper.DurationOf(illustrationStartDate, startDateDate) + 1;
                    // This offset bounds monthly occurrences and ends the solve period. Annual
                    // occurrences are counted from YearsDiffOf instead.
                    int transactionEndMonth = AsHelper.MonthsDiffOf(illustrationStartDate, endDateDate);
                    int transactionEndYear = (AsHelper.DurationOf(illustrationStartDate, endDateDate)) + 1;
                    // An end date earlier than the start is raised to the start month, so a solve
                    // period always covers at least one month.
                    transactionEndMonth = AsHelper.MaxOf(transactionStartMonth, transactionEndMonth);
                    // The end year is capped at yearsToIllustrate. The uncapped value from the
                    // line above is discarded.
                    transactionEndYear = AsHelper.MinOf((AsHelper.DurationOf(illustrationStartDate, endDateDate) + 1), yearsToIllustrate);
                    
                    // Only modes "12" and "01" set the three values. A transaction with any other
                    // mode reuses the values of the previous in-window transaction. If it is the
                    // first such transaction it sees 0 occurrences, and none of its month loops
                    // run.
                    if (transactionModeStr == transactionModeStrMonthly)
                    {
                        // Example: months 3 to 14 give 12 occurrences written at months 3, 4 and
                        // so on up to 14.
                        activeDurationOfMonths = transactionEndMonth - transactionStartMonth + 1;
                        
                        // Monthly mode sets both step variables to one, so the month-0 step and
                        // the normal step are the same.
                        incrementMonthValue = oneMonthNumber;
                        incrementByValue2 = oneMonthNumber;
                    }
                    if (transactionModeStr == transactionModeStrAnnual)
                    {
                        // One occurrence per anniversary plus the first. Dates four whole years
                        // apart give 5 occurrences at start, +12, +24, +36 and +48 months.
                        int durationYears = AsHelper.YearsDiffOf(startDateDate, endDateDate);
                        activeDurationOfMonths = durationYears + 1;
                        incrementMonthValue = 12;
                        // In annual mode the month-0 step and the later steps are both 12, so the
                        // cursor moves by a year from any month, 0 included.
                        incrementByValue2 = incrementMonthValue;
                    }
                    // A running cursor for the branch that matches below. The branches test
                    // different primary types, so a transaction passes through only one loop.
                    var processMonthValue = transactionStartMonth;
                        //DEATH BENEFIT
                        if (primaryTypeStr == primaryTypeStrOne)
                        {
                            // The empty list is replaced at once by the stored list. Writes go
                            // into the same list held in resArraysCollection, and the set call
                            // after the loop stores that same list again.
                            List<string> DBOptionArray1 = new List<string>(zeroIntegerValue);
                        DBOptionArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        // The cast relies on the seeded value under this key being a List<string>.
                        DBOptionArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "DeathBenefitOptionArrayKey");
                            List<double?> DBIndexedPctArray1 = new List<double?>(zeroIntegerValue);
                        DBIndexedPctArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        // The indexed percentages sit in a parallel list next to the options, one
                        // slot per month.
                        DBIndexedPctArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "DeathBenefitIndexedPctArrayKey");
                            // Reset for each death benefit transaction. Only option "02" sets it
                            // to the amount.
                            double DBIndexedPct = zeroNumberValue;
                            // Secondary types "11" to "15" map to options "01" to "05". Any other
                            // secondary type leaves DBOption as the previous transaction set it.
                            if (secondaryTypeStr == secondaryTypeStrEleven)
                            {
                                DBOption = deathBenefitOptionOne;
                            }
                            if (secondaryTypeStr == secondaryTypeStrTwelve)
                            {
                                DBOption = deathBenefitOptionTwo;
                                // Example: secondary type "12" with amount 5 writes option "02"
                                // and 5 into each covered month, while "11" writes "01" and 0.
                                DBIndexedPct = amount;
                            }
                            if (secondaryTypeStr == secondaryTypeStrThirteen)
                            {
                                DBOption = deathBenefitOptionThree;
                            }
                            if (secondaryTypeStr == secondaryTypeStrFourteen)
                            {
                                DBOption = deathBenefitOptionFour;
                            }
                            if (secondaryTypeStr == secondaryTypeStrFifteen)
                            {
                                DBOption = deathBenefitOptionFive;
                            }
                            // Example in monthly mode: start month 10 and end month 12 give 3
                            // occurrences, written at months 10, 11 and 12.
                            for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                            {
                                // The cursor moves by one whatever the mode. An annual death
                                // benefit transaction therefore fills that many consecutive
                                // months, not one month per year.
                                if (processMonthValue >= zeroMonthIndexNumber)
                                {
                                    // A month before 0 is not written, but it still advances the
                                    // cursor and uses up one occurrence.
                                    DBOptionArray1[AsHelper.ToInt(processMonthValue)] = DBOption;
                                    // The percentage is written even when it is 0. A later death
                                    // benefit option other than "02" therefore clears an earlier
                                    // percentage in the months they share.
                                    DBIndexedPctArray1[processMonthValue] = DBIndexedPct;
                                }

                                processMonthValue++;
                                // The break keeps every index inside the list. A transaction
                                // reaching past the last month is cut off there.
                                if (processMonthValue >= monthsToIllustrate)
                                {
                                    break;
                                }
                            }

                            AsHelper.CollectionSetValue(resArraysCollection, "DeathBenefitOptionArrayKey", DBOptionArray1);
                            // Both lists are stored back together, so readers see a matching
                            // option and percentage for every month.
                            AsHelper.CollectionSetValue(resArraysCollection, "DeathBenefitIndexedPctArrayKey", DBIndexedPctArray1);
                        }

                        // TAX EXEMPT STRATEGY
                        if (primaryTypeStr == primaryTypeStrTwenty)
                        {
                            List<string> TaxExemptStrategyArray1 = new List<string>(zeroIntegerValue);
                        TaxExemptStrategyArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        TaxExemptStrategyArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "TaxExemptStrategyArrayKey");
                            // Secondary types "201" to "203" map to strategies "01" to "03". Any
                            // other value keeps the strategy from the previous transaction.
                            if (secondaryTypeStr == secondaryTypeStrTwoHundredOne)
                            {
                                TaxExemptStrategy = taxExemptStrategyOne;
                            }
                            if (secondaryTypeStr == secondaryTypeStrTwoHundredTwo)
                            {
                                TaxExemptStrategy = taxExemptStrategyTwo;
                            }
                            if (secondaryTypeStr == secondaryTypeStrTwoHundredThree)
                            {
                                TaxExemptStrategy = taxExemptStrategyThree;
                            }
                            // Like the death benefit loop, this steps by one month regardless of
                            // mode.
                            for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                            {
                                if (processMonthValue >= zeroMonthIndexNumber)
                                {
                                    // Example: secondary type "202" in monthly mode over months 0
                                    // to 5 fills months 0 to 5 with strategy "02".
                                    TaxExemptStrategyArray1[AsHelper.ToInt(processMonthValue)] = TaxExemptStrategy;
                                }

                                processMonthValue++;
                                // The same end-of-list break as in the death benefit loop, so a
                                // strategy running past the last month stops there.
                                if (processMonthValue >= monthsToIllustrate)
                                {
                                    break;
                                }
                            }

                            AsHelper.CollectionSetValue(resArraysCollection, "TaxExemptStrategyArrayKey", TaxExemptStrategyArray1);
                        }

                        // MARGINAL TAX
                        if (primaryTypeStr == primaryTypeStrTwo)
                        {
                            // Under primary type "2", only secondary type "20" writes anything.
                            // Other secondary types under that primary type change no list.
                            if (secondaryTypeStr == secondaryTypeStrTwenty)
                            {
                                List<double?> MTaxRateArray1 = new List<double?>(zeroIntegerValue);
                        MTaxRateArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        MTaxRateArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "MarginalTaxRateArrayKey");
                                // Example in annual mode with 60 months: start month 0 over four
                                // years writes months 0, 12, 24, 36 and 48. The cursor then
                                // reaches 60 and the loop stops.
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    // Written before any step. This loop has no check for a
                                    // negative month.
                                    MTaxRateArray1[processMonthValue] = amount;
                                    // After month 0, the step is the mode step, 12 in annual mode.
                                    // From month 0 itself the step is incrementByValue2. The two
                                    // tests are separate statements, so a cursor the first test
                                    // moves past 0 is never moved again by the second test in the
                                    // same pass.
                                    if (processMonthValue > zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                    }

                                    if (processMonthValue == zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementByValue2;
                                    }

                                    // Checked after each step, so a step never leads to a write
                                    // past the last month.
                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                // Stores the rate list back. Months outside every marginal tax
                                // transaction keep 0.0.
                                AsHelper.CollectionSetValue(resArraysCollection, "MarginalTaxRateArrayKey", MTaxRateArray1);
                            }
                        }

                        // COMMISSION OVERRIDES
                        if (primaryTypeStr == primaryTypeStrSeventy)
                        {
                            // Secondary type "704" under primary "70". The COI override block
                            // further down handles "702" and "703" under the same primary type.
                            if (secondaryTypeStr == tertiaryTypeStrSevenHundredFour)
                            {
                                // Only this single value is stored, not a per-month list, so the
                                // transaction dates only decide whether it is in the window.
                                commissionOverrideRate = amount;
                                AsHelper.CollectionSetValue(resArraysCollection, "CommissionOverrideRateKey", commissionOverrideRate);
                            }
                        }

                        //PREMIUM
                        if (primaryTypeStr == primaryTypeStrFour)
                        {
                            // Lump sums are summed per month, and the transaction GUID is added to
                            // that month's ';'-joined list. Two transactions in the same month
                            // give amount A+B and "guidA;guidB" after the initial text.
                            if (secondaryTypeStr == secondaryTypeStrFourtyone)
                            {
                                List<string> LumpSumDepositGuidArray1 = new List<string>(zeroIntegerValue);
                        LumpSumDepositGuidArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        // The cast relies on the seeded list under this key. Lump sums from
                        // earlier transactions are already in it.
                        LumpSumDepositGuidArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "LumpSumDepositGuidArrayKey");
                                List<double?> LumpSumDepositAmountArray1 = new List<double?>(zeroIntegerValue);
                        LumpSumDepositAmountArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        LumpSumDepositAmountArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "LumpSumDepositAmountArrayKey");
                                // Each occurrence reads the month's current GUID text and amount
                                // and adds to them rather than replacing them.
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    string setLumpSumDepositGuidStr = Convert.ToString(AsHelper.ItemAtIndex(LumpSumDepositGuidArray1, processMonthValue));
                                    // The slot starts as the two-character text '', so this test
                                    // is true even for the first transaction. Example: G1 alone
                                    // gives '';G1.
                                    if (setLumpSumDepositGuidStr != "")
                                    {
                                        setLumpSumDepositGuidStr = setLumpSumDepositGuidStr + ";";
                                    }

                                    setLumpSumDepositGuidStr = setLumpSumDepositGuidStr + illustrationTransactionGUIDStr;
                                    // The joined text replaces the month's slot. The amount is
                                    // summed separately just below.
                                    LumpSumDepositGuidArray1[processMonthValue] = setLumpSumDepositGuidStr;
                                    double getLumpSumDepositAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LumpSumDepositAmountArray1, processMonthValue));
                                    // Example: lump sums of 1000 and 500 in the same month leave
                                    // 1500 in that month.
                                    getLumpSumDepositAmount = getLumpSumDepositAmount + amount;
                                    LumpSumDepositAmountArray1[processMonthValue] = getLumpSumDepositAmount;
                                    // Uses the same month-0 stepping rule as the marginal tax
                                    // loop.
                                    if (processMonthValue > zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                    }

                                    if (processMonthValue == zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementByValue2;
                                    }

                                    // Breaks after a step that leaves the list. Example in annual
                                    // mode from month 1 with 24 months: months 1 and 13 are
                                    // written, and the step to 25 ends the loop.
                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                // The GUID list and the amount list are stored back as a pair, so
                                // both keep the same months filled.
                                AsHelper.CollectionSetValue(resArraysCollection, "LumpSumDepositGuidArrayKey", LumpSumDepositGuidArray1);
                                AsHelper.CollectionSetValue(resArraysCollection, "LumpSumDepositAmountArrayKey", LumpSumDepositAmountArray1);
                            }
                        }

                        // SCHEDULED DEPOSITS
                        if (primaryTypeStr == primaryTypeStrThree)
                        {
                            // Every primary type "3" transaction overwrites the deposit modality,
                            // so the last one processed decides it.
                            AsHelper.CollectionSetValue(resArraysCollection, "DepositModalityKey", transactionModeStr);
                            // Within primary type "3", only secondary type "30" looks at the
                            // supplemental solve type.
                            if (secondaryTypeStr == secondaryTypeStrThirty)
                            {
                                // Supplemental solve type "00" means a fixed scheduled deposit.
                                // "01" means the deposit is the value to solve for.
                                if (supplementalSolveType == supplementalSolveTypeZero)
                                {
                                    List<string> ScheduledDepositsGuidArray1 = new List<string>(zeroIntegerValue);
                        ScheduledDepositsGuidArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledDepositsGuidArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledDepositsGuidArrayKey");
                                    List<double?> ScheduledDepositsAmountArray1 = new List<double?>(zeroIntegerValue);
                        ScheduledDepositsAmountArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        ScheduledDepositsAmountArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledDepositsAmountArrayKey");
                                    // Example in annual mode: start month 2 over two years gives 3
                                    // occurrences at months 2, 14 and 26, with nothing written in
                                    // between.
                                    for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                    {
                                        if (processMonthValue >= zeroMonthIndexNumber)
                                        {
                                            string setScheduledDepositsGuidStr = Convert.ToString(AsHelper.ItemAtIndex(ScheduledDepositsGuidArray1, processMonthValue));
                                            if (setScheduledDepositsGuidStr != "")
                                            {
                                                setScheduledDepositsGuidStr = setScheduledDepositsGuidStr + ";";
                                            }

                                            setScheduledDepositsGuidStr = setScheduledDepositsGuidStr + illustrationTransactionGUIDStr;
                                            ScheduledDepositsGuidArray1[processMonthValue] = setScheduledDepositsGuidStr;
                                            double getScheduledDepositAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScheduledDepositsAmountArray1, processMonthValue));
                                            getScheduledDepositAmount = getScheduledDepositAmount + amount;
                                            // Summed like lump sums, so overlapping scheduled
                                            // deposits in a month add together.
                                            ScheduledDepositsAmountArray1[processMonthValue] = getScheduledDepositAmount;
                                        }

                                        // Scheduled deposits always step by the mode step, with no
                                        // special case at month 0.
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                        // A step that lands at or past the list end stops the loop
                                        // before the next write.
                                        if (processMonthValue >= monthsToIllustrate)
                                        {
                                            break;
                                        }
                                    }

                                    // Stores the deposit GUIDs and amounts back. Months outside
                                    // every fixed deposit keep '' and 0.0.
                                    AsHelper.CollectionSetValue(resArraysCollection, "ScheduledDepositsGuidArrayKey", ScheduledDepositsGuidArray1);
                                    AsHelper.CollectionSetValue(resArraysCollection, "ScheduledDepositsAmountArrayKey", ScheduledDepositsAmountArray1);
                                }

                                // A deposit solve writes no amount into the scheduled deposit
                                // lists. Its months are marked only in the solve indicator.
                                if (supplementalSolveType == supplementalSolveTypeOne)
                                {
                                    // This is the only place the flag is set. Without an "01"
                                    // deposit solve the second pass never runs, even when "17"
                                    // transactions exist.
                                    ProcessSolveForTgtMonthFlag = trueBooleanFlag;
                                    // If several deposit solves exist, only the last one processed
                                    // is used as the target of the second pass.
                                    SolveForDataCollectionKeyStr = illustrationTransactionGUIDStr;
                                    AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                    // The solve settings for one transaction, later found through
                                    // "SolveForDataCollection_" + its GUID. Start and end months
                                    // are 0-based indexes. Years are 1-based, with the end year
                                    // capped at yearsToIllustrate.
                                    Dictionary<string, object> SolveForInputCollection = new Dictionary<string, object>();
                                    // The settings repeat the trigger and take the type and
                                    // subtype from this transaction. The second pass may replace
                                    // both and add a target amount, month and year.
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveTypeKey", secondaryTypeStr);
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveSubTypeKey", tertiaryTypeStr);
                                    // Example: a transaction running from month 12 to month 47
                                    // stores start month 12 and end month 47. The years come from
                                    // the 1-based durations, with the end year capped at
                                    // yearsToIllustrate.
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartMonthKey", transactionStartMonth);
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndMonthKey", transactionEndMonth);
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndYearKey", transactionEndYear);
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartYearKey", transactionStartYear);

                                    List<double?> SchdDepositsSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdDepositsSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                    // Stored before it is filled. The same list object is stored
                                    // again after the loop.
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);

                                    List<double?> SchdWDLoansSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdWDLoansSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                    // The withdrawal and loan indicator is created for every
                                    // solve, but for deposit solves it stays 0.0.
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);
                                    // Steps by the mode step from the first occurrence, the same
                                    // way as fixed scheduled deposits.
                                    for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                    {
                                        if (processMonthValue >= zeroMonthIndexNumber)
                                        {
                                            // A 1.0 marks each month in which the solved deposit
                                            // applies. Other months stay 0.0.
                                            SchdDepositsSolveIndicator[processMonthValue] = oneNumberValue;
                                        }

                                        processMonthValue = processMonthValue + incrementMonthValue;
                                        if (processMonthValue >= monthsToIllustrate)
                                        {
                                            break;
                                        }
                                    }

                                    // Stores the filled indicator under the same key as before.
                                    // The object is the one stored above.
                                    AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);
                                    // Example: transaction GUID T is stored under
                                    // SolveForDataCollection_T.
                                    string tempCollectionKeyStr = "SolveForDataCollection_" + illustrationTransactionGUIDStr;
                                    AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection);

                                    List<string> SolveForDataGUIDArray1 = new List<string>(zeroIntegerValue);
                        SolveForDataGUIDArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                                    SolveForDataGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "SolveForDataGUIDArrayKey");
                                    // Inserted at the front, so among solves added this way the
                                    // last transaction processed comes first.
                                    SolveForDataGUIDArray1.Insert(zeroMonthIndexNumber, illustrationTransactionGUIDStr);
                                    // Stores the updated solve GUID list back in the result.
                                    AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray1);
                                }
                            }

                            // Secondary types "34" and "300" mark point-in-time solve months with
                            // the secondary type itself. Unmarked months keep ''.
                            if (secondaryTypeStr == secondaryTypeStr34 || secondaryTypeStr == tertiaryTypeStrThreeHundred)
                            {
                                List<string> PITSolveTypeArray1 = new List<string>(zeroIntegerValue);
                        PITSolveTypeArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                        PITSolveTypeArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "PITSolveTypeArrayKey");

                                // Example: a monthly "34" transaction from month 6 to month 8
                                // writes "34" into months 6, 7 and 8.
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    if (processMonthValue >= zeroMonthIndexNumber)
                                    {
                                        // A later PIT transaction overwrites the type in months it
                                        // shares with an earlier one.
                                        PITSolveTypeArray1[AsHelper.ToInt(processMonthValue)] = secondaryTypeStr;
                                    }

                                    processMonthValue = processMonthValue + incrementMonthValue;
                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                AsHelper.CollectionSetValue(resArraysCollection, "PITSolveTypeArrayKey", PITSolveTypeArray1);
                                // The last PIT transaction processed decides the modality.
                                AsHelper.CollectionSetValue(resArraysCollection, "PITSolveModalityKey", transactionModeStr);
                                // Raised without touching the deposit solve flag, so PIT
                                // transactions do not cause the second pass.
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForPITTriggerKey", oneIntegerValue);
                            }

                            // Secondary types "341" and "301" set up a target solve over the
                            // deposit months, like the "01" deposit solve. They do not take part
                            // in the second pass.
                            if (secondaryTypeStr == tertiaryTypeStrThreeFourtyone || secondaryTypeStr == tertiaryTypeStrThreeHundredOne)
                            {
                                // SolveForDataCollectionKeyStr is left unchanged here, so a later
                                // "17" target still updates the last "01" deposit solve, not this
                                // one.
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                Dictionary<string, object> SolveForInputCollection = new Dictionary<string, object>();
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveTypeKey", secondaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveSubTypeKey", tertiaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartMonthKey", transactionStartMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndMonthKey", transactionEndMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndYearKey", transactionEndYear);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartYearKey", transactionStartYear);

                                List<double?> SchdDepositsSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdDepositsSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);

                                List<double?> SchdWDLoansSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdWDLoansSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);
                                // Marks the deposit indicator months with the deposit stepping
                                // rule, starting at the transaction's start month.
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    if (processMonthValue >= zeroMonthIndexNumber)
                                    {
                                        SchdDepositsSolveIndicator[processMonthValue] = oneNumberValue;
                                    }

                                    processMonthValue = processMonthValue + incrementMonthValue;
                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);
                                string tempCollectionKeyStr = "SolveForDataCollection_" + illustrationTransactionGUIDStr;
                                // As with the deposit solve, these settings are found through
                                // SolveForDataCollection_ followed by the transaction GUID.
                                AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection);

                                List<string> SolveForDataGUIDArray1 = new List<string>(zeroIntegerValue);
                        SolveForDataGUIDArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                                SolveForDataGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "SolveForDataGUIDArrayKey");
                                SolveForDataGUIDArray1.Insert(zeroMonthIndexNumber, illustrationTransactionGUIDStr);
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray1);
                            }

                            // Secondary type "340" stores the solve period and the amount and
                            // modality, but marks no months in either indicator array.
                            if (secondaryTypeStr == tertiaryTypeStrThreeFourty)
                            {
                                // Like "341" and "301", this branch leaves the deposit solve flag
                                // and SolveForDataCollectionKeyStr unchanged.
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                Dictionary<string, object> SolveForInputCollection = new Dictionary<string, object>();
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveTypeKey", secondaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveSubTypeKey", tertiaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartMonthKey", transactionStartMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndMonthKey", transactionEndMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndYearKey", transactionEndYear);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartYearKey", transactionStartYear);

                                List<double?> SchdDepositsSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdDepositsSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);

                                List<double?> SchdWDLoansSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdWDLoansSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);

                                // Only "340" solves store an amount and a modality in their
                                // settings.
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForDurationAmountKey", amount);
                                // The modality stored is the transaction's own mode text, whatever
                                // it holds, not only "01" or "12".
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForDurationModalityKey", transactionModeStr);

                                // Tertiary type "3402" also raises the PIT trigger and sets the
                                // PIT modality, without writing any month into the PIT solve type
                                // array.
                                if (tertiaryTypeStr == tertiaryTypeStrThirtyFourZeroTwo)
                                {
                                    AsHelper.CollectionSetValue(resArraysCollection, "PITSolveModalityKey", transactionModeStr);
                                    AsHelper.CollectionSetValue(resArraysCollection, "SolveForPITTriggerKey", oneIntegerValue);
                                }

                                string tempCollectionKeyStr = "SolveForDataCollection_" + illustrationTransactionGUIDStr;
                                AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection);

                                List<string> SolveForDataGUIDArray1 = new List<string>(zeroIntegerValue);
                        SolveForDataGUIDArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                                SolveForDataGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "SolveForDataGUIDArrayKey");
                                // Inserted at the front, like the deposit solves.
                                SolveForDataGUIDArray1.Insert(zeroMonthIndexNumber, illustrationTransactionGUIDStr);
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray1);
                            }
                        }

                        // SCHEDULED WITHDRAWALS & LOANS
                        if (primaryTypeStr == primaryTypeStrFive)
                        {
                            // Under primary type "5" the branches depend on secondary types "52",
                            // "520", "53" and "530", and at most one of them runs for a
                            // transaction.
                            if (secondaryTypeStr == secondaryTypeStrFiftyTwo)
                            {
                                // Scheduled withdrawals: amounts are summed per month and GUIDs
                                // are ';'-joined, as for lump sums.
                                List<string> ScheduledWDGuidArray1 = new List<string>(zeroIntegerValue);
                        ScheduledWDGuidArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledWDGuidArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledWithdrawalsGuidArrayKey");
                                List<double?> ScheduledWDAmountArray1 = new List<double?>(zeroIntegerValue);
                        ScheduledWDAmountArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        ScheduledWDAmountArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledWithdrawalsAmountArrayKey");
                                List<string> ScheduledWDModeArray1 = new List<string>(zeroIntegerValue);
                        ScheduledWDModeArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledWDModeArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledWithdrawalsModeArrayKey");
                                // Example in monthly mode over months 0 to 2: month 0 is written
                                // and the month-0 step moves the cursor to 1. Months 1 and 2 then
                                // follow by the normal step.
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    string setScheduledWDGuidStr = Convert.ToString(AsHelper.ItemAtIndex(ScheduledWDGuidArray1, processMonthValue));
                                    if (setScheduledWDGuidStr != "")
                                    {
                                        setScheduledWDGuidStr = setScheduledWDGuidStr + ";";
                                    }

                                    setScheduledWDGuidStr = setScheduledWDGuidStr + illustrationTransactionGUIDStr;
                                    ScheduledWDGuidArray1[processMonthValue] = setScheduledWDGuidStr;
                                    // Only tertiary types "3501" and "3502" set a mode for the
                                    // month. Any other value leaves that month's mode as it was.
                                    if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroOne)
                                    {
                                        // Example: tertiary type "3502" writes mode "02" in each
                                        // covered month, and "3501" writes "01".
                                        ScheduledWDModeArray1[AsHelper.ToInt(processMonthValue)] = scheduledModeStrOne;
                                    }

                                    if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroTwo)
                                    {
                                        ScheduledWDModeArray1[AsHelper.ToInt(processMonthValue)] = scheduledModeStrTwo;
                                    }

                                    double getScheduledWDAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScheduledWDAmountArray1, processMonthValue));
                                    getScheduledWDAmount = getScheduledWDAmount + amount;
                                    // Withdrawal amounts add up per month in the same way as lump
                                    // sums.
                                    ScheduledWDAmountArray1[processMonthValue] = getScheduledWDAmount;
                                    // Uses the same month-0 stepping rule as the marginal tax
                                    // loop.
                                    if (processMonthValue > zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                    }

                                    if (processMonthValue == zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementByValue2;
                                    }

                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                // All three withdrawal lists are stored back after the loop and
                                // stay aligned month by month.
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsGuidArrayKey", ScheduledWDGuidArray1);
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsAmountArrayKey", ScheduledWDAmountArray1);
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsModeArrayKey", ScheduledWDModeArray1);
                            }

                            // Secondary type "520" is a withdrawal solve. It marks its months in
                            // the withdrawal/loan solve indicator and writes its mode into the
                            // same mode array that fixed withdrawals use.
                            if (secondaryTypeStr == secondaryTypeStrFiveTwenty)
                            {
                                // A withdrawal solve writes no GUID or amount. It only marks solve
                                // months and writes their modes.
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                Dictionary<string, object> SolveForInputCollection = new Dictionary<string, object>();
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveTypeKey", secondaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveSubTypeKey", tertiaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartMonthKey", transactionStartMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndMonthKey", transactionEndMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndYearKey", transactionEndYear);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartYearKey", transactionStartYear);

                                List<double?> SchdDepositsSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdDepositsSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);

                                List<double?> SchdWDLoansSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdWDLoansSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                // Only the withdrawal and loan indicator is marked for this solve.
                                // The deposit indicator stays 0.0.
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);

                                List<string> ScheduledWDModeArray1 = new List<string>(zeroIntegerValue);
                        ScheduledWDModeArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledWDModeArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledWithdrawalsModeArrayKey");

                                // scheduledModeValue is shared across transactions. With a
                                // tertiary type other than "3501" or "3502", it keeps the mode of
                                // an earlier transaction, or "" if none set it.
                                if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroOne)
                                {
                                    scheduledModeValue = scheduledModeStrOne;
                                }

                                if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroTwo)
                                {
                                    scheduledModeValue = scheduledModeStrTwo;
                                }

                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    if (processMonthValue >= zeroMonthIndexNumber)
                                    {
                                        SchdWDLoansSolveIndicator[processMonthValue] = oneNumberValue;
                                        // The mode comes from scheduledModeValue, so the text
                                        // written for this solve can carry over from an earlier
                                        // transaction.
                                        ScheduledWDModeArray1[AsHelper.ToInt(processMonthValue)] = scheduledModeValue;
                                    }

                                    // This solve steps by the mode step every time, with no
                                    // special case at month 0, unlike fixed withdrawals.
                                    processMonthValue = processMonthValue + incrementMonthValue;
                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);
                                // Fixed withdrawals and this solve write the same mode list, so in
                                // months they share the transaction processed later wins.
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledWithdrawalsModeArrayKey", ScheduledWDModeArray1);
                                string tempCollectionKeyStr = "SolveForDataCollection_" + illustrationTransactionGUIDStr;
                                // Stored under SolveForDataCollection_ followed by the transaction
                                // GUID, like every other solve.
                                AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection);

                                List<string> SolveForDataGUIDArray1 = new List<string>(zeroIntegerValue);
                        SolveForDataGUIDArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                                SolveForDataGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "SolveForDataGUIDArrayKey");
                                // Appended at the end, unlike the deposit and coverage solves,
                                // which are inserted at the front.
                                AsHelper.AppendTo(ref SolveForDataGUIDArray1, illustrationTransactionGUIDStr);
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray1);
                            }

                            if (secondaryTypeStr == secondaryTypeStrFiftyThree)
                            {
                                // Scheduled loans follow the same summing, GUID joining and mode
                                // rules as scheduled withdrawals, with their own arrays.
                                List<string> ScheduledLoanGuidArray1 = new List<string>(zeroIntegerValue);
                        ScheduledLoanGuidArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledLoanGuidArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledLoansGuidArrayKey");
                                List<double?> ScheduledLoanAmountArray1 = new List<double?>(zeroIntegerValue);
                        ScheduledLoanAmountArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        ScheduledLoanAmountArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledLoansAmountArrayKey");
                                List<string> ScheduledLoanModeArray1 = new List<string>(zeroIntegerValue);
                        ScheduledLoanModeArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledLoanModeArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledLoansModeArrayKey");
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    string setScheduledLoansGuidStr = Convert.ToString(AsHelper.ItemAtIndex(ScheduledLoanGuidArray1, processMonthValue));
                                    if (setScheduledLoansGuidStr != "")
                                    {
                                        setScheduledLoansGuidStr = setScheduledLoansGuidStr + ";";
                                    }

                                    setScheduledLoansGuidStr = setScheduledLoansGuidStr + illustrationTransactionGUIDStr;
                                    ScheduledLoanGuidArray1[processMonthValue] = setScheduledLoansGuidStr;
                                    if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroOne)
                                    {
                                        // Example: a monthly "53" transaction with tertiary type
                                        // "3501" over months 3 to 5 writes mode "01" into months
                                        // 3, 4 and 5.
                                        ScheduledLoanModeArray1[AsHelper.ToInt(processMonthValue)] = scheduledModeStrOne;
                                    }

                                    if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroTwo)
                                    {
                                        ScheduledLoanModeArray1[AsHelper.ToInt(processMonthValue)] = scheduledModeStrTwo;
                                    }

                                    double getScheduledLoanAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScheduledLoanAmountArray1, processMonthValue));
                                    getScheduledLoanAmount = getScheduledLoanAmount + amount;
                                    // Summed per month, so two loans in the same month add
                                    // together.
                                    ScheduledLoanAmountArray1[processMonthValue] = getScheduledLoanAmount;
                                    if (processMonthValue > zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                    }

                                    if (processMonthValue == zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementByValue2;
                                    }

                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansGuidArrayKey", ScheduledLoanGuidArray1);
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansAmountArrayKey", ScheduledLoanAmountArray1);
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansModeArrayKey", ScheduledLoanModeArray1);
                            }

                            // Secondary type "530" has two meanings. With tertiary type "3501" or
                            // "3502" it is a loan solve, handled below. With any other tertiary
                            // type, the amount is a loan interest rate that overwrites the covered
                            // months.
                            if (secondaryTypeStr == secondaryTypeStrFiveThirty &&
                                tertiaryTypeStr != tertiaryTypeStrThirtyFiveZeroOne &&
                                tertiaryTypeStr != tertiaryTypeStrThirtyFiveZeroTwo)
                            {
                                List<double?> LoanIntRateArray1 = new List<double?>(zeroIntegerValue);
                        LoanIntRateArray1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        LoanIntRateArray1 = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, "LoanInterestRateArrayKey");
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    // Later "530" rates overwrite earlier ones in the months they
                                    // share. Months that no such transaction reaches keep 0.0.
                                    LoanIntRateArray1[processMonthValue] = amount;
                                    if (processMonthValue > zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                    }

                                    if (processMonthValue == zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementByValue2;
                                    }

                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                AsHelper.CollectionSetValue(resArraysCollection, "LoanInterestRateArrayKey", LoanIntRateArray1);
                            }

                            // A loan solve: it marks the withdrawal/loan solve indicator and
                            // writes the loan mode for each covered month.
                            if (secondaryTypeStr == secondaryTypeStrFiveThirtySolve &&
                                (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroOne ||
                                 tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroTwo))
                            {
                                // Raised for each loan solve whose tertiary type is "3501" or
                                // "3502".
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                Dictionary<string, object> SolveForInputCollection = new Dictionary<string, object>();
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveTypeKey", secondaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveSubTypeKey", tertiaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartMonthKey", transactionStartMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndMonthKey", transactionEndMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodEndYearKey", transactionEndYear);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolvePeriodStartYearKey", transactionStartYear);

                                List<double?> SchdDepositsSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdDepositsSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator);

                                List<double?> SchdWDLoansSolveIndicator = new List<double?>(monthsToIllustrate);
                        SchdWDLoansSolveIndicator.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);

                                List<string> ScheduledLoanModeArray1 = new List<string>(zeroIntegerValue);
                        ScheduledLoanModeArray1.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                        ScheduledLoanModeArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "ScheduledLoansModeArrayKey");

                                if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroOne)
                                {
                                    scheduledModeValue = scheduledModeStrOne;
                                }

                                if (tertiaryTypeStr == tertiaryTypeStrThirtyFiveZeroTwo)
                                {
                                    scheduledModeValue = scheduledModeStrTwo;
                                }

                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    if (processMonthValue >= zeroMonthIndexNumber)
                                    {
                                        SchdWDLoansSolveIndicator[processMonthValue] = oneNumberValue;
                                        // This solve's modes go into the loan mode list, not the
                                        // withdrawal mode list.
                                        ScheduledLoanModeArray1[AsHelper.ToInt(processMonthValue)] = scheduledModeValue;
                                    }

                                    // Steps by the mode step every time, as the withdrawal solve
                                    // does.
                                    processMonthValue = processMonthValue + incrementMonthValue;
                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                AsHelper.CollectionSetValue(SolveForInputCollection, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator);
                                // Fixed loans and loan solves write the same mode list, so the
                                // transaction processed later decides each shared month.
                                AsHelper.CollectionSetValue(resArraysCollection, "ScheduledLoansModeArrayKey", ScheduledLoanModeArray1);
                                string tempCollectionKeyStr = "SolveForDataCollection_" + illustrationTransactionGUIDStr;
                                AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection);

                                List<string> SolveForDataGUIDArray1 = new List<string>(zeroIntegerValue);
                        SolveForDataGUIDArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                                SolveForDataGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "SolveForDataGUIDArrayKey");
                                // Appended at the end, like the "520" withdrawal solve.
                                AsHelper.AppendTo(ref SolveForDataGUIDArray1, illustrationTransactionGUIDStr);
                                AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray1);
                            }
                        }

                        // COST OF INSURANCE - FUTURE RATE CHANGES
                        if (primaryTypeStr == primaryTypeStrSeventy)
                        {
                            // The override targets every segment of this policy whose CoverageID
                            // equals the tertiary type. "702" stores the amount as a rate override
                            // and "703" stores it as a percentage override. The amount goes into
                            // the single value under "COIOverrideRate_" + SegmentGUID.
                            if (secondaryTypeStr == tertiaryTypeStrSevenHundredTwo)
                            {
                                // The amount is stored as one value for the segment, and the
                                // transaction dates only decide whether it is applied at all.
                                double rateOverrideByAmt = amount;
                                string changeRateOverrideType = "COIRateOverride";

                                List<SegmentDcl> SetLoopPolicySegment3 = illusCtx.Policy.Segments;
                                int segmentIndex = 0;
                                for (; segmentIndex < SetLoopPolicySegment3.Count; segmentIndex++)
                                {
                                    policySegment = SetLoopPolicySegment3[segmentIndex];
                                    segmentPolicyGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "PolicyGUID"));
                                    if (segmentPolicyGuidStr == policyGuidStr)
                                    {
                                        string coverageID = Convert.ToString(AsHelper.GetProperty(policySegment, "CoverageID"));
                                        // No product code test is made here, so any segment of
                                        // this policy with a matching CoverageID receives the
                                        // override entries.
                                        if (coverageID == tertiaryTypeStr)
                                        {
                                            segmentGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "SegmentGUID"));
                                            // The variable that earlier held COI switch keys now
                                            // holds the override type key.
                                            tmpCOITypeSwitchKeyStr = "COIOverrideType_" + segmentGuidStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchKeyStr, changeRateOverrideType);
                                            string tempArrayKeyStr1 = "COIOverrideRate_" + segmentGuidStr;
                                            // The amount replaces the default 1.0 as the segment's
                                            // override value.
                                            AsHelper.CollectionSetValue(resArraysCollection, tempArrayKeyStr1, rateOverrideByAmt);
                                        }
                                    }
                                }
                            }

                            if (secondaryTypeStr == tertiaryTypeStrSevenHundredThree)
                            {
                                double rateOverrideByAmt = amount;
                                // Same loop as for "702". Only the override type text that is
                                // stored differs.
                                string changeRateOverrideType = "COIPercentageOverride";

                                List<SegmentDcl> SetLoopPolicySegment3 = illusCtx.Policy.Segments;
                                int segmentIndex = 0;
                                for (; segmentIndex < SetLoopPolicySegment3.Count; segmentIndex++)
                                {
                                    policySegment = SetLoopPolicySegment3[segmentIndex];
                                    segmentPolicyGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "PolicyGUID"));
                                    if (segmentPolicyGuidStr == policyGuidStr)
                                    {
                                        string coverageID = Convert.ToString(AsHelper.GetProperty(policySegment, "CoverageID"));
                                        if (coverageID == tertiaryTypeStr)
                                        {
                                            segmentGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "SegmentGUID"));
                                            tmpCOITypeSwitchKeyStr = "COIOverrideType_" + segmentGuidStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchKeyStr, changeRateOverrideType);
                                            string tempArrayKeyStr1 = "COIOverrideRate_" + segmentGuidStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tempArrayKeyStr1, rateOverrideByAmt);
                                        }
                                    }
                                }
                            }
                        }

                        // COVERAGE SOLVES AND COI TYPE SWITCHES
                        if (primaryTypeStr == primaryTypeStrSeven)
                        {
                            // Coverage solves "700" and "701" create one solve settings entry per
                            // matching segment, all under the same transaction GUID key. With more
                            // than one matching segment, the last segment's settings remain and
                            // the GUID is inserted once per match.
                            if (secondaryTypeStr == tertiaryTypeStrSevenHundred || secondaryTypeStr == tertiaryTypeStrSevenHundredOne)
                            {
                                List<SegmentDcl> SetLoopPolicySegment4 = illusCtx.Policy.Segments;
                                int segmentIndex = 0;
                                for (; segmentIndex < SetLoopPolicySegment4.Count; segmentIndex++)
                                {
                                    policySegment = SetLoopPolicySegment4[segmentIndex];
                                    segmentPolicyGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "PolicyGUID"));
                                    if (segmentPolicyGuidStr == policyGuidStr)
                                    {
                                        string lastCoverageId = Convert.ToString(AsHelper.GetProperty(policySegment, "CoverageID"));
                                        // CoverageID is compared with the tertiary type, so the
                                        // transaction names its coverage through that field.
                                        if (lastCoverageId == tertiaryTypeStr)
                                        {
                                            // Raised once per matching segment. With no match, no
                                            // trigger, settings or GUID are added.
                                            AsHelper.CollectionSetValue(resArraysCollection, "SolveForTargetTriggerKey", oneIntegerValue);
                                            Dictionary<string, object> SolveForInputCollection1 = new Dictionary<string, object>();
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "SolveForTargetTriggerKey", oneIntegerValue);
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "TargetSolveTypeKey", secondaryTypeStr);
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "TargetSolveSubTypeKey", tertiaryTypeStr);
                                            // Every matching segment receives the same period
                                            // months and years from this transaction.
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "SolvePeriodStartMonthKey", transactionStartMonth);
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "SolvePeriodEndMonthKey", transactionEndMonth);
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "SolvePeriodEndYearKey", transactionEndYear);
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "SolvePeriodStartYearKey", transactionStartYear);

                                            List<double?> SchdDepositsSolveIndicator1 = new List<double?>(monthsToIllustrate);
                        SchdDepositsSolveIndicator1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "ScheduledDepositsSolveIndicatorArrayKey", SchdDepositsSolveIndicator1);

                                            List<double?> SchdWDLoansSolveIndicator1 = new List<double?>(monthsToIllustrate);
                        SchdWDLoansSolveIndicator1.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, monthsToIllustrate));
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "ScheduledWDLoansSolveIndicatorArrayKey", SchdWDLoansSolveIndicator1);

                                            segmentGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "SegmentGUID"));
                                            // The matched segment's GUID names the base segment of
                                            // the solve.
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "TargetSolveBaseSegmentGUIDKey", segmentGuidStr);
                                            // Starts as false for each coverage solve. The code
                                            // shown here never sets it to true.
                                            AsHelper.CollectionSetValue(SolveForInputCollection1, "BandCodeFoundKey", falseBooleanFlag);
                                            string tempCollectionKeyStr = "SolveForDataCollection_" + illustrationTransactionGUIDStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection1);

                                            List<string> SolveForDataGUIDArray1 = new List<string>(zeroIntegerValue);
                        SolveForDataGUIDArray1.AddRange(Enumerable.Repeat("''", zeroIntegerValue));
                                            SolveForDataGUIDArray1 = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, "SolveForDataGUIDArrayKey");
                                            SolveForDataGUIDArray1.Insert(zeroMonthIndexNumber, illustrationTransactionGUIDStr);
                                            AsHelper.CollectionSetValue(resArraysCollection, "SolveForDataGUIDArrayKey", SolveForDataGUIDArray1);
                                        }
                                    }
                                }
                            }

                            // A LimPay or Level switch is recorded only at the transaction's start
                            // month, plus the switch type, month and year for the segment. A later
                            // switch for the same segment replaces the type, month and year but
                            // leaves earlier month entries in the array.
                            if (secondaryTypeStr == solveTypeLimPayTenStr || secondaryTypeStr == solveTypeLimPayFifteenStr ||
                                secondaryTypeStr == solveTypeLimPayTwentyStr || secondaryTypeStr == solveTypeLevelStr)
                            {
                                List<SegmentDcl> SetLoopPolicySegment5 = illusCtx.Policy.Segments;
                                int segmentIndex = 0;
                                for (; segmentIndex < SetLoopPolicySegment5.Count; segmentIndex++)
                                {
                                    policySegment = SetLoopPolicySegment5[segmentIndex];
                                    segmentPolicyGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "PolicyGUID"));
                                    if (segmentPolicyGuidStr == policyGuidStr)
                                    {
                                        string coverageID = Convert.ToString(AsHelper.GetProperty(policySegment, "CoverageID"));
                                        // Segments are matched by CoverageID against the tertiary
                                        // type, as for the COI overrides.
                                        if (coverageID == tertiaryTypeStr)
                                        {
                                            segmentGuidStr = Convert.ToString(AsHelper.GetProperty(policySegment, "SegmentGUID"));
                                            tmpCOITypeSwitchArrayKeyStr = "COITypeSwitchArray_" + segmentGuidStr;
                                            List<string> tempCOITypeSwitchArray = new List<string>(zeroIntegerValue);
                        tempCOITypeSwitchArray.AddRange(Enumerable.Repeat(naStr, zeroIntegerValue));
                                            // Cast from the list set up in the first segment loop.
                                            // That list exists only for product code "04"
                                            // segments.
                                            tempCOITypeSwitchArray = (List<string>)AsHelper.ItemAtIndex(resArraysCollection, tmpCOITypeSwitchArrayKeyStr);
                                            // Example: a "LIMPAY10" transaction starting at month
                                            // 24 writes "LIMPAY10" into month 24 only. It stores
                                            // switch month 24 and the 1-based year of its start
                                            // date.
                                            tempCOITypeSwitchArray[AsHelper.ToInt(transactionStartMonth)] = secondaryTypeStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchArrayKeyStr, tempCOITypeSwitchArray);
                                            tmpCOITypeSwitchKeyStr = "COITypeSwitch_" + segmentGuidStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchKeyStr, secondaryTypeStr);
                                            tmpCOITypeSwitchMKeyStr = "COITypeSwitchMonth_" + segmentGuidStr;
                                            // The switch month is 0-based and the switch year is
                                            // 1-based, and both come from the transaction's start
                                            // date.
                                            AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchMKeyStr, transactionStartMonth);
                                            tmpCOITypeSwitchYKeyStr = "COITypeSwitchYear_" + segmentGuidStr;
                                            AsHelper.CollectionSetValue(resArraysCollection, tmpCOITypeSwitchYKeyStr, transactionStartYear);
                                        }
                                    }
                                }
                            }
                        }

                        // CREDITING RATES
                        if (primaryTypeStr == primaryTypeStrEight)
                        {
                            // Under primary type "8", only secondary type "80" writes crediting
                            // rates.
                            if (secondaryTypeStr == secondaryTypeStrEighty)
                            {
                                // The tertiary type is an IllustrationBasisID. It is looked up in
                                // the ID-to-GUID map to find the rate array of that basis.
                                string fundValueInterestArrayKeyStr = Convert.ToString(AsHelper.ItemAtIndex(fundValueInterestRateDictionary, tertiaryTypeStr));
                                // Example: tertiary type "2", mapped to basis GUID B, writes into
                                // FundValueInterestRateArray_B.
                                string fundValueInterestArrayKey1Tr = "FundValueInterestRateArray_" + fundValueInterestArrayKeyStr;
                                List<double?> oldFundValueArray = new List<double?>(zeroIntegerValue);
                        oldFundValueArray.AddRange(Enumerable.Repeat<double?>(zeroNumberValue, zeroIntegerValue));
                        // The key must belong to a basis that passed its condition in the basis
                        // loop, because only those bases have a stored list.
                        oldFundValueArray = (List<double?>)AsHelper.ItemAtIndex(resArraysCollection, fundValueInterestArrayKey1Tr);
                                for (var processingIndex = 0; processingIndex < activeDurationOfMonths; processingIndex++)
                                {
                                    // Written before any step. Rates overwrite earlier values for
                                    // the same month.
                                    oldFundValueArray[processMonthValue] = amount;
                                    // Uses the same month-0 stepping rule as the marginal tax
                                    // loop.
                                    if (processMonthValue > zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementMonthValue;
                                    }

                                    if (processMonthValue == zeroMonthIndexNumber)
                                    {
                                        processMonthValue = processMonthValue + incrementByValue2;
                                    }

                                    if (processMonthValue >= monthsToIllustrate)
                                    {
                                        break;
                                    }
                                }

                                // Stores the rate list back under the basis key. Months outside
                                // all "80" transactions for that basis keep 0.0.
                                AsHelper.CollectionSetValue(resArraysCollection, fundValueInterestArrayKey1Tr, oldFundValueArray);
                            }
                        }
                }

                processedTransactionCount++;
                loopIndex++;
            }

            // The second pass runs only after all transactions have been read, because the deposit
            // solve it updates could come anywhere in the list.
            if (ProcessSolveForTgtMonthFlag == trueBooleanFlag)
            {
                // Reads the same transaction list again, with the same request condition and date
                // window as the first pass.
                List<IllustrationTransactionDcl> illustrationTransactionsDcls1 = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions;
                loopIndex = 0;
                while (loopIndex < illustrationTransactionsDcls1.Count)
                {
                    Dictionary<string, object> scopedVariableDictionary = new Dictionary<string, object>
                            {
                                {"IllustrationRequestGUID", illustrationRequestGUIDKeyStr}
                            };
                    // Transactions that fail the request condition are skipped here as well,
                    // matching the first pass.
                    if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(scopedVariableDictionary, illustrationTransactionsDcls1[loopIndex]))
                    {
                        loopIndex++;
                        continue;
                    }

                    object objIllustrationTransaction = illustrationTransactionsDcls1[loopIndex];
                    string primaryTypeStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "PrimaryType"));
                    var startDateDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(objIllustrationTransaction, "StartDate"));
                    var endDateDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(objIllustrationTransaction, "EndDate"));
                    // A "17" transaction whose start date lies outside the window is ignored, as
                    // in the first pass.
                    if (effectiveDate <= startDateDate && endDate > startDateDate)
                    {
                        // Primary type "17" with secondary type "131" or "137" supplies the target
                        // for the deposit solve. It replaces that solve's type with the "17"
                        // secondary type and its subtype with "NA".
                        if (primaryTypeStr == primaryTypeStrSeventeen)
                        {
                            // Only primary type "17" transactions have their amount, secondary
                            // type and period read in this pass.
                            double amount = AsHelper.ToDouble(AsHelper.GetProperty(objIllustrationTransaction, "Amount"));
                            string secondaryTypeStr = Convert.ToString(AsHelper.GetProperty(objIllustrationTransaction, "SecondaryType"));
                            // Month and year values are recomputed here because the first pass
                            // keeps none of them per transaction.
                            int transactionStartMonth = AsHelper.MonthsDiffOf(illustrationStartDate, startDateDate);
                            int transactionStartYear = AsHelper.DurationOf(illustrationStartDate, startDateDate) + 1;
                            int transactionEndMonth = AsHelper.MonthsDiffOf(illustrationStartDate, endDateDate);
                            // Raised to the start month when the end date is earlier, as in the
                            // first pass.
                            transactionEndMonth = AsHelper.MaxOf(transactionStartMonth, transactionEndMonth);
                            // The target month is the clamped end month. The target year is the
                            // 1-based end year, capped at yearsToIllustrate.
                            int transactionEndYear = (AsHelper.DurationOf(illustrationStartDate, endDateDate) + 1);
                            // Example: with yearsToIllustrate 10, an end year of 12 becomes 10.
                            transactionEndYear = AsHelper.MinOf(transactionEndYear, yearsToIllustrate);
                            if (secondaryTypeStr == secondaryTypeStrThirteenone || secondaryTypeStr == secondaryTypeStrThirteenseven)
                            {
                                // The flag means SolveForDataCollectionKeyStr holds a deposit
                                // solve GUID, so this key names settings stored in the first pass.
                                string tempCollectionKeyStr = "SolveForDataCollection_" + SolveForDataCollectionKeyStr;
                                // Uses the GUID of the last "01" deposit solve. If several "17"
                                // targets qualify, the last one processed overwrites the earlier
                                // ones.
                                Dictionary<string, object> SolveForInputCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(resArraysCollection, tempCollectionKeyStr);
                                // Type and subtype are replaced, so readers of these settings see
                                // the "17" secondary type instead of "30".
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveTypeKey", secondaryTypeStr);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "TargetSolveSubTypeKey", naStr);
                                // Example: a "131" target with amount 250000 ending at month 119
                                // stores amount 250000 and target month 119.
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveTargetAmountKey", amount);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveTargetMonthKey", transactionEndMonth);
                                AsHelper.CollectionSetValue(SolveForInputCollection, "SolveTargetYearKey", transactionEndYear);
                                // Stores the same settings object back under the same key.
                                AsHelper.CollectionSetValue(resArraysCollection, tempCollectionKeyStr, SolveForInputCollection);
                            }
                        }
                    }

                    loopIndex++;
                }
            }

            // Stored before the count check, so the result dictionary is present even when the
            // illustration is switched off.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", resArraysCollection);
            // No transaction passed the request condition, so the illustration is switched off. A
            // transaction that passed but fell outside the date window still counts.
            if (processedTransactionCount == zeroMonthIndexNumber)
            {
                // IllustratePolicyKey is touched only here. When at least one transaction counted,
                // it keeps whatever value the caller gave it.
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "IllustratePolicyKey", falseBooleanFlag);
            }

            // Returns the same dictionary that was passed in, now holding InputArraysCollectionKey
            // and, when no transaction counted, IllustratePolicyKey set to false.
            return IllustrationInputDataCollection;
        }
    }
}
