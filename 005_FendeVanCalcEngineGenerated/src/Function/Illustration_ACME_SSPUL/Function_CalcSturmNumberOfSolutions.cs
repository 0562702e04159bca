/*
 * Counts real roots of the polynomial stored under key "0" between LowX and HighX, using Sturm's
 * sign-change rule on a collection built by Function_CalcSturmSequence. In that collection, keys
 * "0" to SequenceLength-1 hold coefficient lists and "ExponentsArrayKey" holds the exponents. Each
 * polynomial is valued at both ends: sign changes along the LowX values add one, and those along
 * the HighX values subtract one, so the result is the change count at LowX minus the count at
 * HighX. Zero values are passed over. A final parity check against the base polynomial's end
 * values returns -1 when the count and the end signs disagree.
 */
using FendeVan.Engine.Library;
using System.Linq;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_CalcSturmNumberOfSolutions
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static int Execute(IllustrationContext illusCtx, Dictionary<string,object> SturmsSequenceCollection, double LowX, double HighX)
        {
            int indexOfFirst = 1;
            double zeroAmt = 0;
            int zeroInt = 0;
            int negOneInt = -1;
            double negOneAmt = -1;
            int indexOfSecond = 1;
            int sturmLength = AsHelper.ToInt(AsHelper.ItemAtIndex(SturmsSequenceCollection, "SequenceLength"));
            List<double?> sequenceExponentsArray = (List<double?>)AsHelper.ItemAtIndex(SturmsSequenceCollection, "ExponentsArrayKey");
            double lowXValue = zeroAmt;
            double highXValue = zeroAmt;
            double previousHighXValue = zeroAmt;
            double previousLowXValue = zeroAmt;
            int numberOfSign = zeroInt;
            {
                // Keys "0", "1", ... are read in order, and the order matters because each value
                // is compared with the last nonzero value among the preceding polynomials.
                int a = 0;
                for (; a < sturmLength; a++)
                {
                    int i = a;
                    string func = AsHelper.ToText(i);
                    List<double?> sturmCollection = (List<double?>)AsHelper.ItemAtIndex(SturmsSequenceCollection, func);
                    double degreeSturm = zeroAmt;
                    int collectionLength = sturmCollection.Count;
                    // denominatorSturmPoly is the coefficient list reversed over degree+1 entries,
                    // with the remaining slots left at zero; for p of degree d it represents x^d
                    // p(1/x).
                    List<double?> denominatorSturmPoly = new List<double?>(collectionLength);
                    denominatorSturmPoly.AddRange(Enumerable.Repeat((double?)zeroAmt, collectionLength));
                    int sturmPolyDegree = Function_CalcPolynomialDegree.Execute(illusCtx, sturmCollection, ref degreeSturm);
                    int itr = sturmPolyDegree + 1;
                    for (int idx = 0; idx < itr; idx++)
                    {
                        int j = idx;
                        double sturmCoefficients = AsHelper.ToDouble(AsHelper.ItemAtIndex(sturmCollection, j));
                        // Example: [2,3] with degree 1 maps index 0 to 1 and index 1 to 0, giving
                        // [3,2].
                        int invIdx = itr - j - (int)indexOfFirst;
                        denominatorSturmPoly[invIdx] = sturmCoefficients;
                    }
                    // Shortcuts: at 0 the value is the constant term; at 1 it is the sum of
                    // coefficients; -1 takes the degree helper's out value, negated for odd degree (the sign
                    // at minus infinity), rather than evaluating.
                    if (LowX == zeroAmt)
                    {
                        lowXValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(sturmCollection, zeroInt));
                    }
                    if (LowX == indexOfFirst)
                    {
                        lowXValue = sturmCollection.Sum().Value;
                    }
                    if (LowX == negOneAmt)
                    {
                        lowXValue = (sturmPolyDegree % 2 == 0) ? degreeSturm : -degreeSturm;
                    }
                    if (LowX != zeroAmt && LowX != indexOfFirst && LowX != negOneAmt)
                    {
                        // Values other than 0, 1 and -1 that lie below 1, negatives included, are
                        // evaluated directly.
                        if (LowX < indexOfFirst)
                        {
                            lowXValue = Function_CalcPolynomialValue.Execute(illusCtx, LowX, sturmCollection, sequenceExponentsArray);
                        }
                        // For X above 1 the reversed list is evaluated at 1/X, which yields
                        // p(X)/X^d; that has the same sign as p(X) for positive X while every
                        // power stays at or below one. Example: 2+3x at X=4 gives 3+2*0.25 = 3.5 =
                        // 14/4.
                        if (LowX > indexOfFirst)
                        {
                            lowXValue = Function_CalcPolynomialValue.Execute(illusCtx, 1.0 / LowX, denominatorSturmPoly, sequenceExponentsArray);
                        }
                    }
                    if (HighX == zeroAmt)
                    {
                        highXValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(sturmCollection, zeroInt));
                    }
                    if (HighX == indexOfFirst)
                    {
                        highXValue = sturmCollection.Sum().Value;
                    }
                    // For a HighX of -1, highXValue is the degree helper's out value as returned,
                    // with no odd-degree negation, and sturmPolyDegree is recomputed.
                    if (HighX == negOneAmt)
                    {
                        sturmPolyDegree = Function_CalcPolynomialDegree.Execute(illusCtx, sturmCollection, ref highXValue);
                    }
                    if (HighX != zeroAmt && HighX != indexOfFirst && HighX != negOneAmt)
                    {
                        if (HighX < indexOfFirst)
                        {
                            highXValue = Function_CalcPolynomialValue.Execute(illusCtx, HighX, sturmCollection, sequenceExponentsArray);
                        }
                        if (HighX > indexOfFirst)
                        {
                            highXValue = Function_CalcPolynomialValue.Execute(illusCtx, 1.0 / HighX, denominatorSturmPoly, sequenceExponentsArray);
                        }
                    }
                    // The first polynomial only seeds the previous values, so comparisons start
                    // from the second.
                    bool hasPreviousTerm = i > zeroInt;
                    if (hasPreviousTerm)
                    {
                        // Despite the names, previousHighXValue holds the last nonzero LowX value
                        // and previousLowXValue holds the last nonzero HighX value; an opposite
                        // sign counts as one change. Example: LowX values +, -, + give two changes
                        // and HighX values +, +, + give none, so the count is 2.
                        bool lowCrossesUp = ((lowXValue > zeroAmt) && (previousHighXValue < zeroAmt));
                        bool lowCrossesDown = false;
                        if (!lowCrossesUp)
                        {
                            lowCrossesDown = lowXValue < zeroAmt && previousHighXValue > zeroAmt;
                        }
                        if (lowCrossesUp || lowCrossesDown)
                        {
                            numberOfSign += (int)indexOfSecond;
                        }
                        bool highCrossesUp = ((highXValue > zeroAmt) && (previousLowXValue < zeroAmt));
                        bool highCrossesDown = false;
                        if (!highCrossesUp)
                        {
                            highCrossesDown = highXValue < zeroAmt && previousLowXValue > zeroAmt;
                        }
                        if (highCrossesUp || highCrossesDown)
                        {
                            numberOfSign -= (int)indexOfSecond;
                        }
                    }
                    // The previous values are updated only when nonzero, so a zero in the sequence
                    // is skipped: +, 0, - still counts as one change.
                    if (lowXValue != zeroAmt)
                    {
                        previousHighXValue = lowXValue;
                    }
                    if (highXValue != zeroAmt)
                    {
                        previousLowXValue = highXValue;
                    }
                }
            }
            // numberOfZeros is the count rounded to an even number, so it equals numberOfSign only
            // when the count is even.
            int numberOfZeros = numberOfSign - numberOfSign % 2;
            // The parity check evaluates the base polynomial directly at both ends, without the 0,
            // 1 and -1 shortcuts or the reversed form.
            List<double?> zeroPolyMnmlArray = (List<double?>)AsHelper.ItemAtIndex(SturmsSequenceCollection, "0");
            double zeroLowXValue = Function_CalcPolynomialValue.Execute(illusCtx, LowX, zeroPolyMnmlArray, sequenceExponentsArray);
            double zeroHighXValue = Function_CalcPolynomialValue.Execute(illusCtx, HighX, zeroPolyMnmlArray, sequenceExponentsArray);
            // An exact zero product, meaning a root at an end point, passes both checks unchanged.
            // Example: a count of 1 with f(Low)=-2 and f(High)=3 gives -6; an odd count with
            // opposite end signs is kept.
            double zeroXCheck = zeroLowXValue * zeroHighXValue;
            // Parity check with f(Low)*f(High). An odd count with the same signs at both ends,
            // or an even count with opposite signs, is flagged -1.
            if (numberOfZeros != numberOfSign && zeroXCheck > zeroAmt)
            {
                numberOfSign = negOneInt;
            }
            if (numberOfZeros == numberOfSign && zeroXCheck < zeroAmt)
            {
                numberOfSign = negOneInt;
            }
            return numberOfSign;
        }
    }
}
