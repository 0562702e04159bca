/*
 * Builds a sequence of polynomials and returns it as a dictionary keyed by index text, ready for
 * Function_CalcSturmNumberOfSolutions. Entry "0" is the input coefficient list. Entry "1" is built
 * from coefficient-exponent products shifted down one place. Each later entry i + 2 is the
 * negation of the list that Function_CalcPolynomialLongDivision writes when dividing entry i by
 * entry i + 1. The loop stops early when a list has degree zero or lacks a positive value
 * alongside a negative one, and "SequenceLength" records how many entries the counter should read;
 * the exponent list is stored unchanged under "ExponentsArrayKey".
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
public static class Function_CalcSturmSequence
{
            private static readonly IAsHelper AsHelper
                                                = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

                // Function Input Parameters
                //
    public static Dictionary<string , Object> Execute(IllustrationContext illusCtx, int MaxSturmLength, List<double?> CoefficientsArray, List<double?> ExponentsArray)
    {
//
// DECLARATIONS
//
                double InfinityAsDouble;
                int OneAsInt;
                double MaxSturmShift;
                int ZeroAsInt;
                int NegativeOneAsInt;
                double NegativeOneAsDouble;
                List<double?> Vec;
                List<double?> TempVec;

                string StatusChecked;
                string StatusUnChecked;
                bool CoercionFlagTrue;
                bool CoercionFlagFalse;

                string SingleDigitLeadingZeroString;
                string DoubleDigitLeadingZeroString;

                List<double?> CoefArray;

                int IntZeroAsInt;
                double NpvAsDouble0;
                int IntOneAsInt;
                string NaString;
                double TwoPieAsDouble;
                int IntTwoAsInt;
                double PolyDegreeValue;

                int bound;
                string I0AsString;
                string I1AsString;
                int IPlus1;
                string I2AsString;
                int IPlus2;
                int PolyDegree;
                int PolyDegree_1;
                List<double?> CoefArray2;
                string IPlusOneAsString;
                List<double?> CoefArray3;
                List<double?> NegatedCoefArray;
                int i;
                int SequenceIndex;
                string LoopIndexAsString;
                double MaxCoefficient;
                double MinCoefficient;
                string DivisionStatus;
                int SequenceLength;

        InfinityAsDouble = AsHelper.ToDouble(999999999999L);
        OneAsInt                             =  AsHelper.ToInt(1);
        MaxSturmShift = AsHelper.ToDouble(1);
        NpvAsDouble0 = AsHelper.ToDouble(0);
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
        PolyDegreeValue = NpvAsDouble0;
        // bound sizes the zero-filled scratch lists below from the coefficient count.
        bound                                =  CoefficientsArray.Count;
        Dictionary<string, object>           SturmsSequence
                                                = new Dictionary<string, object>()
                                            ;
                AsHelper.CollectionSetValue( SturmsSequence , "ExponentsArrayKey" , ExponentsArray );
                I0AsString                           =  Convert.ToString("0");
                AsHelper.CollectionSetValue( SturmsSequence , I0AsString , CoefficientsArray );
        Vec                                  =  new List<double?>(AsHelper.ToInt(bound));
        Vec.AddRange(Enumerable.Repeat((double?)new double?(0), AsHelper.ToInt(bound)));
        // The product list is cut to the length GetMinLength returns for the coefficient and
        // exponent lists, and the loop below reads both lists at every index up to it.
        AsHelper.Resize(ref Vec, AsHelper.GetMinLength(new IList[] { CoefficientsArray, ExponentsArray }));

        for(int jBeg = 0; jBeg < Vec.Count; jBeg++) {
            // Each entry is coefficient times exponent; a null in either list throws on the cast
            // to double.
            Vec[jBeg] = new double?(((double) CoefficientsArray[jBeg]) * ((double)  ExponentsArray[jBeg]));
        }
        Vec                                  =  AsHelper.DeepClone(Vec);
        // Dropping index 0 and appending 0 moves every product down one place while keeping the
        // length. Example: coefficients [-2, 0, 1] with exponents [0, 1, 2] give products [0, 0,
        // 2], then [0, 2, 0], which is 2x, the derivative of x^2 - 2.
        AsHelper.RemoveItems( Vec, new List<int> { 0 });
        Vec.Add( new double?(NpvAsDouble0));
        I1AsString                           =  Convert.ToString("1");
                AsHelper.CollectionSetValue( SturmsSequence , I1AsString , Vec );
        CoefArray3                           =  new List<double?>(AsHelper.ToInt(0));
        CoefArray3.AddRange(Enumerable.Repeat((double?)NpvAsDouble0, AsHelper.ToInt(0)));
        CoefArray3.Add( new double?(MaxSturmLength));
        SequenceIndex                        =  0;
        // Each pass divides entry i by entry i + 1 and stores the negated result as entry i + 2;
        // MaxSturmLength caps the number of passes.
        for (i = 0; i < MaxSturmLength; i++)
        {
                   SequenceIndex                =  i;
                   CoefArray                    =  new List<double?>(AsHelper.ToInt(0));
                   CoefArray.AddRange(Enumerable.Repeat((double?)NpvAsDouble0, AsHelper.ToInt(0)));
                   LoopIndexAsString            =  AsHelper.ToText(SequenceIndex);
                   CoefArray                    =  (List<double?>)AsHelper.ItemAtIndex(SturmsSequence, LoopIndexAsString);
                   TempVec                      =  new List<double?>(AsHelper.ToInt(0));
                   TempVec.AddRange(Enumerable.Repeat((double?)NpvAsDouble0, AsHelper.ToInt(0)));
                   IPlus1                       =  SequenceIndex + 1;
                   IPlusOneAsString             =  AsHelper.ToText(IPlus1);
                   TempVec                      =  (List<double?>)AsHelper.ItemAtIndex(SturmsSequence, IPlusOneAsString);
                   //
                   // Calc the actual Polynomial Degree with defaults noted for function
                   // generator.
                   //
                   PolyDegree                   =  Function_CalcPolynomialDegree.Execute( illusCtx, CoefArray, ref PolyDegreeValue );
                   PolyDegree_1                 =  Function_CalcPolynomialDegree.Execute( illusCtx, TempVec, ref PolyDegreeValue );
                   MaxCoefficient               =  TempVec.Max().Value;
                   MinCoefficient               =  TempVec.Min().Value;
                   // Max * Min >= 0 holds exactly when the list has no positive value alongside a
                   // negative one; for [0, 2, 0] the product is 0. Stopping here sets
                   // SequenceIndex to -1, so SequenceLength becomes 2 and only entries "0" and "1"
                   // are read later.
                   if ((PolyDegree_1 == 0) || ((MaxCoefficient * MinCoefficient) >= NpvAsDouble0))
                   {
                              SequenceIndex                =  AsHelper.ToInt(-1);
                              break;

                   }
                   CoefArray3.Add(new double?(PolyDegree_1));
                   CoefArray2                   =  new List<double?>(AsHelper.ToInt(bound));
                   CoefArray2.AddRange(Enumerable.Repeat((double?)NpvAsDouble0, AsHelper.ToInt(bound)));
                   // CoefArray2 starts as bound zeros and is handed over by ref, so the division
                   // result comes back through it.
                   DivisionStatus               =  Function_CalcPolynomialLongDivision.Execute( illusCtx, CoefArray, TempVec, ref CoefArray2 );
                   IPlus2                       =  SequenceIndex + 2;
                   I2AsString                   =  AsHelper.ToText(IPlus2);
                   NegatedCoefArray             =  new List<double?>(AsHelper.ToInt(bound));
                   NegatedCoefArray.AddRange(Enumerable.Repeat((double?)new double?(0), AsHelper.ToInt(bound)));
                   // The negated list takes the length of whatever CoefArray2 holds after the
                   // division.
                   AsHelper.Resize(ref NegatedCoefArray, AsHelper.GetMinLength(new IList[] { CoefArray2 }));

                   for(int jBeg = 0; jBeg < NegatedCoefArray.Count; jBeg++) {
                       NegatedCoefArray[jBeg] = new double?(-1 * ((double) CoefArray2[jBeg]));
                   }
                   // Stored under i + 2 so the next pass reads it as its divisor.
                   AsHelper.CollectionSetValue( SturmsSequence , I2AsString , NegatedCoefArray );
                   MaxCoefficient               =  NegatedCoefArray.Max().Value;
                   MinCoefficient               =  NegatedCoefArray.Min().Value;
                   // Stopping here keeps SequenceIndex at i, so the entry just stored under i + 2
                   // is the last one counted.
                   if ((MaxCoefficient * MinCoefficient) >= NpvAsDouble0)
                   {
                              break;

                   }

        }

        // The length counts entries from "0". It is i + 3 after a stop on the second check. It is
        // 2 after a stop on the first check. It is MaxSturmLength + 2 when every pass completes,
        // and 3 when MaxSturmLength allows no pass. Example: a stop at i = 1 on the second check
        // covers entries 0 to 3, so the length is 4.
        SequenceLength                       =  SequenceIndex + 3;
        AsHelper.CollectionSetValue( SturmsSequence , "SequenceLength" , SequenceLength );
       return SturmsSequence;
    }

} // End of Class
} // End of Namespace
