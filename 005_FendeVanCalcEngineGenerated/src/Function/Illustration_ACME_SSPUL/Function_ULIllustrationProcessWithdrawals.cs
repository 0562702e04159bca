/*
 * Works out one illustration month's withdrawal for a universal life policy and applies it to the
 * balances held in the shared collections. Execute reads the month's fund value, service account,
 * tax rate and scheduled withdrawal from list elements at the index IllustrationMonthKey minus
 * one. It grosses the scheduled amount up for tax when the mode asks for it and caps the result by
 * what is available. It then splits the pre-tax withdrawal between service account and fund value
 * and derives the taxable part, the tax and the after-tax amount. New balances and all results are
 * written back into ScenarioDataCollection and OutputArraysCollection, which the caller reads
 * afterwards. When the death benefit option code is not "05", the fund-value part also lowers the
 * face amount, spread pro rata over base segments whose status code is "01" or "04" through
 * Function_ULIllustrationUpdateULLayers.
 */
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds no data of its own apart from the shared helper; everything comes in and goes out
    /// through the dictionaries handed to Execute.
    /// </summary>
    public static class Function_ULIllustrationProcessWithdrawals
    {
        
        /// <summary>
        /// Resolved from the Ninject kernel once, at type initialization; every conversion, lookup,
        /// min/max, rounding and collection write in Execute goes through this instance.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Returns the ScenarioDataCollection it ends with, which is whatever the segment loop's
        /// UpdateULLayers calls returned, if any ran. oOutputArraysCollection receives
        /// OutputArraysCollection. SolveForDataCollection supplies only TargetSolveTypeKey. The
        /// casts below expect each key read to hold a value of the cast type, and the monthly lists
        /// to have an element at the month index.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> SolveForDataCollection, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection, ref System.Collections.Generic.Dictionary<string, object> oOutputArraysCollection)
        {
            double __VariableTemp_9281 = AsHelper.ToDouble(((long)(999999999999)));
            // One, subtracted from the one-based month key to turn it into a zero-based list
            // index.
            int __VariableTemp_9287 = AsHelper.ToInt(1);
            // One, used as the upper end of the taxable proportion and in the gross-up divisor.
            double __VariableTemp_9293 = AsHelper.ToDouble(1);
            // Zero; every floor through MaxOf, every starting value and every precision argument
            // given to AsHelper.Round in this method is this value.
            double __VariableTemp_9297 = AsHelper.ToDouble(0);
            int __VariableTemp_9301 = AsHelper.ToInt(0);
            int __VariableTemp_9306 = AsHelper.ToInt((-1));
            double __VariableTemp_9316 = AsHelper.ToDouble((-1));
            string __VariableTemp_9325 = System.Convert.ToString("CHECKED");
            string __VariableTemp_9331 = System.Convert.ToString("UNCHECKED");
            bool __VariableTemp_9336 = AsHelper.ToBool(true);
            bool __VariableTemp_9341 = AsHelper.ToBool(false);
            string __VariableTemp_9346 = System.Convert.ToString("01");
            string __VariableTemp_9351 = System.Convert.ToString("00");
            int __VariableTemp_9361 = AsHelper.ToInt(1);
            int __VariableTemp_9367 = AsHelper.ToInt(0);
            string __VariableTemp_9372 = System.Convert.ToString("NA");
            double __VariableTemp_9388 = AsHelper.ToDouble(3.141592);
            int __VariableTemp_9400 = AsHelper.ToInt(2);
            // __VariableTemp_9405 ("01") and __VariableTemp_9410 ("02") are the codes passed to
            // UpdateULLayers: "02" is tried first and "01" takes any remainder.
            string __VariableTemp_9405 = System.Convert.ToString("01");
            string __VariableTemp_9410 = System.Convert.ToString("02");
            string __VariableTemp_9415 = System.Convert.ToString("01");
            string __VariableTemp_9420 = System.Convert.ToString("02");
            string __VariableTemp_9425 = System.Convert.ToString("01");
            string __VariableTemp_9430 = System.Convert.ToString("03");
            string __VariableTemp_9435 = System.Convert.ToString("01");
            string __VariableTemp_9440 = System.Convert.ToString("12");
            string __VariableTemp_9446 = System.Convert.ToString("T10");
            string __VariableTemp_9451 = System.Convert.ToString("T10RPB");
            string __VariableTemp_9456 = System.Convert.ToString("T15");
            string __VariableTemp_9461 = System.Convert.ToString("T20");
            string __VariableTemp_9466 = System.Convert.ToString("T30");
            string __VariableTemp_9471 = System.Convert.ToString("01");
            string __VariableTemp_9476 = System.Convert.ToString("02");
            string __VariableTemp_9481 = System.Convert.ToString("03");
            string __VariableTemp_9486 = System.Convert.ToString("01");
            string __VariableTemp_9491 = System.Convert.ToString("03");
            string __VariableTemp_9496 = System.Convert.ToString("02");
            string __VariableTemp_9501 = System.Convert.ToString("04");
            string __VariableTemp_9506 = System.Convert.ToString("37");
            string __VariableTemp_9511 = System.Convert.ToString("01");
            string __VariableTemp_9516 = System.Convert.ToString("35");
            string __VariableTemp_9521 = System.Convert.ToString("20");
            string __VariableTemp_9526 = System.Convert.ToString("07");
            string __VariableTemp_9531 = System.Convert.ToString("00");
            string __VariableTemp_9536 = System.Convert.ToString("01");
            string __VariableTemp_9541 = System.Convert.ToString("02");
            string __VariableTemp_9546 = System.Convert.ToString("01");
            string __VariableTemp_9551 = System.Convert.ToString("02");
            string __VariableTemp_9556 = System.Convert.ToString("00");
            string __VariableTemp_9561 = System.Convert.ToString("11");
            string __VariableTemp_9566 = System.Convert.ToString("10");
            string __VariableTemp_9571 = System.Convert.ToString("79");
            string __VariableTemp_9576 = System.Convert.ToString("01");
            string __VariableTemp_9581 = System.Convert.ToString("04");
            string __VariableTemp_9586 = System.Convert.ToString("71");
            string __VariableTemp_9591 = System.Convert.ToString("34");
            // __VariableTemp_9596 ("01") and __VariableTemp_9611 ("04") are the segment status
            // codes that let a base segment share the face reduction.
            string __VariableTemp_9596 = System.Convert.ToString("01");
            string __VariableTemp_9601 = System.Convert.ToString("02");
            string __VariableTemp_9606 = System.Convert.ToString("03");
            string __VariableTemp_9611 = System.Convert.ToString("04");
            string __VariableTemp_9616 = System.Convert.ToString("01");
            string __VariableTemp_9621 = System.Convert.ToString("02");
            string __VariableTemp_9626 = System.Convert.ToString("34");
            string __VariableTemp_9631 = System.Convert.ToString("300");
            string __VariableTemp_9635 = System.Convert.ToString("341");
            string __VariableTemp_9639 = System.Convert.ToString("301");
            string __VariableTemp_9643 = System.Convert.ToString("340");
            string __VariableTemp_9647 = System.Convert.ToString("701");
            string __VariableTemp_9651 = System.Convert.ToString("700");
            string __VariableTemp_9655 = System.Convert.ToString("3401");
            string __VariableTemp_9659 = System.Convert.ToString("3402");
            string __VariableTemp_9663 = System.Convert.ToString("3403");
            string __VariableTemp_9667 = System.Convert.ToString("131");
            string __VariableTemp_9671 = System.Convert.ToString("137");
            // Compared with TargetSolveTypeKey; on a match, the month's scheduled
            // withdrawal-and-loan solve amount is added to the scheduled withdrawal.
            string __VariableTemp_9676 = System.Convert.ToString("520");
            string __VariableTemp_9681 = System.Convert.ToString("530");
            string __VariableTemp_9686 = System.Convert.ToString("700");
            string __VariableTemp_9691 = System.Convert.ToString("701");
            string __VariableTemp_9696 = System.Convert.ToString("01");
            string __VariableTemp_9701 = System.Convert.ToString("02");
            string __VariableTemp_9706 = System.Convert.ToString("01");
            string __VariableTemp_9711 = System.Convert.ToString("02");
            string __VariableTemp_9716 = System.Convert.ToString("03");
            string __VariableTemp_9721 = System.Convert.ToString("01");
            string __VariableTemp_9726 = System.Convert.ToString("02");
            string __VariableTemp_9731 = System.Convert.ToString("01");
            string __VariableTemp_9736 = System.Convert.ToString("02");
            string __VariableTemp_9741 = System.Convert.ToString("03");
            string __VariableTemp_9746 = System.Convert.ToString("04");
            // Death benefit option code that selects the available-withdrawal rule without
            // surrender charge or face floor, and that skips the face amount reduction.
            string __VariableTemp_9751 = System.Convert.ToString("05");
            string __VariableTemp_9756 = System.Convert.ToString("01");
            string __VariableTemp_9761 = System.Convert.ToString("02");
            string __VariableTemp_9766 = System.Convert.ToString("03");
            string __VariableTemp_9771 = System.Convert.ToString("04");
            string __VariableTemp_9776 = System.Convert.ToString("22");
            string __VariableTemp_9781 = System.Convert.ToString("34");
            string __VariableTemp_9786 = System.Convert.ToString("75");
            string __VariableTemp_9791 = System.Convert.ToString("76");
            string __VariableTemp_9796 = System.Convert.ToString("77");
            string __VariableTemp_9801 = System.Convert.ToString("78");
            string __VariableTemp_9806 = System.Convert.ToString("08");
            string __VariableTemp_9811 = System.Convert.ToString("80");
            // __VariableTemp_9816 ("01") and __VariableTemp_9821 ("02") are the withdrawal mode
            // codes; "01" takes the scheduled amount as the pre-tax request, "02" grosses it up
            // for tax.
            string __VariableTemp_9816 = System.Convert.ToString("01");
            string __VariableTemp_9821 = System.Convert.ToString("02");
            int __VariableTemp_9823 = AsHelper.ToInt(3);
            int __VariableTemp_9825 = AsHelper.ToInt(1);
            int __VariableTemp_9827 = AsHelper.ToInt(2);
            int __VariableTemp_9829 = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Month index for every per-month list read and written below; a month key of 1 reads
            // element 0.
            int __VariableTemp_9842 = ((int)(__VariableTemp_9829 - __VariableTemp_9287));
            // Product rules map that supplies the annualize factor, the minimum face amount and
            // the minimum withdrawal.
            System.Collections.Generic.Dictionary<string, object> __VariableTemp_9849 = ((System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey")));
            System.Collections.Generic.Dictionary<string, object> __VariableTemp_9855 = ((System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey")));
            // Multiplies ModalPolicyCOIKey when the cost of insurance is held back from the fund
            // value that can be withdrawn.
            double __VariableTemp_9858 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_9849, "AnnualizeFactorFromMap"));
            System.Collections.Generic.List<string> __VariableTemp_9873 = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
            __VariableTemp_9873.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString("")
                                , AsHelper.ToInt(0)));
            __VariableTemp_9873 = ((System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(__VariableTemp_9855, "DeathBenefitOptionArrayKey")));
            // This month's death benefit option code decides both the available-withdrawal rule
            // and whether the face amount is reduced.
            string __VariableTemp_9882 = System.Convert.ToString(AsHelper.ItemAtIndex(__VariableTemp_9873, __VariableTemp_9842));
            int __VariableTemp_9893 = AsHelper.ToInt(AsHelper.ItemAtIndex(__VariableTemp_9855, "SolveForTargetTriggerKey"));
            string __VariableTemp_9907 = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            System.Collections.Generic.List<System.Nullable<double>> __VariableTemp_9926 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            __VariableTemp_9926.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(__VariableTemp_9297)
                                , AsHelper.ToInt(0)));
            // The service account list is kept in a local so its month element can be overwritten
            // and the list set back under the same key near the end.
            __VariableTemp_9926 = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey")));
            double __VariableTemp_9947 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_9926, __VariableTemp_9842));
            System.Collections.Generic.List<System.Nullable<double>> __VariableTemp_9961 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            __VariableTemp_9961.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(__VariableTemp_9297)
                                , AsHelper.ToInt(0)));
            __VariableTemp_9961 = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey")));
            // Fund value for the month before any withdrawal; it is reduced and written back after
            // the split is known.
            double __VariableTemp_9982 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_9961, __VariableTemp_9842));
            double __VariableTemp_9991 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
            double __VariableTemp_9999 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            // PrelimACBKey floored at zero before it is divided by the net value.
            double __VariableTemp_10006 = AsHelper.MaxOf(__VariableTemp_9297, __VariableTemp_9999);
            // Taxable proportion of a fund-value withdrawal; it stays zero when fund value plus
            // guaranteed CSV does not exceed surrender charge plus loans, which also keeps the
            // division below from a zero or negative divisor.
            double __VariableTemp_10012 = __VariableTemp_9297;
            double __VariableTemp_10022 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            double __VariableTemp_10031 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
            double __VariableTemp_10040 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            if ((__VariableTemp_9982 + __VariableTemp_10022) > (__VariableTemp_10031 + __VariableTemp_10040)) {
                // Proportion is 1 minus ACB over net value (fund plus guaranteed CSV minus
                // surrender charge and loans), held between 0 and 1. Example: ACB 6,000, fund
                // 10,000, CSV 2,000, charge 1,000 and loans 1,000 give a net of 10,000, a ratio of
                // 0.6 and a proportion of 0.4; an ACB of 12,000 gives a ratio of 1.2 and a
                // proportion of 0.
                __VariableTemp_10012 = AsHelper.MaxOf(__VariableTemp_9297, (__VariableTemp_9293 - AsHelper.MaxOf(__VariableTemp_9297, (__VariableTemp_10006 / ((__VariableTemp_9982 + __VariableTemp_10022) - (__VariableTemp_10031 + __VariableTemp_10040))))));
            }
            System.Collections.Generic.List<System.Nullable<double>> __VariableTemp_11256 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            __VariableTemp_11256.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(__VariableTemp_9297)
                                , AsHelper.ToInt(0)));
            __VariableTemp_11256 = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(__VariableTemp_9855, "MarginalTaxRateArrayKey")));
            // Marginal tax rate for the month, used both in the gross-up and for the tax on the
            // taxable part.
            double __VariableTemp_11277 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_11256, __VariableTemp_9842));
            System.Collections.Generic.List<string> __VariableTemp_11290 = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
            __VariableTemp_11290.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString("''")
                                , AsHelper.ToInt(0)));
            __VariableTemp_11290 = ((System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(__VariableTemp_9855, "ScheduledWithdrawalsModeArrayKey")));
            // Withdrawal mode code for this month; with any code other than "01" or "02", the
            // request stays zero.
            string __VariableTemp_11299 = System.Convert.ToString(AsHelper.ItemAtIndex(__VariableTemp_11290, __VariableTemp_9842));
            System.Collections.Generic.List<System.Nullable<double>> __VariableTemp_11312 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
            __VariableTemp_11312.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(__VariableTemp_9297)
                                , AsHelper.ToInt(0)));
            __VariableTemp_11312 = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(__VariableTemp_9855, "ScheduledWithdrawalsAmountArrayKey")));
            // Scheduled amount for the month; in mode "01" it is the pre-tax request, and in mode
            // "02" it is the after-tax amount paid when the full request is available.
            double __VariableTemp_11333 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_11312, __VariableTemp_9842));
            // Under the "520" solve type, the month's solve amount is added before the mode
            // decides how the total is used.
            if (__VariableTemp_9907 == __VariableTemp_9676) {
                System.Collections.Generic.List<System.Nullable<double>> __VariableTemp_11353 = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                __VariableTemp_11353.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0)
                                    , AsHelper.ToInt(0)));
                __VariableTemp_11353 = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(__VariableTemp_9855, "ScheduledWDLoansAmountForSolveArrayKey")));
                double __VariableTemp_11374 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_11353, __VariableTemp_9842));
                __VariableTemp_11333 = (__VariableTemp_11333 + __VariableTemp_11374);
            }
            // Requested pre-tax withdrawal; zero unless one of the mode blocks below sets it.
            double __VariableTemp_12501 = __VariableTemp_9297;
            if (__VariableTemp_11299 == __VariableTemp_9816) {
                __VariableTemp_12501 = __VariableTemp_11333;
            }
            double __VariableTemp_12729 = __VariableTemp_9297;
            double __VariableTemp_12855 = __VariableTemp_9297;
            if (__VariableTemp_11299 == __VariableTemp_9821) {
                // In mode "02" the service account covers as much of the amount as it holds; only
                // the rest comes from the fund and can be taxed, so only that rest is grossed up.
                __VariableTemp_12729 = AsHelper.MinOf(__VariableTemp_9947, __VariableTemp_11333);
                __VariableTemp_12855 = (__VariableTemp_11333 - __VariableTemp_12729);
                // Gross-up divides the remainder by 1 minus tax rate times taxable proportion,
                // then adds back the service-account part. Example: amount 5,000, service account
                // 1,000, rate 0.4 and proportion 0.5 give 4,000 / 0.8 = 5,000, plus 1,000, a
                // request of 6,000.
                __VariableTemp_12501 = AsHelper.ToDouble(AsHelper.Round(((__VariableTemp_12855 / ((__VariableTemp_9293 - (__VariableTemp_11277 * __VariableTemp_10012)))) + __VariableTemp_12729), (__VariableTemp_9297)));
            }
            // Most that can be withdrawn this month; exactly one of the next two blocks sets it,
            // because they test the same code for equal and not equal.
            double __VariableTemp_13592 = __VariableTemp_9297;
            if (__VariableTemp_9882 == __VariableTemp_9751) {
                // With option "05", the fund value less the cost of insurance times the annualize
                // factor, floored at zero, is added to the service account. Example: fund 20,000,
                // COI 100 and factor 12 give 18,800 on top of the service account.
                double __VariableTemp_13821 = (__VariableTemp_9982 - (__VariableTemp_9991 * __VariableTemp_9858));
                __VariableTemp_13821 = AsHelper.MaxOf(__VariableTemp_9297, __VariableTemp_13821);
                __VariableTemp_13592 = (__VariableTemp_9947 + __VariableTemp_13821);
            }
            if (__VariableTemp_9882 != __VariableTemp_9751) {
                // The surrender charge is read from the scenario again and taken off the fund
                // value along with the cost of insurance.
                __VariableTemp_10031 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
                double __VariableTemp_15989 = ((__VariableTemp_9982 - (__VariableTemp_9991 * __VariableTemp_9858)) - __VariableTemp_10031);
                __VariableTemp_15989 = AsHelper.MaxOf(__VariableTemp_9297, __VariableTemp_15989);
                double __VariableTemp_16008 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_9849, "ProductMinimumFaceAmountFromMap"));
                double __VariableTemp_16023 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                // Face amount minus the product minimum. The fund part of the available amount is
                // the smaller of this and the net excess, so a fund-value withdrawal, which later
                // lowers face by the same amount, cannot take face below that minimum.
                double __VariableTemp_21158 = (__VariableTemp_16023 - __VariableTemp_16008);
                __VariableTemp_13592 = (__VariableTemp_9947 + AsHelper.MinOf(__VariableTemp_21158, __VariableTemp_15989));
            }
            // Pre-tax withdrawal is the request capped by availability; a request of 6,000 against
            // 4,500 available gives 4,500.
            double __VariableTemp_21290 = AsHelper.MinOf(__VariableTemp_13592, __VariableTemp_12501);
            double __VariableTemp_21302 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_9849, "MinimumWithdrawalFromMap"));
            // An amount under the product minimum withdrawal is dropped to zero rather than raised
            // to the minimum.
            if (__VariableTemp_21290 < __VariableTemp_21302) {
                __VariableTemp_21290 = __VariableTemp_9297;
            }
            // The service account is drawn first; only the excess of the pre-tax withdrawal over
            // it comes from the fund value.
            double __VariableTemp_21456 = (__VariableTemp_21290 - __VariableTemp_9947);
            __VariableTemp_21456 = AsHelper.MaxOf(__VariableTemp_9297, __VariableTemp_21456);
            // __VariableTemp_12855 is reused here for the service account's share of the
            // withdrawal, replacing the mode "02" remainder.
            __VariableTemp_12855 = AsHelper.MinOf(__VariableTemp_21290, __VariableTemp_9947);
            double __VariableTemp_21532 = __VariableTemp_9297;
            // Taxable part is the fund-value withdrawal times the taxable proportion, and it is
            // computed only when the fund value before the withdrawal is positive.
            if (__VariableTemp_9982 > __VariableTemp_9297) {
                __VariableTemp_21532 = (__VariableTemp_21456 * __VariableTemp_10012);
                __VariableTemp_21532 = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(__VariableTemp_9297, __VariableTemp_21532), (__VariableTemp_9297)));
            }
            // Fund-value withdrawal less its taxable part, stored under WithdrawalImpactKey.
            double __VariableTemp_21650 = (__VariableTemp_21456 - __VariableTemp_21532);
            double __VariableTemp_23292 = __VariableTemp_9297;
            double __VariableTemp_23300 = __VariableTemp_9297;
            // Tax on the taxable part applies in mode "01" and whenever availability cut the
            // request back, with after-tax equal to pre-tax less tax. Example: taxable 2,000 at
            // 0.4 gives tax 800, so a 4,500 withdrawal pays 3,700.
            if ((__VariableTemp_11299 == __VariableTemp_9816) || (__VariableTemp_12501 > __VariableTemp_13592)) {
                __VariableTemp_23292 = AsHelper.ToDouble(AsHelper.Round((__VariableTemp_11277 * __VariableTemp_21532), (__VariableTemp_9297)));
                __VariableTemp_23300 = (__VariableTemp_21290 - __VariableTemp_23292);
            }
            // In mode "02" with the full request paid, after-tax is the scheduled amount and tax
            // is the gross-up difference. These two blocks never both run, and in mode "02" with a
            // zero pre-tax amount, tax and after-tax stay zero.
            if ((__VariableTemp_11299 == __VariableTemp_9821) && (__VariableTemp_12501 <= __VariableTemp_13592) && (__VariableTemp_21290 > __VariableTemp_9297)) {
                __VariableTemp_23300 = __VariableTemp_11333;
                __VariableTemp_23292 = AsHelper.ToDouble(AsHelper.Round((__VariableTemp_21290 - __VariableTemp_23300), (__VariableTemp_9297)));
            }
            // Fund value and service account are reduced by their shares and written both into the
            // month element of their lists and under the scenario's current-value keys.
            __VariableTemp_9982 = (__VariableTemp_9982 - __VariableTemp_21456);
            __VariableTemp_9961[__VariableTemp_9842] = new System.Nullable<double>(__VariableTemp_9982);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", (object)__VariableTemp_9961);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)__VariableTemp_9982);
            __VariableTemp_9947 = (__VariableTemp_9947 - __VariableTemp_12855);
            __VariableTemp_9926[__VariableTemp_9842] = new System.Nullable<double>(__VariableTemp_9947);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountArrayKey", (object)__VariableTemp_9926);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", (object)__VariableTemp_9947);
            // The available, pre-tax, requested, after-tax, split, taxable, impact and tax amounts
            // are left in ScenarioDataCollection for the caller.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableWithdrawalKey", (object)__VariableTemp_13592);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxWithdrawalKey", (object)__VariableTemp_21290);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxWithdrawalKey", (object)__VariableTemp_12501);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxWithdrawalKey", (object)__VariableTemp_23300);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueWithdrawalKey", (object)__VariableTemp_21456);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountWithdrawalKey", (object)__VariableTemp_12855);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableWithdrawalKey", (object)__VariableTemp_21532);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "WithdrawalImpactKey", (object)__VariableTemp_21650);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnWithdrawalKey", (object)__VariableTemp_23292);
            // Under any option other than "05", face falls by the fund-value withdrawal, spread
            // first over qualifying base segments and then applied to the policy total.
            if (__VariableTemp_9882 != __VariableTemp_9751) {
                double __VariableTemp_16023 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                double __VariableTemp_24145 = __VariableTemp_21456;
                // The face change equals the fund-value withdrawal and is stored before any
                // segment is touched.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey", (object)__VariableTemp_24145);
                System.Collections.Generic.Dictionary<string, object> __VariableTemp_24157 = ((System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey")));
                System.Collections.Generic.List<string> __VariableTemp_24166 = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                __VariableTemp_24166.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString("")
                                    , AsHelper.ToInt(0)));
                // Each GUID in this list is the suffix of that segment's SegmentStatusCode_,
                // SegmentAmount_ and IssueFaceAmount_ keys in the segments collection.
                __VariableTemp_24166 = ((System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(__VariableTemp_24157, "BaseSegmentsGUIDArrayKey")));
                int __VariableTemp_24172 = __VariableTemp_24166.Count;
                for (int __index = 0; (__index < __VariableTemp_24172); __index += 1) {
                    int __VariableTemp_24182 = __index;
                    string __VariableTemp_24188 = System.Convert.ToString(AsHelper.ItemAtIndex(__VariableTemp_24166, __VariableTemp_24182));
                    string __VariableTemp_24194 = ("SegmentStatusCode_" + __VariableTemp_24188);
                    string __VariableTemp_24200 = System.Convert.ToString(AsHelper.ItemAtIndex(__VariableTemp_24157, __VariableTemp_24194));
                    // Only segments with status "01" or "04" take a share; all others keep their
                    // amount.
                    if ((__VariableTemp_24200 == __VariableTemp_9596) || (__VariableTemp_24200 == __VariableTemp_9611)) {
                        string __VariableTemp_24212 = ("SegmentAmount_" + __VariableTemp_24188);
                        double __VariableTemp_24218 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_24157, __VariableTemp_24212));
                        // The share is pro rata by segment amount over the face read at the start
                        // of this block. Example: a change of 5,000, a segment of 60,000 and a
                        // face of 100,000 give 3,000.
                        double __VariableTemp_26409 = ((__VariableTemp_24145 * __VariableTemp_24218) / __VariableTemp_16023);
                        double __VariableTemp_24360 = __VariableTemp_9297;
                        // UpdateULLayers is called with code "02" and reports through the ref
                        // argument the part it could not apply; its returned dictionary replaces
                        // ScenarioDataCollection.
                        ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, __VariableTemp_9297, __VariableTemp_26409, __VariableTemp_24188, __VariableTemp_9410, ref __VariableTemp_24360);
                        if (__VariableTemp_24360 > __VariableTemp_9297) {
                            // Any remainder goes to code "01"; the amount argument is the
                            // remainder's value before the call, and the same variable then
                            // receives the new remainder.
                            ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, __VariableTemp_9297, __VariableTemp_24360, __VariableTemp_24188, __VariableTemp_9405, ref __VariableTemp_24360);
                            if (__VariableTemp_24360 > __VariableTemp_9297) {
                                string __VariableTemp_26441 = ("IssueFaceAmount_" + __VariableTemp_24188);
                                double __VariableTemp_24319 = AsHelper.ToDouble(AsHelper.ItemAtIndex(__VariableTemp_24157, __VariableTemp_26441));
                                // Whatever neither call absorbed comes off the segment's issue
                                // face amount, floored at zero.
                                __VariableTemp_24319 = AsHelper.MaxOf(__VariableTemp_9297, (__VariableTemp_24319 - __VariableTemp_24360));
                                AsHelper.CollectionSetValue(__VariableTemp_24157, __VariableTemp_26441, (object)__VariableTemp_24319);
                            }
                        }
                        // The segment amount drops by the full pro rata share whatever the layer
                        // calls absorbed, floored at zero.
                        __VariableTemp_26409 = AsHelper.MaxOf(__VariableTemp_9297, (__VariableTemp_24218 - __VariableTemp_26409));
                        __VariableTemp_24212 = ("SegmentAmount_" + __VariableTemp_24188);
                        AsHelper.CollectionSetValue(__VariableTemp_24157, __VariableTemp_24212, (object)__VariableTemp_26409);
                    }
                }
                // The policy face drops by the whole change, floored at zero, and goes both into
                // the segments collection and into the scenario under FaceAmountULKey.
                __VariableTemp_16023 = AsHelper.MaxOf(__VariableTemp_9297, (__VariableTemp_16023 - __VariableTemp_24145));
                AsHelper.CollectionSetValue(__VariableTemp_24157, "FaceAmountULKey", (object)__VariableTemp_16023);
                // The segments dictionary fetched before the loop is set into whichever
                // ScenarioDataCollection the layer calls left.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", (object)__VariableTemp_24157);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", (object)__VariableTemp_16023);
            }
            System.Collections.Generic.Dictionary<string, object> __VariableTemp_27968 = new System.Collections.Generic.Dictionary<string, object>();
            // The output arrays pass through a scratch dictionary under RenameKey before being
            // assigned to oOutputArraysCollection.
            AsHelper.CollectionSetValue(__VariableTemp_27968, "RenameKey", (object)OutputArraysCollection);
            oOutputArraysCollection = ((System.Collections.Generic.Dictionary<string, object>)(AsHelper.ItemAtIndex(__VariableTemp_27968, "RenameKey")));
            return ScenarioDataCollection;
        }
    }
}
