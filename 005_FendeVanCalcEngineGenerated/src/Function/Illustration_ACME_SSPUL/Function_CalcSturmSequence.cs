/*
 * Builds the collection read by Function_CalcSturmNumberOfSolutions. Key "0" holds the input
 * coefficients, key "1" their derivative, and each further key i+2 the negated remainder of
 * dividing key i by key i+1 through Function_CalcPolynomialLongDivision. Building stops early when
 * a divisor or a new remainder lacks a pair of coefficients with opposite signs. "SequenceLength"
 * records how many numbered keys the counter should read.
 */
using FendeVan.Engine.Library;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_CalcSturmSequence
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string,object> Execute(IllustrationContext illusCtx, int MaxSturmLength, List<double?> CoefficientsArray, List<double?> ExponentsArray)
        {
            int indexOfFirst = 1;
            double zeroAmt = 0;
            int zeroInt = 0;
            int negOneInt = -1;
            double negOneAmt = -1;
            double zeroX = zeroAmt;
            int arrayQty = AsHelper.ToInt(CoefficientsArray.Count);
            Dictionary<string,object> SturmSequenceCollection = new Dictionary<string,object>();
            AsHelper.CollectionSetValue(SturmSequenceCollection, "ExponentsArrayKey", ExponentsArray);
            string fxString = System.Convert.ToString("0");
            AsHelper.CollectionSetValue(SturmSequenceCollection, fxString, CoefficientsArray);
            List<double?> fDerivativeArray = Enumerable.Repeat(0.0, AsHelper.ToInt(arrayQty)).Select(elem => (double?)elem).ToList();
            AsHelper.Resize(ref fDerivativeArray, AsHelper.GetMinLength(new IList[]{CoefficientsArray, ExponentsArray}));
            // For the derivative, each coefficient is multiplied by its exponent; then the first
            // entry is dropped and a zero appended, which moves every term down one power.
            // Example: [2,3,1] with exponents [0,1,2] gives [0,3,2], then [3,2,0], that is 3+2x.
            for (int idx = 0; idx < fDerivativeArray.Count; idx++)
            {
                fDerivativeArray[idx] = CoefficientsArray[idx].Value * ExponentsArray[idx].Value;
            }
            fDerivativeArray = AsHelper.DeepClone<double?>(fDerivativeArray);
            AsHelper.RemoveItems(fDerivativeArray, new List<int>(){0});
            fDerivativeArray.Add(zeroAmt);
            fxString = System.Convert.ToString("1");
            AsHelper.CollectionSetValue(SturmSequenceCollection, fxString, fDerivativeArray);
            int i = zeroInt;
            for (int a = zeroInt; a < MaxSturmLength; a++)
            {
                i = a;
                string t0String = AsHelper.ToText(i);
                List<double?> t0 = (List<double?>)AsHelper.ItemAtIndex(SturmSequenceCollection, t0String);
                int indexOfTMinusOne = i + indexOfFirst;
                string tMinusOneIdx = AsHelper.ToText(indexOfTMinusOne);
                List<double?> tMinusOneArray = (List<double?>)AsHelper.ItemAtIndex(SturmSequenceCollection, tMinusOneIdx);
                int t0Deg = Function_CalcPolynomialDegree.Execute(illusCtx, t0, ref zeroX);
                int tMinusOneDeg = Function_CalcPolynomialDegree.Execute(illusCtx, tMinusOneArray, ref zeroX);
                double maxCoeff = tMinusOneArray.Max().Value;
                double minCoeff = tMinusOneArray.Min().Value;
                // max*min is zero or positive unless the list has both a positive and a negative
                // coefficient: [2,-1,0] gives -2 and continues, while [3,2,0] gives 0 and stops.
                // Setting i to -1 makes SequenceLength 2 on this exit whatever the pass, so only
                // keys "0" and "1" are counted.
                if (tMinusOneDeg == zeroInt || (maxCoeff * minCoeff) >= zeroAmt)
                {
                    i = negOneInt;
                    break;
                }
                List<double?> quotientArray = new List<double?>(arrayQty);
                quotientArray.AddRange(Enumerable.Repeat((double?)zeroAmt, arrayQty));
                // The ref argument receives the remainder of t0 divided by tMinusOneArray, and the
                // list created above is replaced inside the call.
                string strReturnVal = Function_CalcPolynomialLongDivision.Execute(illusCtx, t0, tMinusOneArray, ref quotientArray);
                int tMinusTwo = i + 2;
                string tMinusTwoKey = AsHelper.ToText(tMinusTwo);
                List<double?> quotientPolynomial = new List<double?>(arrayQty);
                quotientPolynomial.AddRange(Enumerable.Repeat((double?)0, arrayQty));
                AsHelper.Resize(ref quotientPolynomial, AsHelper.GetMinLength(new IList[]{quotientArray}));
                for (int idx = 0; idx < quotientPolynomial.Count; idx++)
                {
                    // Negating the remainder gives the next sequence member, which is stored under
                    // key i+2.
                    quotientPolynomial[idx] = negOneAmt * quotientArray[idx].Value;
                }
                AsHelper.CollectionSetValue(SturmSequenceCollection, tMinusTwoKey, quotientPolynomial);
                maxCoeff = quotientPolynomial.Max().Value;
                minCoeff = quotientPolynomial.Min().Value;
                // Stopping here keeps i, so SequenceLength = i+3 covers keys "0" through i+2,
                // including the list just stored.
                if (maxCoeff * minCoeff >= zeroAmt)
                {
                    break;
                }
            }
            // If no break occurs, i ends at MaxSturmLength-1 and the length is MaxSturmLength+2,
            // which covers every key written.
            int numSturmPolySequence = i + 3;
            AsHelper.CollectionSetValue(SturmSequenceCollection, "SequenceLength", numSturmPolySequence);
            return SturmSequenceCollection;
        }
    }
}
