/*
 * Counts the real roots of a polynomial between LowX and HighX from a Sturm sequence that
 * Function_CalcSturmSequence stored in a dictionary. Each polynomial, under the keys "0", "1", ...
 * up to the stored "SequenceLength", is evaluated at both bounds. The result is the number of sign
 * changes at the lower bound minus those at the upper bound, as in Sturm's theorem.
 * Function_CalcPolynomialValue does most of the evaluations, using the exponent list stored under
 * "ExponentsArrayKey". A final parity test against the signs of the first polynomial at the two
 * bounds replaces a count that disagrees with -1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
public static class Function_CalcSturmNumberOfSolutions 
{
            /// <summary>
            /// Resolved once from the Ninject kernel when the class is first used and shared by
            /// every call; it does the conversions and collection lookups below.
            /// </summary>
            private static readonly IAsHelper AsHelper
                                                = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

                // Function Input Parameters
                //
    public static int Execute(IllustrationContext illusCtx, Dictionary<string , Object> SturmsSequenceCollection, double LowX, double HighX)         
    {
//
// DECLARATIONS
//
                double MinusOneAsDouble;
                double InfinityAsDouble;
                int OneAsInt;
                double MaxSturmShift;
                double ZeroAsDouble;
                int ZeroAsInt;
                int NegativeOneAsInt;
                double NegativeOneAsDouble;
                List<double?> Vec;

                string StatusChecked;
                string StatusUnChecked;
                bool CoercionFlagTrue;
                bool CoercionFlagFalse;

                string SingleDigitLeadingZeroString;
                string DoubleDigitLeadingZeroString;


                int IntZeroAsInt;
                int IntOneAsInt;
                string NaString;
                double TwoPieAsDouble;
                int IntTwoAsInt;

                double SignBoundary;
                double NpvAsDouble3;
                int MaxLength;
                int ct;
                int SequenceIndex;
                double atDouble;
                string I0AsString;
                int NumberOfSignChanges;
                List<double?> CoefArray;
                double PolyValue;
                int PolyDegree;
                int CoefLength;
                int MaxPolyDegree;
                List<double?> CoefArray2;
                int JBeg;
                int CoefIndex;
                int InsertIndex;
                double RetrievedValue;
                double Lower_Value;
                double Upper_Value;
                double PriorLower_Value;
                double PriorUpper_Value;
                int NumberOfPositiveSigns;
                int NumberOfPolynomials;
                double UpperPolyValue;
                double PolyValueProduct;

        MinusOneAsDouble                     =  -1;
        InfinityAsDouble = AsHelper.ToDouble(999999999999L);
        OneAsInt                             =  AsHelper.ToInt(1);
        MaxSturmShift = AsHelper.ToDouble(1);
        ZeroAsDouble = AsHelper.ToDouble(0);
        ZeroAsInt                            =  AsHelper.ToInt(0);
        NegativeOneAsInt                     =  AsHelper.ToInt(-1);
        NegativeOneAsDouble = AsHelper.ToDouble(-1.0);
        StatusChecked                        =  Convert.ToString("CHECKED");
        StatusUnChecked                      =  Convert.ToString("UNCHECKED");
        CoercionFlagTrue                     =  AsHelper.ToBool(true);
        CoercionFlagFalse                    =  AsHelper.ToBool(false);
        SingleDigitLeadingZeroString         =  Convert.ToString("01");
        DoubleDigitLeadingZeroString         =  Convert.ToString("00");
        IntOneAsInt                          =  AsHelper.ToInt(1);
        IntZeroAsInt                         =  AsHelper.ToInt(0);
        NaString                             =  Convert.ToString("NA");
        TwoPieAsDouble = AsHelper.ToDouble(3.141592);
        IntTwoAsInt                          =  AsHelper.ToInt(2);
        // Signs are judged against zero, and a value exactly equal to it is neither positive nor
        // negative in the checks below.
        SignBoundary = ZeroAsDouble;
        NpvAsDouble3 = ZeroAsDouble;
        // The loop reads this many entries, keys "0" to MaxLength - 1; Function_CalcSturmSequence
        // writes it as its last sequence index plus 3.
        MaxLength                            =  AsHelper.ToInt(AsHelper.ItemAtIndex(SturmsSequenceCollection, "SequenceLength"));
        Vec                                  =  new List<double?>(AsHelper.ToInt(0));
        Vec.AddRange(Enumerable.Repeat((double?)ZeroAsDouble, AsHelper.ToInt(0)));
        // The exponent list is passed unchanged to every Function_CalcPolynomialValue call.
        Vec                                  =  (List<double?>)AsHelper.ItemAtIndex(SturmsSequenceCollection, "ExponentsArrayKey");
        Lower_Value = ZeroAsDouble;
        Upper_Value = ZeroAsDouble;
        // The prior values start at zero, and a zero prior never satisfies either sign test, so
        // nothing is counted until a polynomial with a non-zero value at that bound has been seen.
        PriorLower_Value = ZeroAsDouble;
        PriorUpper_Value = ZeroAsDouble;
        NumberOfSignChanges                  =  ZeroAsInt;
        ct                                   =  0;
        for (; ct < MaxLength; ct++)
        {
                   SequenceIndex                =  ct;
                   I0AsString                   =  AsHelper.ToText(SequenceIndex);
                   CoefArray                    =  new List<double?>(AsHelper.ToInt(0));
                   CoefArray.AddRange(Enumerable.Repeat((double?)ZeroAsDouble, AsHelper.ToInt(0)));
                   // Keys are the index as text, matching how Function_CalcSturmSequence stored
                   // each polynomial.
                   CoefArray                    =  (List<double?>)AsHelper.ItemAtIndex(SturmsSequenceCollection, I0AsString);
                   atDouble = ZeroAsDouble;
        MaxPolyDegree                        =  CoefArray.Count;
        CoefArray2                           =  new List<double?>(AsHelper.ToInt(MaxPolyDegree));
        CoefArray2.AddRange(Enumerable.Repeat((double?)ZeroAsDouble, AsHelper.ToInt(MaxPolyDegree)));
                   //
                   // Calc the actual Polynomial Degree below with defaults used for
                   // function generator.
                   //
        PolyDegree                           =  Function_CalcPolynomialDegree.Execute( illusCtx, CoefArray, ref atDouble );
        CoefLength                           =  PolyDegree + 1;
       //
       // Reverse the order of the input array so that the pointers to position
       // of coefficients is correct in the Horner Value calculation.
       //
        JBeg                                 =  0;
        for (; JBeg < CoefLength; JBeg++)
        {
            CoefIndex                        =  JBeg;
            RetrievedValue                   = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) CoefArray, CoefIndex));

            InsertIndex                      =  CoefLength - CoefIndex - 1;
            CoefArray2[InsertIndex] = RetrievedValue;
        }
        // At zero only the first coefficient is taken, so the list is read with the constant term
        // at index 0.
        if ((LowX == 0))
        {
            //
            // Evaluate at lower limit as zero value
            //
            Lower_Value                      = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) CoefArray, ZeroAsInt));
        }
        // At one every power equals 1, so the value is the plain sum of the coefficients; for [-2,
        // 0, 1] that is -1.
        if ((LowX == 1))
        {
        //
        // Evaluate at lower limit as positive one value
        //
            Lower_Value                      = Convert.ToDouble(CoefArray.Sum());
        }
        if ((LowX == MinusOneAsDouble))
        {
                     // For -1 the value is a direct evaluation of the polynomial at -1.
                     Lower_Value                   =  Function_CalcPolynomialValue.Execute( illusCtx, LowX, CoefArray, Vec );
        }

        // Any other bound goes to Function_CalcPolynomialValue, since it is either below or above
        // 1, and both inner branches make the same call.
        if ((LowX != 0) && (LowX != 1) && (LowX != MinusOneAsDouble))
        {
         // Bounds below 1 and bounds above 1 both read the coefficients in the stored order.
         if (LowX < 1)
         {
                        Lower_Value                =  Function_CalcPolynomialValue.Execute( illusCtx, LowX, CoefArray, Vec );
         }
         if (LowX > 1)
         {
                        Lower_Value                =  Function_CalcPolynomialValue.Execute( illusCtx, LowX, CoefArray, Vec );
         }
        }

        // The upper bound is evaluated by the same rules as the lower bound.
        if ((HighX == 0))
        {
                     Upper_Value                   = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) CoefArray, ZeroAsInt));
        }
        if ((HighX == 1))
        {
                     Upper_Value                   = Convert.ToDouble(CoefArray.Sum());
        }
        if ((HighX == MinusOneAsDouble))
        {
                     // At -1 the upper value is a direct evaluation of the polynomial at -1.
                     Upper_Value                   =  Function_CalcPolynomialValue.Execute( illusCtx, HighX, CoefArray, Vec );
        }

        if ((HighX != 0) && (HighX != 1) && (HighX != MinusOneAsDouble))
        {
         if (HighX < 1)
         {
                        Upper_Value                =  Function_CalcPolynomialValue.Execute( illusCtx, HighX, CoefArray, Vec );
         }
         if (HighX > 1)
         {
                        Upper_Value                =  Function_CalcPolynomialValue.Execute( illusCtx, HighX, CoefArray, Vec );
         }
        }

        // The first polynomial only sets the prior values, and comparisons start from the second.
        if (SequenceIndex > 0)
        {
                     // A change from the last non-zero sign at the lower bound adds one, and a
                     // change at the upper bound subtracts one, so the total is lower-bound
                     // changes minus upper-bound changes. Example: x^2 - 2, 2x and 2 on [0, 2].
                     // Their values -2, 0, 2 at 0 give one change, because the zero is skipped.
                     // Their values 2, 4, 2 at 2 give none. So the count is 1.
                     if (((Lower_Value > SignBoundary) && (PriorLower_Value < SignBoundary)) || ((Lower_Value < SignBoundary) && (PriorLower_Value > SignBoundary)))
                     {
                              NumberOfSignChanges  =  NumberOfSignChanges + 1;
                     }
                     if (((Upper_Value > SignBoundary) && (PriorUpper_Value < SignBoundary)) || ((Upper_Value < SignBoundary) && (PriorUpper_Value > SignBoundary)))
                     {
                              NumberOfSignChanges  =  NumberOfSignChanges - 1;
                     }

        }
        // Only non-zero values become the prior, so a zero in the middle of the sequence is
        // skipped rather than hiding a sign change across it.
        if ((Lower_Value != ZeroAsDouble))
        {
                     PriorLower_Value              =  Lower_Value;
        }
        if ((Upper_Value != ZeroAsDouble))
        {
                     PriorUpper_Value              =  Upper_Value;
        }
        }

               // NumberOfPositiveSigns is the halved count, doubled again below.
               NumberOfPositiveSigns                =  NumberOfSignChanges / 2;
               // NumberOfPolynomials equals NumberOfSignChanges only when the count is even, so
               // the two checks below split on even versus odd.
               NumberOfPolynomials                  =  NumberOfPositiveSigns * 2;
               CoefArray                            =  new List<double?>(AsHelper.ToInt(0));
        CoefArray.AddRange(Enumerable.Repeat((double?)ZeroAsDouble, AsHelper.ToInt(0)));
               // The parity check uses the first polynomial, key "0", evaluated through
               // Function_CalcPolynomialValue at both bounds, including bounds of 0 and 1.
               CoefArray                            =  (List<double?>)AsHelper.ItemAtIndex(SturmsSequenceCollection, "0");
        PolyValue                            =  Function_CalcPolynomialValue.Execute( illusCtx, LowX, CoefArray, Vec );
        UpperPolyValue                       =  Function_CalcPolynomialValue.Execute( illusCtx, HighX, CoefArray, Vec );
        // A zero product, from a root exactly at either bound, matches neither condition below and
        // leaves the count unchanged.
        PolyValueProduct                     =  PolyValue * UpperPolyValue;
        // An odd count with the same sign at both ends, or an even count with opposite signs,
        // does not agree, and -1 is returned instead of a count.
        if ((NumberOfPolynomials != NumberOfSignChanges ) && (PolyValueProduct > 0))
        {
                     // Example: a count of 1 with values 3 and 4 at the bounds has product 12 and
                     // becomes -1.
                     NumberOfSignChanges  =  -1;
        }
        if ((NumberOfPolynomials == NumberOfSignChanges ) && (PolyValueProduct < 0))
        {
                     // Example: a count of 2 with values -3 and 4 has product -12 and becomes -1,
                     // while a count of 1 with those values is kept.
                     NumberOfSignChanges  =  -1;
        }

        // Returns the difference of sign changes, or -1 when the parity check fired.
        return NumberOfSignChanges;
    }

} // End of Class
} // End of Namespace
