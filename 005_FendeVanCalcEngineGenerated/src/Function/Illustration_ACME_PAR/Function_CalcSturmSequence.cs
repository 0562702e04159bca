/*
 * Builds a Sturm sequence for a polynomial given as parallel coefficient and exponent lists, and
 * returns it as a dictionary keyed by index strings. Key "0" holds the input coefficients, key "1"
 * the derivative, and each later key k+2 the negated remainder of dividing entry k by entry k+1.
 * The derivative is made by multiplying each coefficient by its exponent and shifting the result
 * down one place; the remainders come from Function_CalcPolynomialLongDivision.
 * Function_CalcPolynomialDegree supplies the degree used to stop the chain. The dictionary also
 * carries the exponents under "ExponentsArrayKey" and the entry count under "SequenceLength".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Description: Numerific Algorithm
    /// </summary>
    public static class Function_CalcSturmSequence
    {
        // this is private AsHelper property which is using Ninject kernel to get instance through dependency injection
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            /// <summary>
            /// MaxSturmLength caps how many division steps run. CoefficientsArray and
            /// ExponentsArray are read index by index as pairs, so both need non-null values up to
            /// the shorter list's length; Nullable.Value throws InvalidOperationException on a
            /// null.
            /// </summary>
            public static Dictionary<string, object> Execute (FendeVan.Engine.Library.IllustrationContext illusCtx, System.Int32 MaxSturmLength, List<System.Nullable<System.Double>> CoefficientsArray, List<System.Nullable<System.Double>> ExponentsArray)
            {
                System.Double DBL_MAX = AsHelper.ToDouble(999999999999L);
                System.Int32 TRUE = AsHelper.ToInt(1);
                System.Double DBL_ONE = AsHelper.ToDouble(1);
                System.Double DBL_ZERO = AsHelper.ToDouble(0);
                System.Int32 INT_ZERO = AsHelper.ToInt(0);
                System.Int32 NEG_ONE = AsHelper.ToInt(-1);
                System.Double DBL_NEG_ONE = AsHelper.ToDouble(-1);
                System.String CHECKED = System.Convert.ToString("CHECKED");
                System.String UNCHECKED = System.Convert.ToString("UNCHECKED");
                System.Boolean ON = AsHelper.ToBool(true);
                System.Boolean OFF = AsHelper.ToBool(false);
                System.String FIRST_EXECUTION = System.Convert.ToString("01");
                System.String NOT_FIRST_EXECUTION = System.Convert.ToString("00");
                System.Int32 ONE = AsHelper.ToInt(1);
                System.Int32 ZERO = AsHelper.ToInt(0);
                System.String NA = System.Convert.ToString("NA");
                System.Double PI = AsHelper.ToDouble(3.141592);
                System.Int32 TWO = AsHelper.ToInt(2);
            // DegreeTolerance is passed by ref to both degree calls in the loop, so any value
            // Function_CalcPolynomialDegree writes back carries into the later calls.
            System.Double DegreeTolerance = DBL_ZERO;
            // Cnt0213, the input coefficient count, sets the size of the zero-filled buffers for
            // the derivative and for each remainder.
            int Cnt0213 = CoefficientsArray.Count;
            Dictionary<string, object> _retval = null;
            int RealRoots = 0;
            int CurrentDegree = 0;
            int i = 0;
            System.Double MaxCoefficient = 0d;
            System.Double MinCoefficient = 0d;
            System.String PolDivRem = string.Empty;
            List<System.Nullable<System.Double>> p0 = new System.Collections.Generic.List<System.Nullable<System.Double>>();
            List<System.Nullable<System.Double>> p1 = new System.Collections.Generic.List<System.Nullable<System.Double>>();
            List<System.Nullable<System.Double>> PolCurrent = new System.Collections.Generic.List<System.Nullable<System.Double>>();
            List<System.Nullable<System.Double>> PolRemainder = new System.Collections.Generic.List<System.Nullable<System.Double>>();
            List<System.Nullable<System.Double>> PolNegRemainder = new System.Collections.Generic.List<System.Nullable<System.Double>>();
            List<System.Nullable<System.Double>> q = new System.Collections.Generic.List<System.Nullable<System.Double>>();
            Dictionary<string, object> SturmSeq = new System.Collections.Generic.Dictionary<string, object>();
            SturmSeq = new System.Collections.Generic.Dictionary<string, object>();
            AsHelper.CollectionSetValue((Dictionary<string, object>)SturmSeq,"ExponentsArrayKey",(List<System.Nullable<System.Double>>)ExponentsArray);
            // Entries are stored under the decimal text of their position, which is how the loop
            // later finds entries i and i+1 through AsHelper.ToText.
            AsHelper.CollectionSetValue((Dictionary<string, object>)SturmSeq,System.Convert.ToString("0"),(List<System.Nullable<System.Double>>)CoefficientsArray);
            p0 = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(Cnt0213));
            p0.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(DBL_ZERO),AsHelper.ToInt(Cnt0213)));
            // p0 is cut to the length GetMinLength gives for the two lists, so index k of p0 pairs
            // coefficient k with exponent k.
            AsHelper.Resize<System.Nullable<double>>(ref p0, AsHelper.GetMinLength((System.Collections.IList)CoefficientsArray, (System.Collections.IList)ExponentsArray));
            for (int i0217 = 0;
                (i0217 < p0.Count);
                i0217++
            )
            {
                // Multiplying each coefficient by its exponent gives the derivative's coefficient
                // for that term, still at the term's own index; for 1 + 3x + 2x² given as [1,3,2]
                // with exponents [0,1,2], p0 becomes [0,3,4].
                p0[i0217] = new System.Nullable<double>((double)CoefficientsArray[i0217].Value * (double)ExponentsArray[i0217].Value);
            }
            p0 = AsHelper.DeepClone(p0);
            // Dropping index 0 and appending a zero moves each derivative coefficient down one
            // power and keeps the list length, so [0,3,4] becomes [3,4,0], that is 3 + 4x. This
            // shift gives the derivative only when exponent k sits at index k.
            AsHelper.RemoveItems((IList<System.Nullable<double>>)p0, new System.Collections.Generic.List<System.Int32>(){(int)(AsHelper.ToDouble(0))
            });
            p0.Add(new System.Nullable<double>(DBL_ZERO));
            AsHelper.CollectionSetValue((Dictionary<string, object>)SturmSeq,System.Convert.ToString("1"),(List<System.Nullable<System.Double>>)p0);
            // q starts with MaxSturmLength as its first element and then gains the degree of each
            // divisor p1 that passes the stop test.
            q = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(ZERO));
            q.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(DBL_ZERO),AsHelper.ToInt(ZERO)));
            q.Add(new System.Nullable<double>(MaxSturmLength));
            for (int i051A = INT_ZERO;
                (i051A < MaxSturmLength);
                ++i051A
            )
            {
                i = i051A;
                // Entry i+1 always exists here: key "1" is set before the loop, and each pass that
                // continues writes key i+2 before the next pass reads it.
                PolCurrent = (List<System.Nullable<double>>)AsHelper.ItemAtIndex(SturmSeq, AsHelper.ToText(i));
                p1 = (List<System.Nullable<double>>)AsHelper.ItemAtIndex(SturmSeq, AsHelper.ToText(i + 1));
                CurrentDegree = Function_CalcPolynomialDegree.Execute(illusCtx, PolCurrent, ref DegreeTolerance);
                RealRoots = Function_CalcPolynomialDegree.Execute(illusCtx, p1, ref DegreeTolerance);
                // Enumerable.Max and Min over nullable doubles return null for an empty list, and
                // .Value then throws, so p1 must hold at least one non-null coefficient.
                MaxCoefficient = System.Linq.Enumerable.Max(p1).Value;
                MinCoefficient = System.Linq.Enumerable.Min(p1).Value;
                // The chain stops before dividing in two cases: when the degree call returns 0 for
                // p1, or when p1's coefficients take no two strictly opposite signs. For p1 =
                // [3,4,0] the maximum 4 times the minimum 0 is 0, so the test is met.
                if (RealRoots == ZERO || MaxCoefficient * MinCoefficient >= DBL_ZERO)
                {
                    // Setting i to -1 makes SequenceLength i + 3 = 2, which covers only keys "0"
                    // and "1".
                    i = AsHelper.ToInt(NEG_ONE);
                    break;
                }
                q.Add(new System.Nullable<double>(RealRoots));
                PolRemainder = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(Cnt0213));
                PolRemainder.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(DBL_ZERO),AsHelper.ToInt(Cnt0213)));
                // PolRemainder is passed by ref, so the division call fills or replaces it; the
                // string that call returns is kept in PolDivRem.
                PolDivRem = Function_CalcPolynomialLongDivision.Execute(illusCtx, PolCurrent, p1, ref PolRemainder);
                PolNegRemainder = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(Cnt0213));
                PolNegRemainder.AddRange(System.Linq.Enumerable.Repeat(new System.Nullable<double>(0d),AsHelper.ToInt(Cnt0213)));
                // The negated list takes the length of the remainder as the division call left it,
                // not the length Cnt0213.
                AsHelper.Resize<System.Nullable<double>>(ref PolNegRemainder, AsHelper.GetMinLength((System.Collections.IList)PolRemainder));
                for (int i051B = 0;
                    (i051B < PolNegRemainder.Count);
                    i051B++
                )
                {
                    // A Sturm sequence stores minus the remainder, so each remainder coefficient
                    // is sign-flipped before it becomes entry i+2.
                    PolNegRemainder[i051B] = new System.Nullable<double>(-1d * (double)PolRemainder[i051B].Value);
                }
                AsHelper.CollectionSetValue((Dictionary<string, object>)SturmSeq,AsHelper.ToText(i + 2),(List<System.Nullable<System.Double>>)PolNegRemainder);
                MaxCoefficient = System.Linq.Enumerable.Max(PolNegRemainder).Value;
                MinCoefficient = System.Linq.Enumerable.Min(PolNegRemainder).Value;
                // If the new entry has no two coefficients of strictly opposite sign, it is kept
                // as the last entry and i is left unchanged. SequenceLength i + 3 then counts keys
                // "0" through i+2.
                if (MaxCoefficient * MinCoefficient >= DBL_ZERO)
                {
                    break;
                }
            }
            // When the loop runs all MaxSturmLength passes without a break, i ends at
            // MaxSturmLength - 1 and the length is MaxSturmLength + 2.
            AsHelper.CollectionSetValue((Dictionary<string, object>)SturmSeq,"SequenceLength",(int)(i + 3));
            _retval = SturmSeq;
            return _retval;
        }
    }
}
