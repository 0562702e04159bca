/*
 * Computes an adjusted exempt test fund amount for one illustration year from blended rates,
 * face-amount arrays and scenario values held in string-keyed dictionaries. Execute reads its
 * inputs and scales the UL rates by a cash-flow ratio. It then rescales the blended UL NPR rate.
 * Only when the largest fund duration and PreTestTrigger allow it does it build three candidates,
 * labelled 20, 10 and 15, and cap their largest at the EXEMPT_TEST_FUND argument; otherwise that
 * argument passes through unchanged. The result is written into ETPsDataCollection under
 * EXEMPT_TEST_FUND_VALAKey and also returned, so the caller's dictionary changes as a side effect.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds no state except the static AsHelper, so each Execute call depends only on its
    /// arguments and the dictionaries passed in.
    /// </summary>
    public static class Function_ULIllustrationCalcIndexed250TestFund
    {
        /// <summary>
        /// EXEMPT_TEST_FUND is both the default result and the upper cap on any recalculated value.
        /// PreTestTrigger is only compared with 0 and 1, and DeathBenefitOption only matters when
        /// it equals "04".
        /// </summary>
        public static double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string,Object> ETPsDataCollection, Dictionary<string,Object> ScenarioDataCollection, Dictionary<string,Object> OutputArraysCollection, double EXEMPT_TEST_FUND, int PreTestTrigger, string DeathBenefitOption)
        {
            string DEF_BEN_OPT_A;
            double ERROR_CODE_BENEFIT_AMOUNT;
            int ERROR_CODE_NUMERIC;
            int ERROR_CODE_INT;
            int ROUNDING_DIVISOR_INCURRED_ATTAINED;
            double ETPFUND;
            double ETPTERM;
            double ETPUL;
            double ETPFUNDRESTART;
            double ROUNDED_ETPFUNDRESTART;
            double ETPTERMRESTART;
            double ETPULRESTART;
            List<double?> ETPFUNDFAARRAY = new List<double?>(AsHelper.ToInt(0)); ETPFUNDFAARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
            double fetpfundfaarray_sum;
            List<double?> ETPTERMFAARRAY = new List<double?>(AsHelper.ToInt(0)); ETPTERMFAARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
            double fetptermfaarray_sum;
            List<double?> ETPULFAARRAY = new List<double?>(AsHelper.ToInt(0)); ETPULFAARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
            double fetpulfaarray_sum;
            double EXPECTED_EOY_FA_UL;
            double EXPECTED_EOY_FA_TERM;
            int ILLUSTRATIONYEAR;
            double UL_FACE_AMT;
            double TERM_FACE_AMT;
            double FUND_VALUE;
            double BLENDED_NPR_RATE_UL;
            double BLENDED_NPR_RATE_TERM;
            double FUND_NPR_RATE;
            double ROUNDED_FUND_NPR_RATE;
            double rounded_NPR_RATE;
            double INT_ADJ;
            double MAX_FUND_BAS;
            double T250CFFactor;
            double TEMP_RATE;
            int maxduration;
            List<int?> HOLD_FUND_DURATION_ARRAY = new List<int?>(AsHelper.ToInt(0)); HOLD_FUND_DURATION_ARRAY.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
            List<double?> YEARLY_ACCUM_FUND_ARRAY = new List<double?>(AsHelper.ToInt(0)); YEARLY_ACCUM_FUND_ARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
            int Year;
            int TEMPVALUE;
            double NEW_EXEMPT_TEST_FUND_20ST;
            double GSP_T20;
            double T20YearB;
            double NEW_EXEMPT_TEST_FUND_20;
            double NEW_EXEMPT_TEST_FUND_10ST;
            double GSP_T10;
            double FUND_T10;
            double NEW_EXEMPT_TEST_FUND_10;
            double NEW_EXEMPT_TEST_FUND_15ST;
            double GSP_T15;
            double FUND_T15;
            double NEW_EXEMPT_TEST_FUND_15;
            double MAX_EXEMPT_TEST;
            // These constants drive branching. PreTestTrigger is matched against ERROR_CODE_INT
            // (0) and ERROR_CODE_NUMERIC (1). ERROR_CODE_BENEFIT_AMOUNT is so large that it loses
            // any MinOf against an ordinary amount unless its sign is flipped.
            DEF_BEN_OPT_A = Convert.ToString("04");
            ERROR_CODE_BENEFIT_AMOUNT = AsHelper.ToDouble(999999999999);
            ERROR_CODE_NUMERIC = AsHelper.ToInt(1);
            ERROR_CODE_INT = AsHelper.ToInt(0);
            ROUNDING_DIVISOR_INCURRED_ATTAINED = AsHelper.ToInt(1);
            // INT_ADJ comes from the scenario's GuaranteedCSVKey entry and is subtracted in every
            // ST candidate below.
            INT_ADJ = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            ETPFUND = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
            ETPTERM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
            ETPUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
            ETPFUNDRESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
            // This rounded value is used only in the 0.99999 test that decides whether the 15 ST
            // candidate is computed.
            ROUNDED_ETPFUNDRESTART = AsHelper.ToDouble(AsHelper.Round(ETPFUNDRESTART, 5));
            ETPTERMRESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
            ETPULRESTART = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
            // Each freshly built empty list is replaced at once by the list stored in the
            // dictionary. LINQ Sum over double? skips null entries.
            ETPFUNDFAARRAY = new List<double?>(AsHelper.ToInt(0)); ETPFUNDFAARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); ETPFUNDFAARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
            fetpfundfaarray_sum = (double)ETPFUNDFAARRAY.Sum().Value;
            ETPTERMFAARRAY = new List<double?>(AsHelper.ToInt(0)); ETPTERMFAARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); ETPTERMFAARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            fetptermfaarray_sum = (double)ETPTERMFAARRAY.Sum().Value;
            ETPULFAARRAY = new List<double?>(AsHelper.ToInt(0)); ETPULFAARRAY.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); ETPULFAARRAY = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            fetpulfaarray_sum = (double)ETPULFAARRAY.Sum().Value;
            EXPECTED_EOY_FA_UL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_UL_SegmentAmountKey"));
            EXPECTED_EOY_FA_TERM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
            ILLUSTRATIONYEAR = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            UL_FACE_AMT = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            TERM_FACE_AMT = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
            FUND_VALUE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            BLENDED_NPR_RATE_UL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
            BLENDED_NPR_RATE_TERM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
            FUND_NPR_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
            // Only this rounded value is compared with the rounded blended UL rate. The formulas
            // themselves use the unrounded FUND_NPR_RATE.
            ROUNDED_FUND_NPR_RATE = AsHelper.ToDouble(AsHelper.Round(FUND_NPR_RATE, 5));
            // Example: UL and term FA sums of 100000 and 50000, with EXPECTED_EOY_FA_TERM 50000,
            // give 1.08 * 150000 - 50000 = 112000. MAX_FUND_BAS is the larger of the expected
            // end-of-year UL amount and the fund value, say 120000, so TEMP_RATE is about 0.933.
            T250CFFactor = 1.08 * (fetpulfaarray_sum + fetptermfaarray_sum) - EXPECTED_EOY_FA_TERM;
            MAX_FUND_BAS = AsHelper.MaxOf(EXPECTED_EOY_FA_UL, FUND_VALUE);
            TEMP_RATE = T250CFFactor / MAX_FUND_BAS;
            if (TEMP_RATE < 1)
            {
                ETPUL = TEMP_RATE * ETPUL;
                ETPULRESTART = TEMP_RATE * ETPULRESTART;
            }
            if (EXPECTED_EOY_FA_UL != UL_FACE_AMT)
            {
                // Example: a rate of 0.02, a UL face of 100000 and an expected end-of-year UL
                // amount of 80000 give 0.025. When the two amounts are equal, the rate is left as
                // read.
                BLENDED_NPR_RATE_UL = BLENDED_NPR_RATE_UL * UL_FACE_AMT / EXPECTED_EOY_FA_UL;
                if (DeathBenefitOption == DEF_BEN_OPT_A)
                {
                    // For option "04" the rescaled rate is held at least 0.001 below the smaller
                    // of FUND_NPR_RATE and the possibly scaled ETPUL.
                    BLENDED_NPR_RATE_UL = AsHelper.MinOf(BLENDED_NPR_RATE_UL, AsHelper.MinOf(FUND_NPR_RATE, ETPUL) - 0.001);
                }
            }
            rounded_NPR_RATE = AsHelper.ToDouble(AsHelper.Round(BLENDED_NPR_RATE_UL, 5));

            // factor starts at 1. Every path that reaches the candidate block replaces it with 2,
            // 2.2 or 2.5, so the starting value never enters a formula.
            double factor = ROUNDING_DIVISOR_INCURRED_ATTAINED;
            double exempt_test_fund = EXEMPT_TEST_FUND;

            {
                HOLD_FUND_DURATION_ARRAY = new List<int?>(AsHelper.ToInt(0)); HOLD_FUND_DURATION_ARRAY.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0))); HOLD_FUND_DURATION_ARRAY = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
                // maxduration is the largest entry in the fund duration array. It selects both the
                // multiplier and how far back the fund value is read.
                maxduration = HOLD_FUND_DURATION_ARRAY.Max().Value;
                if (maxduration >= 8)
                {
                    
                    YEARLY_ACCUM_FUND_ARRAY = new List<double?>(AsHelper.ToInt(0)); YEARLY_ACCUM_FUND_ARRAY.AddRange(Enumerable.Repeat(new double?(0),AsHelper.ToInt(0))); YEARLY_ACCUM_FUND_ARRAY = ((List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey"));
                    Year = ILLUSTRATIONYEAR - 1;
                    double fundvalue;
                    double guaranteedinterestrate;
                    fundvalue = AsHelper.ToDouble(AsHelper.ItemAtIndex(YEARLY_ACCUM_FUND_ARRAY,Year - 1));
                    guaranteedinterestrate = ETPUL * fetpulfaarray_sum + ETPTERM * fetptermfaarray_sum + ETPFUND * fetpfundfaarray_sum;

                    // With trigger 0, duration 8 gives factor 2 and keeps the default fundvalue.
                    // Duration 9 gives 2.2 and reads one position earlier.
                    if (PreTestTrigger == ERROR_CODE_INT)
                    {
                        if (maxduration == 8)
                        {
                            factor = 2;
                        }

                        if (maxduration == 9)
                        {
                            factor = 2.2;
                            TEMPVALUE = ILLUSTRATIONYEAR - 2;
                            fundvalue = AsHelper.ToDouble(AsHelper.ItemAtIndex(YEARLY_ACCUM_FUND_ARRAY,TEMPVALUE-1));
                        }
                    }

                    // This runs for either trigger value and overrides the factor and fundvalue
                    // set above. Duration 10 or more always uses 2.5 and a fund value read two
                    // positions earlier than the default.
                    if (maxduration >= 10)
                    {
                        factor = 2.5;
                        TEMPVALUE = ILLUSTRATIONYEAR - 3;

                        fundvalue = AsHelper.ToDouble(AsHelper.ItemAtIndex(YEARLY_ACCUM_FUND_ARRAY,TEMPVALUE-1));
                    }

                    // The calculation runs for trigger 0 with duration 8 or more, or for trigger 1
                    // with duration 10 or more. Trigger 1 with duration 8 or 9, or any other
                    // trigger value, keeps EXEMPT_TEST_FUND.
                    if (((maxduration >= 8) && (PreTestTrigger == ERROR_CODE_INT)) || ((maxduration >= 10) && (PreTestTrigger == ERROR_CODE_NUMERIC)))
                    {
                            {
                            // The 20 candidate is the smaller of factor * fundvalue less INT_ADJ
                            // and GSP_T20, which spreads factor * fundvalue, net of the term NPR
                            // charge, over FUND_NPR_RATE.
                            NEW_EXEMPT_TEST_FUND_20ST = factor * fundvalue - INT_ADJ;
                            GSP_T20 = (factor * fundvalue - EXPECTED_EOY_FA_TERM * BLENDED_NPR_RATE_TERM) / FUND_NPR_RATE;

                            NEW_EXEMPT_TEST_FUND_20 = AsHelper.MinOf(NEW_EXEMPT_TEST_FUND_20ST, GSP_T20);

                            // When the first result does not exceed the expected end-of-year UL
                            // amount, T20YearB replaces GSP_T20 by dividing the amount left after
                            // both NPR charges by the gap between the fund and UL NPR rates.
                            if (NEW_EXEMPT_TEST_FUND_20 <= EXPECTED_EOY_FA_UL)
                            {
                                // Equal rounded rates skip that division. The large constant then
                                // leaves the ST value in place, unless the NPR charges exceed
                                // factor * fundvalue; in that case the negated constant wins the
                                // MinOf.
                                if (rounded_NPR_RATE == ROUNDED_FUND_NPR_RATE)
                                {
                                    T20YearB = ERROR_CODE_BENEFIT_AMOUNT;
                                    if ((EXPECTED_EOY_FA_UL * BLENDED_NPR_RATE_UL + (EXPECTED_EOY_FA_TERM * BLENDED_NPR_RATE_TERM)) > factor * fundvalue)
                                    {
                                        T20YearB = -1 * T20YearB;
                                    }
                                }
                                else
                                {
                                    T20YearB = (factor * fundvalue - (EXPECTED_EOY_FA_UL * BLENDED_NPR_RATE_UL) - (EXPECTED_EOY_FA_TERM * BLENDED_NPR_RATE_TERM)) / (FUND_NPR_RATE - BLENDED_NPR_RATE_UL);
                                }
                                NEW_EXEMPT_TEST_FUND_20 = AsHelper.MinOf(NEW_EXEMPT_TEST_FUND_20ST, T20YearB);
                            }
                        }

                            {
                            // The 10 candidate repeats that pattern with every ETP rate multiplied
                            // by 0.375. Its first pass takes the minimum of four values: ST, GSP,
                            // an uncapped cash-flow amount and FUND_T10.
                            NEW_EXEMPT_TEST_FUND_10ST = ((0.375 * EXPECTED_EOY_FA_TERM * ETPTERM) - INT_ADJ) / (1 - 0.375 * ETPUL);
                            GSP_T10 = ERROR_CODE_BENEFIT_AMOUNT;

                            // GSP_T10 is computed only when FUND_NPR_RATE exceeds 0.375 * ETPUL,
                            // which keeps its divisor positive. Otherwise the large constant
                            // stays, so it cannot be the minimum.
                            if (FUND_NPR_RATE > 0.375 * ETPUL)
                            {                                                                                                                        
                                GSP_T10 = (EXPECTED_EOY_FA_TERM * (0.375 * ETPTERM - BLENDED_NPR_RATE_TERM)) / (FUND_NPR_RATE - (0.375 * ETPUL));
                            }

                            FUND_T10 = (((0.375 * ETPUL) * ((1.08 * (fetpulfaarray_sum + fetptermfaarray_sum)) - EXPECTED_EOY_FA_TERM)) + ((0.375 * ETPTERM - BLENDED_NPR_RATE_TERM) * EXPECTED_EOY_FA_TERM)) / FUND_NPR_RATE;

                            NEW_EXEMPT_TEST_FUND_10 = AsHelper.MinOf(AsHelper.MinOf(NEW_EXEMPT_TEST_FUND_10ST, GSP_T10), AsHelper.MinOf(((0.375 * ETPUL) * ((1.08 * (fetpulfaarray_sum + fetptermfaarray_sum)) - EXPECTED_EOY_FA_TERM)) + (0.375 * ETPTERM * EXPECTED_EOY_FA_TERM) - INT_ADJ, FUND_T10));

                            if (NEW_EXEMPT_TEST_FUND_10 <= EXPECTED_EOY_FA_UL)
                            {
                                // The second pass replaces the ST value with 0.375 times the
                                // expected UL and term amounts at their ETP rates, less INT_ADJ.
                                NEW_EXEMPT_TEST_FUND_10ST = (0.375 * ((EXPECTED_EOY_FA_UL * ETPUL) + (EXPECTED_EOY_FA_TERM * ETPTERM))) - INT_ADJ;
                                // The same sign rule as the 20 candidate applies, now comparing
                                // the NPR charges with the 0.375-scaled ETP charges.
                                if (rounded_NPR_RATE == ROUNDED_FUND_NPR_RATE)
                                {
                                    FUND_T10 = ERROR_CODE_BENEFIT_AMOUNT;
                                    if ((EXPECTED_EOY_FA_UL * BLENDED_NPR_RATE_UL) + (EXPECTED_EOY_FA_TERM * BLENDED_NPR_RATE_TERM) > 0.375 * ((EXPECTED_EOY_FA_UL * ETPUL) + (EXPECTED_EOY_FA_TERM * ETPTERM)))
                                    {
                                        FUND_T10 = -1 * FUND_T10;
                                    }
                                }
                                else
                                {
                                    FUND_T10 = (EXPECTED_EOY_FA_UL * (0.375 * ETPUL - BLENDED_NPR_RATE_UL) + (EXPECTED_EOY_FA_TERM * (0.375 * ETPTERM - BLENDED_NPR_RATE_TERM))) / (FUND_NPR_RATE - BLENDED_NPR_RATE_UL);
                                }
                                NEW_EXEMPT_TEST_FUND_10 = AsHelper.MinOf(NEW_EXEMPT_TEST_FUND_10ST, FUND_T10);
                            }
                        }


                            {
                            // The 15 candidate uses the restart rates. Both its ST and GSP terms
                            // start at the large constant and are replaced only when their guards
                            // hold.
                            NEW_EXEMPT_TEST_FUND_15ST = ERROR_CODE_BENEFIT_AMOUNT;
                            GSP_T15 = ERROR_CODE_BENEFIT_AMOUNT;

                            // ST is computed only when the rounded fund restart rate is at most
                            // 0.99999.
                            if(ROUNDED_ETPFUNDRESTART <= 0.99999)
                            {
                                NEW_EXEMPT_TEST_FUND_15ST = (EXPECTED_EOY_FA_TERM * ETPTERMRESTART - INT_ADJ) / (1 - ETPULRESTART);
                            }
                            // GSP_T15 is computed only when FUND_NPR_RATE is at least
                            // ETPULRESTART.
                            if (FUND_NPR_RATE >= ETPULRESTART)
                            {
                                GSP_T15 = (EXPECTED_EOY_FA_TERM * (ETPTERMRESTART - BLENDED_NPR_RATE_TERM)) / (FUND_NPR_RATE - (ETPULRESTART));
                            }

                            FUND_T15 = (((1.08 * (fetpulfaarray_sum + fetptermfaarray_sum) - EXPECTED_EOY_FA_TERM) * ETPULRESTART) + (EXPECTED_EOY_FA_TERM * (ETPTERMRESTART - BLENDED_NPR_RATE_TERM))) / FUND_NPR_RATE;

                            NEW_EXEMPT_TEST_FUND_15 = AsHelper.MinOf(AsHelper.MinOf(NEW_EXEMPT_TEST_FUND_15ST, GSP_T15), AsHelper.MinOf(((1.08 * (fetpulfaarray_sum + fetptermfaarray_sum) - EXPECTED_EOY_FA_TERM) * ETPULRESTART) + (EXPECTED_EOY_FA_TERM * ETPTERMRESTART) - INT_ADJ, FUND_T15));

                            // As in the other candidates, a first result at or below the expected
                            // end-of-year UL amount triggers a second pass built on that amount at
                            // the restart rates.
                            if (NEW_EXEMPT_TEST_FUND_15 <= EXPECTED_EOY_FA_UL)
                            {


                                NEW_EXEMPT_TEST_FUND_15ST = (EXPECTED_EOY_FA_UL * ETPULRESTART) + (EXPECTED_EOY_FA_TERM * ETPTERMRESTART) - INT_ADJ;
                                if (rounded_NPR_RATE == ROUNDED_FUND_NPR_RATE)
                                {
                                    FUND_T15 = ERROR_CODE_BENEFIT_AMOUNT;
                                    if ((EXPECTED_EOY_FA_UL * BLENDED_NPR_RATE_UL) + (EXPECTED_EOY_FA_TERM * BLENDED_NPR_RATE_TERM) > (EXPECTED_EOY_FA_UL * ETPULRESTART) + (EXPECTED_EOY_FA_TERM * ETPTERMRESTART))
                                    {
                                        FUND_T15 = -1 * FUND_T15;
                                    }
                                }
                                else
                                {
                                    FUND_T15 = ((EXPECTED_EOY_FA_UL * (ETPULRESTART - BLENDED_NPR_RATE_UL)) + (EXPECTED_EOY_FA_TERM * (ETPTERMRESTART - BLENDED_NPR_RATE_TERM))) / (FUND_NPR_RATE - BLENDED_NPR_RATE_UL);
                                }
                                NEW_EXEMPT_TEST_FUND_15 = AsHelper.MinOf(NEW_EXEMPT_TEST_FUND_15ST, FUND_T15);
                            }
                        }

                        // The largest candidate is kept, then capped by the input. Example:
                        // candidates of 5000, 7000 and 6000 with an input of 6500 give max 7000,
                        // and MinOf with 6500 returns 6500.
                        MAX_EXEMPT_TEST = AsHelper.MinOf(AsHelper.MaxOf(AsHelper.MaxOf(NEW_EXEMPT_TEST_FUND_20, NEW_EXEMPT_TEST_FUND_15), NEW_EXEMPT_TEST_FUND_10), EXEMPT_TEST_FUND);
                        exempt_test_fund = MAX_EXEMPT_TEST;
                    }
                }
            }

            
            // The value is stored in the caller's ETPsDataCollection before it is returned, so the
            // dictionary and the return value always agree.
            AsHelper.CollectionSetValue(ETPsDataCollection, "EXEMPT_TEST_FUND_VALAKey", exempt_test_fund);
            return exempt_test_fund;
            
        }


        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call for lookups, rounding and min/max.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    }
}
