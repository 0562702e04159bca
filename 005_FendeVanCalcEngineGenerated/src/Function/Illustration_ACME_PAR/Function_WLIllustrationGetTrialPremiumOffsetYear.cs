/*
 * Produces the next trial value for an iterative solve and, from it, the per-year arrays that
 * later dividend calculations read. Each call counts the trials already recorded under
 * TrialAmountArrayKey. With none it makes a starting guess, with one it tries a second fixed
 * value, and after that it bisects the last recorded lower and upper bounds until they are within
 * QualaTroleranceKey of each other. On the premium-offset path the trial becomes the year from
 * which PremiumTriggerArrayKey turns from 1 to 0. On the NA path with distribution type 52 it
 * instead marks a run of withdrawal years and scales the requested withdrawals by them, then
 * appends the trial to the history.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;
    using Ninject.Activation;
    using FendeVan.Engine.Library.Helpers.Interface;
    
    public static class Function_WLIllustrationGetTrialPremiumOffsetYear
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and then shared by
        /// every call. All conversions, dictionary lookups and dictionary writes below go through
        /// this helper.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
    
        /// <summary>
        /// Writes its results into SolveForDataCollection and DividendsDataCollection and only
        /// reads DividendsInputDataCollection. The returned dictionary is new and holds both
        /// written collections under fixed keys.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IterationIndex, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> DividendsInputDataCollection)
        {
            var LargeAmount = AsHelper.ToDouble((Int64)999999999999);
            // OffsetIn (1) converts between 1-based years and 0-based list indexes. Adding it to
            // YearsToIllustrate gives the year just past the illustration, used below as the trial
            // that leaves every trigger at 1.
            var OffsetIn = AsHelper.ToInt((1));
            // Acts as the floor for the first guess of method 06, so that guess is never below
            // year 1.
            var PremiumFactor = AsHelper.ToDouble((1));
            var Zero = AsHelper.ToDouble((0));
            var toInt = AsHelper.ToInt((0));
            var minusOneToInt = AsHelper.ToInt((-1));
            var MinusOne = AsHelper.ToDouble((-1));
            var ConstantChecked = Convert.ToString("CHECKED");
            var ConstantUnChecked = Convert.ToString("UNCHECKED");
            var YesValue = AsHelper.ToBool((true));
            var NoValue = AsHelper.ToBool((false));
            var OffsetMethodPremiumKey = Convert.ToString("01");
            var OffsetMethodWithdrawalKey = Convert.ToString("00");
            var toInt_1 = AsHelper.ToInt((1));
            var toInt_2 = AsHelper.ToInt((0));
            // A method key equal to NA takes the path whose premium trigger array stays all ones.
            var KeyNA = Convert.ToString("NA");
            var toDouble = AsHelper.ToDouble((3.141592));
            var toInt_3 = AsHelper.ToInt((2));
            var PremiumOffsetMethodPremiumKey_1 = Convert.ToString("01");
            var PremiumOffsetMethodWithdrawalsKey_1 = Convert.ToString("02");
            var OffsetMethodPremiumKey_1 = Convert.ToString("01");
            var PremiumOffsetMethodWithdrawalsKey = Convert.ToString("03");
            var DistributionPolicyAssesedChargeTypeKey = Convert.ToString("01");
            var VatPeriodPaymentTypeKey = Convert.ToString("12");
            var vatReferenceTypeKey = Convert.ToString("99");
            var PolicyTermTypeKey_1 = Convert.ToString("T10");
            var PolicyTermTypeKey_2 = Convert.ToString("T10RPB");
            var PolicyTermTypeKey_3 = Convert.ToString("T15");
            var PolicyTermTypeKey = Convert.ToString("T20");
            var PolicyTermTypeKey_4 = Convert.ToString("T30");
            var CreditSelectionKey = Convert.ToString("01");
            var PNRSelectionKey = Convert.ToString("02");
            var DividendSelectionKey_1 = Convert.ToString("03");
            var SwitchDividendOptionKey = Convert.ToString("01");
            var DividendSelectionKey_2 = Convert.ToString("03");
            var SwitchRetainedYearKey_1 = Convert.ToString("02");
            var SwitchRetainedYearKey_2 = Convert.ToString("04");
            var FaceRatioSelectionKey = Convert.ToString("00");
            var DecimalPl = AsHelper.ToInt((100));
            var _100MinusClassValue = AsHelper.ToInt((85));
            var BasisValue_1 = AsHelper.ToInt((70));
            var BasisValue_2 = AsHelper.ToInt((70));
            var BasisValue_3 = AsHelper.ToInt((20));
            var _100MinusClassValue_1 = AsHelper.ToInt((55));
            var BasisValue_4 = AsHelper.ToInt((10));
            var BasisValue_5 = AsHelper.ToInt((60));
            var BasisValue_6 = AsHelper.ToInt((60));
            var BasisValue_7 = AsHelper.ToInt((70));
            var BasisValue_8 = AsHelper.ToInt((70));
            var BasisValue_9 = AsHelper.ToInt((25));
            var toInt_4 = AsHelper.ToInt((17));
            var toInt_5 = AsHelper.ToInt((18));
            var toInt_6 = AsHelper.ToInt((16));
            var toInt_7 = AsHelper.ToInt((0));
            var DividendInterestRateGrowthFactor = AsHelper.ToDouble((1.035));
            var WaiverOfPremiumDuration = AsHelper.ToInt((8));
            var WaiverOfPremiumChargeRetention = AsHelper.ToDouble((0.09));
            var LivesEstateModalFactorStringKey_1 = Convert.ToString("37");
            var LivesEstateModalFactorStringKey = Convert.ToString("01");
            var LivesSpouseModalFactorStringKey = Convert.ToString("35");
            var PolicyTerminationTypeKey = Convert.ToString("20");
            var ToProductionPolicyStatusCode = Convert.ToString("07");
            var ToProductionPolicyStatusSubtypeCode = Convert.ToString("00");
            var BenefitCodeKey_1 = Convert.ToString("01");
            var BenefitCodeKey_2 = Convert.ToString("02");
            var BenefitCodeSubtypeKey_1 = Convert.ToString("00");
            var BenefitCodeKey_3 = Convert.ToString("01");
            var BenefitCodeKey = Convert.ToString("02");
            var BenefitCodeSubtypeKey_2 = Convert.ToString("00");
            var BenefitCodeKey_4 = Convert.ToString("04");
            var ChargeTypeKey_1 = Convert.ToString("71");
            var ChargeSubtypeKey_1 = Convert.ToString("34");
            var DistributionPolicyAssessedChargeClassKey_1 = Convert.ToString("01");
            var DistributionPolicyAssessedChargeClassKey_2 = Convert.ToString("02");
            var DistributionPolicyAssessedChargeClassKey_3 = Convert.ToString("03");
            var DistributionPolicyAssessedChargeClassKey = Convert.ToString("04");
            var CurrencyCode = Convert.ToString("04");
            var ChargeSubtypeKey = Convert.ToString("22");
            var ChargeSubtypeKey_2 = Convert.ToString("34");
            var ChargeSubtypeKey_3 = Convert.ToString("75");
            var ChargeSubtypeKey_4 = Convert.ToString("76");
            var ChargeSubtypeKey_5 = Convert.ToString("77");
            var ChargeSubtypeKey_6 = Convert.ToString("78");
            var ChargeSubtypeKey_7 = Convert.ToString("08");
            var ChargeSubtypeKey_8 = Convert.ToString("80");
            var ChargeGroup = Convert.ToString("71");
            var DistributionBonusDetailValue = AsHelper.ToDouble((100));
            var FirstYear = Convert.ToString("01");
            var SecondYear = Convert.ToString("02");
            var OtherYear = Convert.ToString("03");
            var DividentType_1 = Convert.ToString("01");
            var DividentType_2 = Convert.ToString("02");
            var DividentType_3 = Convert.ToString("03");
            var DividentType_4 = Convert.ToString("04");
            var DividentType_5 = Convert.ToString("05");
            // Distribution type 52 is the only value that sends the NA path into the withdrawal
            // search further down.
            var ChargeGroups = Convert.ToString("52");
            var charegGroups = Convert.ToString("53");
            var CharegalSubType1 = Convert.ToString("520");
            var charegaSubType2 = Convert.ToString("530");
            var ChargeSubtype_1 = Convert.ToString("161");
            var ChargeSubtype_2 = Convert.ToString("162");
            var ChargeSubtype_3 = Convert.ToString("163");
            var ChargeSubtype_4 = Convert.ToString("164");
            var Chargetype = Convert.ToString("1618");
            // Method keys 06 and 07 choose how the first trial of the premium-offset path is set.
            var premiumPerios_1 = Convert.ToString("06");
            var premiumPerios_2 = Convert.ToString("07");
            var pemiumPerios_3 = Convert.ToString("08");
            var pemiumPerios_4 = Convert.ToString("09");
            // Almost every path below replaces this zero. It survives in two cases: a first call
            // whose method key is neither NA, 06 nor 07, and a bisection step that finds an empty
            // bound list.
            var Variable_TrialAmount = Zero;
            var Param_PremiumOffsetMethodKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "PremiumOffsetMethodKey"));
            var Param_DistributionTypeKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "DistributionTypeKey"));
            var Param_YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
            var Variable_TrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
            // Taken before this call appends its own trial, so it equals the number of earlier
            // trials. It therefore selects which step of the solve runs: 0 is the first guess, 1
            // is the second guess, and more than 1 is bisection.
            var Variable_TrialAmountArrayCount = Variable_TrialAmountArray.Count;
            // The trial is set one year past the illustration, so with 20 years it is 21. The
            // trigger array built next is all ones because no year falls at or after 21.
            if ((string.Equals(Param_PremiumOffsetMethodKey, KeyNA)))
            {
                Variable_TrialAmount = AsHelper.ToDecimal((Param_YearsToIllustrateKey + OffsetIn));
                AsHelper.CollectionSetValue(DividendsDataCollection, "AllowWithdrawalRejectionKey", YesValue);
                var Variable_YearOfPremiumOffset = ((Param_YearsToIllustrateKey + OffsetIn));
                AsHelper.CollectionSetValue(DividendsDataCollection, "YearOfPremiumOffsetKey", Variable_YearOfPremiumOffset);
                // The constructor argument is only a capacity, so the list is empty until AddRange
                // fills it with YearsToIllustrate entries of 1.
                var Variable_PremiumTriggerArray = new List<int?>( AsHelper.ToInt((Param_YearsToIllustrateKey)));
                Variable_PremiumTriggerArray.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt((1)), AsHelper.ToInt((Param_YearsToIllustrateKey))));
                AsHelper.CollectionSetValue(DividendsDataCollection, "PremiumTriggerArrayKey", Variable_PremiumTriggerArray);
                // For every distribution type other than 52 nothing is searched, so the loop is
                // told to stop after this call. Type 52 continues into the withdrawal block below.
                if ((!string.Equals(Param_DistributionTypeKey, ChargeGroups)))
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", YesValue);
                }
            }
            if ((!string.Equals(Param_PremiumOffsetMethodKey, KeyNA)))
            {
                // First call. Method 06 starts from the requested offset year, floored at 1 by
                // MaxOf, so a request of 0 or -3 becomes 1. Method 07 always starts at year 1.
                if ((Variable_TrialAmountArrayCount == toInt))
                {
                    if ((string.Equals(Param_PremiumOffsetMethodKey, premiumPerios_1)))
                    {
                        var Variable_RequestedYearOfOffset = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "RequestedYearOfOffsetKey"));
                        Variable_TrialAmount = AsHelper.MaxOf(PremiumFactor, AsHelper.ToDecimal(Variable_RequestedYearOfOffset));
                    }
                    if ((string.Equals(Param_PremiumOffsetMethodKey, premiumPerios_2)))
                    {
                        Variable_TrialAmount = PremiumFactor;
                    }
                }
                // Second call. It tries the year just past the illustration, so the trigger array
                // stays all ones and the search gets its other end point.
                if ((Variable_TrialAmountArrayCount == toInt_1))
                {
                    Variable_TrialAmount = AsHelper.ToDecimal((Param_YearsToIllustrateKey + OffsetIn));
                }
                // Later calls bisect. The bound lists are read from SolveForDataCollection, and
                // only their last entries are used.
                if ((Variable_TrialAmountArrayCount > toInt_1))
                {
                    var Variable_LowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                    var Variable_LowerBoundTrialAmountArrayCount = Variable_LowerBoundTrialAmountArray.Count;
                    var Variable_HigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                    var Variable_HigherBoundTrialAmountArrayCount = Variable_HigherBoundTrialAmountArray.Count;
                    // If either bound list is empty there is no interval to bisect, so the solve
                    // is flagged as failed and stopped. The trial amount for this call then stays
                    // at zero.
                    if ((Variable_LowerBoundTrialAmountArrayCount == toInt)
                    || (Variable_HigherBoundTrialAmountArrayCount == toInt))
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", YesValue);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", YesValue);
                    }
                    if ((Variable_LowerBoundTrialAmountArrayCount > toInt)
                    && (Variable_HigherBoundTrialAmountArrayCount > toInt))
                    {
                        var Variable_UBTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Variable_HigherBoundTrialAmountArray, ((Variable_HigherBoundTrialAmountArrayCount - 1))));
                        var Variable_LBTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Variable_LowerBoundTrialAmountArray, ((Variable_LowerBoundTrialAmountArrayCount - 1))));
                        // The tolerance is read as a double and compared with the width of the
                        // interval, upper bound minus lower bound.
                        var Variable_BoundToleranceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
                        var Variable_DiffTrialAmount = (Variable_UBTrialAmount - Variable_LBTrialAmount);
                        // Once the interval is no wider than QualaTroleranceKey, the upper bound is
                        // taken as the answer and the loop is told to exit.
                        if ((((Variable_DiffTrialAmount)) <= ((Variable_BoundToleranceAmount))))
                        {
                            Variable_TrialAmount = Variable_UBTrialAmount;
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", YesValue);
                        }
                        
                        // When the interval is still too wide, the next trial is its midpoint
                        // rounded to 0 decimals so trial years stay whole. For example, bounds 2
                        // and 10 give 6.
                        if ((((Variable_DiffTrialAmount)) > ((Variable_BoundToleranceAmount))))
                        {
                            Variable_TrialAmount = AsHelper.ToDouble(AsHelper.Round((0.5 * ((Variable_LBTrialAmount + Variable_UBTrialAmount))), 0));
                        }
                        
                    }
                    
                }
                
                // Rebuilt as all ones on every call, so zeros written for an earlier trial never
                // carry over into this one.
                var Variable_PremiumTriggerArray = new List<int?>( AsHelper.ToInt((Param_YearsToIllustrateKey)));
                Variable_PremiumTriggerArray.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt((1)), AsHelper.ToInt((Param_YearsToIllustrateKey))));
                // The whole-number trial year drives the loop below and is also what gets stored
                // as the offset year.
                var Variable_TrialAmountInInteger = AsHelper.ToInteger(Variable_TrialAmount);
                // Counts the years from the trial year through the last illustrated year,
                // inclusive. With 10 years and trial 4 this is 10 - 4 + 1 = 7. With trial 11 it is
                // 0, and every entry stays 1.
                var Variable_NumTrueInResults = ((Param_YearsToIllustrateKey - Variable_TrialAmountInInteger + OffsetIn));
                
                
                for (int FL = (0); (FL) < ((Variable_NumTrueInResults)); ++FL)
                {
                    var Variable_IterationCounter = FL;
                    // Converts the 1-based year into a list index. For 10 years and trial 4 the
                    // loop clears indexes 3 to 9, so years 1 to 3 keep a trigger of 1 and years 4
                    // to 10 get 0.
                    var Variable_JCounter = ((Variable_IterationCounter + Variable_TrialAmountInInteger) - OffsetIn);
                    Variable_PremiumTriggerArray[Variable_JCounter] = toInt_2;
                    
                    
                    
                }
                // Downstream reads the integer trial year stored here, not the double trial
                // amount.
                AsHelper.CollectionSetValue(DividendsDataCollection, "YearOfPremiumOffsetKey", Variable_TrialAmountInInteger);
                AsHelper.CollectionSetValue(DividendsDataCollection, "PremiumTriggerArrayKey", Variable_PremiumTriggerArray);
            }
            
            // This block runs after the premium-offset blocks. For NA with type 52 it can
            // therefore replace the trial amount that was set at the top.
            if ((string.Equals(Param_PremiumOffsetMethodKey, KeyNA)))
            {
                if ((string.Equals(Param_DistributionTypeKey, ChargeGroups)))
                {
                    // Read by position up to YearsToIllustrate - 1, so this list is expected to
                    // hold at least that many entries.
                    var Variable_RequestedWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedWithdrawalsArrayKey");
                    // The list starts as YearsToIllustrate zeros. Entries set to 1 below mark the
                    // years whose requested withdrawal is kept.
                    var Variable_WithdrawalYearArray = new List<int?>( AsHelper.ToInt((Param_YearsToIllustrateKey)));
                    Variable_WithdrawalYearArray.AddRange(Enumerable.Repeat<int?>(AsHelper.ToInt((0)), AsHelper.ToInt((Param_YearsToIllustrateKey))));
                    if ((Variable_TrialAmountArrayCount == toInt))
                    {
                        // If no year has a positive request, the first year stays 101 and the last
                        // year stays 0. First is then greater than last, and that ends the solve
                        // below.
                        var Variable_InitFirstYearWithdrawal = AsHelper.ToInt((101));
                        // Scans forward and records the 1-based year of the first positive
                        // request, then stops.
                        for (int FJ = (0); FJ < Param_YearsToIllustrateKey; FJ++)
                        {
                            var Variable_CounterK = FJ;
                            var Variable_JCounter = Variable_CounterK;
                            var Variable_RequestedWithdrawalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Variable_RequestedWithdrawalsArray, Variable_JCounter));
                            if ((((Variable_RequestedWithdrawalAmount)) > ((0))))
                            {
                                Variable_InitFirstYearWithdrawal = ((Variable_CounterK + 1));
                                if ((YesValue))
                                {
                                    break;
                                }
                                
                            }
                            
                        }
                        var Variable_InitLastYearWithdrawal = AsHelper.ToInt((toInt_2));
                        // Scans backward from the final year and records the 1-based year of the
                        // last positive request. For requests [0, 0, 500, 500, 0] the two scans
                        // give first 3 and last 4.
                        for (int FK = (0); FK < Param_YearsToIllustrateKey; FK++)
                        {
                            var Variable_CounterL = FK;
                            var Variable_JCounterReverse = ((Param_YearsToIllustrateKey - 1 - Variable_CounterL));
                            var Variable_RequestedWithdrawalAmountRev = AsHelper.ToDouble(AsHelper.ItemAtIndex(Variable_RequestedWithdrawalsArray, Variable_JCounterReverse));
                            if ((((Variable_RequestedWithdrawalAmountRev)) > ((toInt_2))))
                            {
                                Variable_InitLastYearWithdrawal = ((Variable_JCounterReverse + 1));
                                if ((YesValue))
                                {
                                    break;
                                }
                                
                            }
                            
                        }
                        // Stored so that later calls keep this year as the fixed end of the
                        // withdrawal run while the start year is searched.
                        AsHelper.CollectionSetValue(SolveForDataCollection, "LastYearOfWithdrawalsKey", Variable_InitLastYearWithdrawal);
                        // On the first call the trial is the first withdrawal year.
                        Variable_TrialAmount = AsHelper.ToDecimal(Variable_InitFirstYearWithdrawal);
                        // Marks every year from first to last with 1, including years in between
                        // whose request is zero. With first 3 and last 4 over 5 years the flags
                        // are [0, 0, 1, 1, 0].
                        if ((((Variable_InitFirstYearWithdrawal)) <= ((Variable_InitLastYearWithdrawal))))
                        {
                            var Variable_NumWithdraw = ((Variable_InitLastYearWithdrawal - Variable_InitFirstYearWithdrawal + 1));
                            for (int FL = (0); (FL) < ((Variable_NumWithdraw)); ++FL)
                            {
                                var Variable_IterationCounter = FL;
                                var Variable_JCounter = ((Variable_InitFirstYearWithdrawal - OffsetIn + Variable_IterationCounter));
                                Variable_WithdrawalYearArray[Variable_JCounter] = toInt_1;
                                
                            }
                            
                        }
                        
                        // With no positive request there is nothing to search, so the loop is told
                        // to stop.
                        if ((((Variable_InitFirstYearWithdrawal)) > ((Variable_InitLastYearWithdrawal))))
                        {
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", YesValue);
                        }
                        
                    }
                    
                    // Second call. The trial becomes the stored last withdrawal year, and only
                    // that single year is flagged. For example, last year 4 sets index 3.
                    if ((Variable_TrialAmountArrayCount == toInt_1))
                    {
                        var Variable_LastYearOfWithdrawal = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "LastYearOfWithdrawalsKey"));
                        Variable_TrialAmount = AsHelper.ToDecimal(Variable_LastYearOfWithdrawal);
                        var Variable_JCounter = ((Variable_LastYearOfWithdrawal - OffsetIn));
                        Variable_WithdrawalYearArray[Variable_JCounter] = toInt_1;
                        
                        
                        
                    }
                    // Later calls bisect between the last entries of the two bound lists. Both
                    // lists must be non-empty because their last elements are read directly.
                    if ((Variable_TrialAmountArrayCount > toInt_1))
                    {
                        var Variable_LowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                        var Variable_LowerBoundTrialAmountArrayCount = Variable_LowerBoundTrialAmountArray.Count;
                        var Variable_HigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                        var Variable_HigherBoundTrialAmountArrayCount = Variable_HigherBoundTrialAmountArray.Count;
                        var Variable_LowerBoundWithdrawalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Variable_LowerBoundTrialAmountArray, ((Variable_LowerBoundTrialAmountArrayCount - 1))));
                        var Variable_HigherBoundWithdrawalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Variable_HigherBoundTrialAmountArray, ((Variable_HigherBoundTrialAmountArrayCount - 1))));
                        var Variable_BoundToleranceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
                        if ((((Variable_HigherBoundWithdrawalAmount - Variable_LowerBoundWithdrawalAmount)) <= ((Variable_BoundToleranceAmount))))
                        {
                            Variable_TrialAmount = Variable_HigherBoundWithdrawalAmount;
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", YesValue);
                        }
                        
                        if ((((Variable_HigherBoundWithdrawalAmount - Variable_LowerBoundWithdrawalAmount)) > ((Variable_BoundToleranceAmount))))
                        {
                            // When the interval is still too wide, the next trial is the midpoint
                            // rounded to 0 decimals, as on the premium path. For example, bounds 1
                            // and 4 give 2.5, which the helper rounds to a whole year.
                            Variable_TrialAmount = AsHelper.ToDouble(AsHelper.Round((0.5 * ((Variable_LowerBoundWithdrawalAmount + Variable_HigherBoundWithdrawalAmount))), 0));
                        }
                        
                        var Variable_TrialAmountInInteger = AsHelper.ToInteger(Variable_TrialAmount);
                        var Variable_LastYearOfWithdrawal = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "LastYearOfWithdrawalsKey"));
                        // Counts the years from the trial year through the stored last year,
                        // inclusive. With trial 2 and last year 4 this is 4 - 2 + 1 = 3, and the
                        // loop sets indexes 1 to 3.
                        var Variable_NumWithdraw = ((Variable_LastYearOfWithdrawal - Variable_TrialAmountInInteger + OffsetIn));
                        
                        
                        for (int FL = (0); (FL) < ((Variable_NumWithdraw)); ++FL)
                        {
                            var Variable_IterationCounter = FL;
                            var Variable_JCounter = ((Variable_TrialAmountInInteger - OffsetIn + Variable_IterationCounter));
                            Variable_WithdrawalYearArray[Variable_JCounter] = toInt_1;
                            
                            
                        }
                        
                    }
                    
                    // Its length comes from GetMinLength of the flag list and the requested list,
                    // so the loop below stays inside both lists.
                    var Variable_BasisRequestedWithdrawalsArray = new List<double?>( AsHelper.ToInt((0)));
                    AsHelper.Resize(ref Variable_BasisRequestedWithdrawalsArray, AsHelper.GetMinLength(new IList[]{Variable_WithdrawalYearArray,Variable_RequestedWithdrawalsArray}));
                    
                    // Each entry is the year flag times the requested amount, which keeps requests
                    // only in flagged years. Flags [0, 0, 1, 1, 0] with requests [100, 200, 500,
                    // 500, 0] give [0, 0, 500, 500, 0]. Both lists are read with .Value, so
                    // neither may hold null entries.
                    for (int idx = 0; idx < Variable_BasisRequestedWithdrawalsArray.Count; idx++)
                    {
                        Variable_BasisRequestedWithdrawalsArray[idx] =  Variable_WithdrawalYearArray[idx].Value * (double)Variable_RequestedWithdrawalsArray[idx].Value;
                    }
                    
                    
                    AsHelper.CollectionSetValue(DividendsDataCollection, "BasisRequestedWithdrawalsArrayKey", Variable_BasisRequestedWithdrawalsArray);
                }
                
            }
            
            // The trial is written as the current value and also appended to the history. The next
            // call therefore sees a count one higher and moves on to the next step of the solve.
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", Variable_TrialAmount);
            Variable_TrialAmountArray.Add(Variable_TrialAmount);
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", Variable_TrialAmountArray);
            // The caller gets both working collections back under SolveForDataCollectionKey and
            // DividendsDataCollectionKey.
            var RetVal_Execute = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(RetVal_Execute, "SolveForDataCollectionKey", SolveForDataCollection);
            AsHelper.CollectionSetValue(RetVal_Execute, "DividendsDataCollectionKey", DividendsDataCollection);
            
            return RetVal_Execute;
            
        }
    }
}
