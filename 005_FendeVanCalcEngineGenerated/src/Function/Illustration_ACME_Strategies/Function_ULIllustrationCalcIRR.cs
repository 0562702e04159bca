/*
 * Computes an internal rate of return for each period from 0 to pPeriodToIllustrate - 1, writes
 * each into rIRRArray and returns the last one, with -1 where no rate was found. For each period
 * it builds two coefficient lists from the amounts so far. One is evaluated at a discount factor
 * 1/(1+rate) for non-negative rates, and a reversed one at 1+rate for rates between -1 and 0.
 * Function_CalcSturmSequence and Function_CalcSturmNumberOfSolutions count roots on the [0,1]
 * scale to isolate one, and a fixed-step scan with Function_CalcPolynomialValue takes over when
 * that count does not settle on exactly one. The bracket found is then turned into rate bounds on
 * a 0.0001 grid and bisected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    public static class Function_ULIllustrationCalcIRR
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Calculates the internal rate of return for each illustrated period from the incoming and outgoing amounts.
        /// </summary>
        public static double Execute(IllustrationContext illusCtx, int pPeriodToIllustrate, List<double?> pAmountOUTArray, List<double?> pAmountINArray, ref List<double?> rIRRArray)
        {
            var pePercentCurrentSelected = Convert.ToDouble(999999999999L);
            var numCtimer = Convert.ToInt32(1);
            var doublePPFadeFactor = Convert.ToDouble(1);
            // doublePointZero serves as 0 and doublePPFadeFactor as 1 throughout, both as the ends
            // of the [0,1] scale and as thresholds for the sign tests.
            var doublePointZero = Convert.ToDouble(0);
            var H1 = Convert.ToInt32(0);
            var Minus1 = Convert.ToInt32(-1);
            var doubleMinus1 = Convert.ToDouble(-1);
            var aCheckboxSnowFlake = Convert.ToString("CHECKED");
            var aTextSnowFlake = Convert.ToString("UNCHECKED");
            var booleanTrue = Convert.ToBoolean(true);
            var booleanFalse = Convert.ToBoolean(false);
            var xx01 = Convert.ToString("01");
            var xx00 = Convert.ToString("00");
            var numC2Trigram = Convert.ToInt32(1);
            var numC0Trigram = Convert.ToInt32(0);
            var iPPLeadingSpace = Convert.ToString("NA");
            var doublePPRadianConstant = Convert.ToDouble(3.141592);
            var zz2 = Convert.ToInt32(2);
            var rowOffsett = 1;
            int ePeriod;
            // Starts at 0, so a call with pPeriodToIllustrate of 0 skips the period loop, returns
            // 0 and leaves rIRRArray empty.
            double dIRR = 0;
            Dictionary<string, object> sturmResult;
            List<double?> cashFlowArrayPostive;
            List<double?> cashFlowArrayNegative;
            List<double?> cashFlowArray;
            List<double?> polyCashFlowArray = new List<double?>();
            int C1;
            int CIRRCurrent;
            double counterC1;
            double dPointZero;
            int sturmArrayLength;
            int eIndex;
            int eIteration;
            double aINItem;
            double aOUTItem;
            string xDetectionType;
            bool bPolyPositive = false;
            bool bPolyNegative = false;
            double cashFlowMax;
            double cashFlowMin;
            int eiSturmNumberOfSolutions = 0;
            int ePreviousNumberOfSolutions = 0;
            double dfIRRUnbounded = 0;
            double dfIRRScaleMin = 0;
            double dfIRRScaleMax = 0;
            double dfIRRScaleMid = 0;
            bool bSearchFailed;
            double dfValueScaleMin = 0;
            double dfValueScaleMax = 0;
            double dfValueProduct;
            double dfFirstCashFlow;
            double dfDiscountFactor = 0;
            double dfScanRange;
            double dfScanStep;
            double dfPreviousValue;
            double dfCurrentValue = 0;
            bool bScanUp;
            bool bScanDown;
            int eMaxScanSteps;
            double dfIRRLowerRaw = 0;
            double dfIRRLower = 0;
            double dfValueLower = 0;
            double dfIRRUpperRaw = 0;
            double dfIRRUpper = 0;
            double dfValueUpper = 0;
            double dfIRRDifference;
            double dfIRRNew = 0;
            double dfSignCheck;
            double dfValueAbsUpper;
            double dfValueAbsLower;

            // The caller's list is replaced by a new one with one 0 per period; each entry is
            // overwritten at the end of its period.
            rIRRArray = new List<double?>(AsHelper.ToInt(pPeriodToIllustrate));
            rIRRArray.AddRange(Enumerable.Repeat(new Double?(doublePointZero), AsHelper.ToInt(pPeriodToIllustrate)));
            // Grid step for rates: bounds and trial rates are rounded to multiples of 0.0001, and
            // bounds this close together end the bisection.
            dPointZero = 0.0001;
            // One slot more than there are periods, because period C1 writes coefficient positions
            // up to C1 + 1.
            ePeriod = pPeriodToIllustrate + rowOffsett;
            sturmArrayLength = pPeriodToIllustrate + rowOffsett;
            cashFlowArray = new List<double?>(AsHelper.ToInt(ePeriod));
            cashFlowArray.AddRange(Enumerable.Repeat(new Double?(doublePointZero), AsHelper.ToInt(ePeriod)));
            // Each entry equals its own index (0, 1, ..., pPeriodToIllustrate); this list goes
            // along with every coefficient list into the Sturm and polynomial-value calls.
            for (eIndex = 0; eIndex < ePeriod; eIndex++)
            {
                C1 = eIndex;
                counterC1 = AsHelper.ToDecimal(C1);
                cashFlowArray[C1] = (double?)counterC1;
            }
            cashFlowArrayPostive = new List<double?>(AsHelper.ToInt(ePeriod));
            cashFlowArrayPostive.AddRange(Enumerable.Repeat(new Double?(doublePointZero), AsHelper.ToInt(ePeriod)));
            cashFlowArrayNegative = new List<double?>(AsHelper.ToInt(ePeriod));
            cashFlowArrayNegative.AddRange(Enumerable.Repeat(new Double?(doublePointZero), AsHelper.ToInt(ePeriod)));
            for (eIndex = 0; eIndex < pPeriodToIllustrate; eIndex++)
            {
                C1 = eIndex;
                CIRRCurrent = 1 + C1;
                xDetectionType = "None";
                dIRR = AsHelper.ToDouble((object)-1);
                bPolyPositive = booleanFalse;
                bPolyNegative = booleanFalse;
                aINItem = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)pAmountINArray, C1));
                aOUTItem = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)pAmountOUTArray, C1));
                // Written in place across periods: period C1 sets position C1 to the IN amount,
                // overwriting the previous period's negated OUT amount, and position C1 + 1 to the
                // negated OUT amount. With IN = [100, 50] and an OUT amount of 160 in period 1, it
                // holds [100, 50, -160, 0, ...] after period 1.
                cashFlowArrayPostive[C1] = (double?)aINItem;
                cashFlowArrayPostive[C1 + 1] = (double?)(-1d * aOUTItem);
                // The reversed list: the IN amount is inserted at position 1 and the entry at
                // index pPeriodToIllustrate + 1 is removed, which keeps ePeriod entries, then
                // position 0 becomes the negated OUT amount. With the same amounts it becomes
                // [-160, 50, 100, 0, ...], the positive list's entries in reverse order.
                cashFlowArrayNegative =
                    AsHelper.DeepClone<double?>(cashFlowArrayNegative);
                AsHelper.InsertItemAt(cashFlowArrayNegative, 1, aINItem);
                cashFlowArrayNegative =
                    AsHelper.DeepClone<double?>(cashFlowArrayNegative);
                AsHelper.RemoveItems<double?>(cashFlowArrayNegative, new List<int> { sturmArrayLength });
                cashFlowArrayNegative[0] = (double?)(-1d * aOUTItem);
                // If the largest and smallest coefficients share a sign, or either is 0, there is
                // no sign change to give a root and the period gets -1. A zero OUT amount with
                // non-negative IN amounts makes the minimum 0, so such a period also ends here.
                cashFlowMax = cashFlowArrayPostive.Max().Value;
                cashFlowMin = cashFlowArrayPostive.Min().Value;
                if ((cashFlowMax * cashFlowMin) >= doublePointZero)
                {
                    dIRR = AsHelper.ToDouble((object)-1);
                    xDetectionType = "QuickExit1";
                }
                if ((cashFlowMax * cashFlowMin) < doublePointZero)
                {
                    // Counts roots of the positive list for discount factors in [0,1], which means
                    // non-negative rates. Only when that count is 0 is the reversed list tried on
                    // the same scale, covering rates from -1 up to 0. A negative count is taken as
                    // failure, and the reversed list is then not tried.
                    sturmResult = Function_CalcSturmSequence.Execute(illusCtx, CIRRCurrent, cashFlowArrayPostive, cashFlowArray);
                    dfIRRUnbounded = -1;
                    dfIRRScaleMin = doublePointZero;
                    dfIRRScaleMax = doublePPFadeFactor;
                    eiSturmNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmResult, dfIRRScaleMin, dfIRRScaleMax);
                    if (eiSturmNumberOfSolutions > 0)
                    {
                        bPolyPositive = booleanTrue;
                    }
                    if (eiSturmNumberOfSolutions < 0)
                    {
                        dIRR = AsHelper.ToDouble((object)-1);
                    }
                    if (eiSturmNumberOfSolutions == 0)
                    {
                        sturmResult = Function_CalcSturmSequence.Execute(illusCtx, CIRRCurrent, cashFlowArrayNegative, cashFlowArray);
                        eiSturmNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmResult, dfIRRScaleMin, dfIRRScaleMax);
                        if (eiSturmNumberOfSolutions > 0)
                        {
                            bPolyNegative = booleanTrue;
                        }
                    }
                    // dIRR is set to -1 here, but the count is not 1, so the scan further down
                    // still gets a chance to find a root.
                    if ((bPolyPositive == booleanFalse) && (bPolyNegative == booleanFalse))
                    {
                        dIRR = AsHelper.ToDouble((object)-1);
                        xDetectionType = "QuickExit2";
                    }
                    ePreviousNumberOfSolutions = eiSturmNumberOfSolutions;
                    // dfIRRScaleMin is always 0 at this point, so this runs for any positive
                    // count. While the lower end is 0 the interval is split at a tenth of its
                    // upper end (0.1, 0.01, ...). Once the lower end has moved, the interval is
                    // halved instead.
                    if ((eiSturmNumberOfSolutions > 1) || ((eiSturmNumberOfSolutions == 1) && (dfIRRScaleMin == doublePointZero)))
                    {
                        bSearchFailed = booleanFalse;
                        for (eIteration = 0; eIteration < 100; eIteration++)
                        {
                            if (dfIRRScaleMin == doublePointZero)
                            {
                                dfIRRScaleMid = dfIRRScaleMax / 10d;
                            }
                            if (dfIRRScaleMin != doublePointZero)
                            {
                                dfIRRScaleMid = (dfIRRScaleMin + dfIRRScaleMax) / 2d;
                            }
                            // For the positive list the lower part [min, mid] is tested and kept
                            // when it holds a root; for the reversed list the upper part [mid,
                            // max] is. Either way the search keeps the root with the highest rate,
                            // because a smaller discount factor and a larger 1+rate both mean a
                            // higher rate.
                            if (bPolyPositive == booleanTrue)
                            {
                                eiSturmNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmResult, dfIRRScaleMin, dfIRRScaleMid);
                                if (eiSturmNumberOfSolutions < 0)
                                {
                                    dIRR = AsHelper.ToDouble((object)-1);
                                    bSearchFailed = booleanTrue;
                                    ePreviousNumberOfSolutions = H1;
                                }
                                if (eiSturmNumberOfSolutions > 0)
                                {
                                    dfIRRScaleMax = dfIRRScaleMid;
                                }
                                if (eiSturmNumberOfSolutions == 0)
                                {
                                    dfIRRScaleMin = dfIRRScaleMid;
                                }
                            }
                            if (bPolyNegative == booleanTrue)
                            {
                                eiSturmNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmResult, dfIRRScaleMid, dfIRRScaleMax);
                                if (eiSturmNumberOfSolutions < 0)
                                {
                                    dIRR = AsHelper.ToDouble((object)-1);
                                    bSearchFailed = booleanTrue;
                                    ePreviousNumberOfSolutions = H1;
                                }
                                if (eiSturmNumberOfSolutions > 0)
                                {
                                    dfIRRScaleMin = dfIRRScaleMid;
                                }
                                if (eiSturmNumberOfSolutions == 0)
                                {
                                    dfIRRScaleMax = dfIRRScaleMid;
                                }
                            }
                            // Stops on a failed count, or once the tested part holds exactly one
                            // root with a lower end above 0. When the tested part holds none, the
                            // count is 0 for that round and the next round searches the other
                            // part, for at most 100 rounds.
                            if ((bSearchFailed == booleanTrue) || ((eiSturmNumberOfSolutions == 1) && (dfIRRScaleMin != doublePointZero)))
                            {
                                break;
                            }
                            ePreviousNumberOfSolutions = eiSturmNumberOfSolutions;
                        }
                    }
                    // A single counted root must show as a sign change of the polynomial value
                    // across the bracket. The same sign at both ends turns the count into -1,
                    // which sends the period to the scan.
                    if (eiSturmNumberOfSolutions == 1)
                    {
                        if (bPolyPositive == booleanTrue)
                        {
                            dfValueScaleMin = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMin, cashFlowArrayPostive, cashFlowArray);
                            dfValueScaleMax = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMax, cashFlowArrayPostive, cashFlowArray);
                        }
                        if (bPolyNegative == booleanTrue)
                        {
                            dfValueScaleMin = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMin, cashFlowArrayNegative, cashFlowArray);
                            dfValueScaleMax = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMax, cashFlowArrayNegative, cashFlowArray);
                        }
                        dfValueProduct = dfValueScaleMin * dfValueScaleMax;
                        if (dfValueProduct > doublePointZero)
                        {
                            eiSturmNumberOfSolutions = -1;
                        }
                    }
                    // The whole condition comes down to a count other than 1: with a count of 1
                    // the first clause is false, and any other count makes the second clause true.
                    // The scan steps the discount factor from 0 to 1 in steps of 0.01 on the
                    // positive list, then back from 1 to 0 on the reversed list. It stops at the
                    // first step where the value changes sign or reaches 0.
                    if (!(eiSturmNumberOfSolutions >= 0 && (eiSturmNumberOfSolutions != 0 || ePreviousNumberOfSolutions != 0)) || (eiSturmNumberOfSolutions != 1))
                    {
                        eiSturmNumberOfSolutions = 0;
                        bPolyPositive = booleanFalse;
                        bPolyNegative = booleanFalse;
                        // The scan's starting value is position 0 of the positive list, used as
                        // the value at a discount factor of 0.
                        dfFirstCashFlow = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)cashFlowArrayPostive, 0));
                        dfIRRScaleMin = doublePointZero;
                        dfIRRScaleMax = doublePPFadeFactor;
                        dfDiscountFactor = doublePointZero;
                        dfScanRange = dfIRRScaleMax - dfIRRScaleMin;
                        dfScanStep = dfScanRange / 100d;
                        dfPreviousValue = dfFirstCashFlow;
                        bScanUp = booleanTrue;
                        bScanDown = booleanFalse;
                        // 10000 is only a ceiling, since 100 steps up and 100 steps down cover the
                        // whole scale.
                        eMaxScanSteps = AsHelper.ToInt(10000);
                        for (eIteration = 0; eIteration < eMaxScanSteps; eIteration++)
                        {
                            if ((dfDiscountFactor >= doublePPFadeFactor) && (bScanUp == booleanTrue))
                            {
                                bScanUp = booleanFalse;
                                bScanDown = booleanTrue;
                            }
                            if ((dfDiscountFactor <= doublePointZero) && (bScanDown == booleanTrue))
                            {
                                eiSturmNumberOfSolutions = AsHelper.ToInt(0);
                                dIRR = AsHelper.ToDouble((object)-1);
                                break;
                            }
                            if (bScanUp == booleanTrue)
                            {
                                // Rounding to 4 decimals keeps repeated additions of 0.01 on exact
                                // grid values, so the test against 1 at the top of the loop is met
                                // after 100 steps.
                                dfDiscountFactor = AsHelper.ToDouble((object)AsHelper.Round(dfDiscountFactor + dfScanStep, 4));
                                dfCurrentValue = Function_CalcPolynomialValue.Execute(illusCtx, dfDiscountFactor, cashFlowArrayPostive, cashFlowArray);
                                dfValueProduct = dfPreviousValue * dfCurrentValue;
                                if (dfValueProduct <= doublePointZero)
                                {
                                    bPolyPositive = booleanTrue;
                                    eiSturmNumberOfSolutions = AsHelper.ToInt(1);
                                    // A sign change on the way up brackets the root in [factor -
                                    // step, factor] on the positive list.
                                    dfIRRScaleMin = dfDiscountFactor - dfScanStep;
                                    dfIRRScaleMax = dfDiscountFactor;
                                    break;
                                }
                                dfPreviousValue = dfCurrentValue;
                            }
                            if (bScanDown == booleanTrue)
                            {
                                // On the way down the previous value carries over from the last
                                // positive-list value at 1, and a sign change brackets the root in
                                // [factor, factor + step]. Reaching 0 without one ends the period
                                // with -1.
                                dfDiscountFactor = AsHelper.ToDouble((object)AsHelper.Round(dfDiscountFactor - dfScanStep, 4));
                                dfCurrentValue = Function_CalcPolynomialValue.Execute(illusCtx, dfDiscountFactor, cashFlowArrayNegative, cashFlowArray);
                                dfValueProduct = dfPreviousValue * dfCurrentValue;
                                if (dfValueProduct <= doublePointZero)
                                {
                                    bPolyNegative = booleanTrue;
                                    eiSturmNumberOfSolutions = AsHelper.ToInt(1);
                                    dfIRRScaleMin = dfDiscountFactor;
                                    dfIRRScaleMax = dfDiscountFactor + dfScanStep;
                                    break;
                                }
                                dfPreviousValue = dfCurrentValue;
                            }
                        }
                    }
                    // Turns the bracket on the [0,1] scale into lower and upper rates on the
                    // 0.0001 grid, and keeps the polynomial values at both ends for the sign
                    // tests.
                    if ((eiSturmNumberOfSolutions == 1) || ((ePreviousNumberOfSolutions == 1) && (eiSturmNumberOfSolutions == 0)))
                    {
                        if (bPolyPositive == booleanTrue)
                        {
                            polyCashFlowArray = AsHelper.DeepClone<double?>(cashFlowArrayPostive);
                            // A larger discount factor means a lower rate, so the lower rate comes
                            // from dfIRRScaleMax. It is floored to the grid by rounding and then
                            // stepping down if rounding went up: 0.04567 rounds to 0.0457, which
                            // is higher, so it becomes 0.0456.
                            dfIRRLowerRaw = 1d / dfIRRScaleMax - 1d;
                            dfIRRLower = AsHelper.ToDouble((object)AsHelper.Round(dfIRRLowerRaw / dPointZero, 0));
                            dfIRRLower *= dPointZero;
                            if (dfIRRLowerRaw < dfIRRLower)
                            {
                                dfIRRLower -= dPointZero;
                            }
                            // The values are taken at the bracket's own factors, not at the
                            // rounded rates.
                            dfValueLower = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMax, polyCashFlowArray, cashFlowArray);
                            // With a lower bracket end of 0 the upper rate has no finite value and
                            // keeps -1 as an unbounded marker. Otherwise it is 1/dfIRRScaleMin -
                            // 1, rounded up to the grid.
                            dfIRRUpperRaw = dfIRRUnbounded;
                            if (dfIRRScaleMin > doublePointZero)
                            {
                                dfIRRUpperRaw = 1d / dfIRRScaleMin - 1d;
                            }
                            dfIRRUpper = AsHelper.ToDouble((object)AsHelper.Round(dfIRRUpperRaw / dPointZero, 0));
                            dfIRRUpper *= dPointZero;
                            if (dfIRRUpperRaw > dfIRRUpper)
                            {
                                dfIRRUpper += dPointZero;
                            }
                            dfValueUpper = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMin, polyCashFlowArray, cashFlowArray);
                        }
                        if (bPolyNegative == booleanTrue)
                        {
                            polyCashFlowArray = AsHelper.DeepClone<double?>(cashFlowArrayNegative);
                            // For the reversed list the factor is 1 + rate, so a bracket of [0.95,
                            // 0.96] gives rates of about -0.05 and -0.04, floored and ceiled to
                            // the grid.
                            dfIRRLowerRaw = dfIRRScaleMin - 1d;
                            dfIRRLower = AsHelper.ToDouble((object)AsHelper.Round(dfIRRLowerRaw / dPointZero, 0));
                            dfIRRLower *= dPointZero;
                            if (dfIRRLowerRaw < dfIRRLower)
                            {
                                dfIRRLower -= dPointZero;
                            }
                            dfValueLower = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMin, polyCashFlowArray, cashFlowArray);
                            dfIRRUpperRaw = dfIRRScaleMax - 1d;
                            dfIRRUpper = AsHelper.ToDouble((object)AsHelper.Round(dfIRRUpperRaw / dPointZero, 0));
                            dfIRRUpper *= dPointZero;
                            if (dfIRRUpperRaw > dfIRRUpper)
                            {
                                dfIRRUpper += dPointZero;
                            }
                            dfValueUpper = Function_CalcPolynomialValue.Execute(illusCtx, dfIRRScaleMax, polyCashFlowArray, cashFlowArray);
                        }
                        dfIRRDifference = dfIRRUpper - dfIRRLower;
                        for (eIteration = 0; eIteration < 100; eIteration++)
                        {
                            // While the upper bound is unbounded, the trial rate jumps to ten
                            // times the lower bound, and to at least 100. A same-sign result
                            // raises the lower bound, so the next jump is ten times that.
                            if ((bPolyPositive == booleanTrue) && (dfIRRUpper == dfIRRUnbounded))
                            {
                                dfIRRNew = AsHelper.MaxOf(10d * dfIRRLower, 100d);
                            }
                            if (((bPolyPositive == booleanFalse) && (bPolyNegative == booleanTrue)) || ((bPolyPositive == booleanTrue) && (dfIRRUpper != dfIRRUnbounded)))
                            {
                                dfIRRNew = 0.5 * (dfIRRLower + dfIRRUpper);
                            }
                            // Trial rates snap to the grid and are nudged 0.0001 away from either
                            // bound, so each trial is a new point.
                            dfIRRNew = AsHelper.ToDouble((object)AsHelper.Round(dfIRRNew / dPointZero, 0));
                            dfIRRNew *= dPointZero;
                            if (dfIRRNew == dfIRRLower)
                            {
                                dfIRRNew += dPointZero;
                            }
                            if (dfIRRNew == dfIRRUpper)
                            {
                                dfIRRNew -= dPointZero;
                            }
                            // Converts the rate back to the factor the list is evaluated at:
                            // 1/(1+rate) for the positive list and 1+rate for the reversed one.
                            if (bPolyPositive == booleanTrue)
                            {
                                dfDiscountFactor = 1d / (1d + dfIRRNew);
                            }
                            if (bPolyNegative == booleanTrue)
                            {
                                dfDiscountFactor = 1d + dfIRRNew;
                            }
                            dfCurrentValue = Function_CalcPolynomialValue.Execute(illusCtx, dfDiscountFactor, polyCashFlowArray, cashFlowArray);
                            // A trial value with the opposite sign to the lower bound's value
                            // moves the upper bound, and the same sign moves the lower bound. An
                            // exact 0 is taken as the answer.
                            dfSignCheck = dfValueLower * dfCurrentValue;
                            if (dfSignCheck < doublePointZero)
                            {
                                dfIRRUpper = dfIRRNew;
                                dfValueUpper = dfCurrentValue;
                            }
                            if (dfSignCheck > doublePointZero)
                            {
                                dfIRRLower = dfIRRNew;
                                dfValueLower = dfCurrentValue;
                            }
                            if (dfSignCheck == doublePointZero)
                            {
                                dIRR = dfIRRNew;
                                break;
                            }
                            // Once the bounds are within 0.0001 and the upper one is finite, the
                            // bound with the smaller absolute value wins, and the lower one on a
                            // tie. If 100 rounds pass without that, dIRR stays -1.
                            dfIRRDifference = AsHelper.ToDouble((object)AsHelper.Round(dfIRRUpper - dfIRRLower, 4));
                            if ((dfIRRDifference <= dPointZero) && (dfIRRUpper != dfIRRUnbounded))
                            {
                                dfValueAbsUpper = AsHelper.AbsOf(dfValueUpper);
                                dfValueAbsLower = AsHelper.AbsOf(dfValueLower);
                                if (dfValueAbsLower <= dfValueAbsUpper)
                                {
                                    dIRR = dfIRRLower;
                                }
                                if (dfValueAbsLower > dfValueAbsUpper)
                                {
                                    dIRR = dfIRRUpper;
                                }
                                break;
                            }
                        }
                    }
                }
                rIRRArray[C1] = dIRR;
            }

            // Returns the last period's rate; rIRRArray holds the rate of every period.
            return dIRR;
        }
    }
}
