/*
 * Rounds every value of a list down to a whole number and writes the results into a new list of
 * the same length, which replaces the ref output; the method returns "NA". Each value goes through
 * TruncateNumber to zero places, with an extra step for negative values that have a fractional
 * part.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Linq;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    // ReSharper disable once InconsistentNaming
    public static class Function_FloorArrayValues
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static string Execute(IllustrationContext illusCtx, List<double?> InputArray, ref List<double?> OutputArray)
        {
            double sys_Double_MaxPositiveNumber = AsHelper.ToDouble(999999999999L);
            int sys_Int_MinOne = AsHelper.ToInt(1);
            double sys_Double_One = AsHelper.ToDouble(1.0);
            Double sys_Double_Zero = AsHelper.ToDouble(0.0);
            int sys_Int_Zero = AsHelper.ToInt(0);
            int sys_Int_NegativeOne = AsHelper.ToInt(-1);
            double sys_Double_NegOne = AsHelper.ToDouble(-1.0);
            string sys_Str_Checked = Convert.ToString("CHECKED");
            string sys_Str_Unchecked = Convert.ToString("UNCHECKED");
            bool sys_Bool_True = AsHelper.ToBool(true);
            bool sys_Bool_False = AsHelper.ToBool(false);
            string sys_Str_01 = Convert.ToString("01");
            string sys_Str_00 = Convert.ToString("00");
            int sys_Int_PlusOne = AsHelper.ToInt(1);
            int sys_Int_Zero2 = AsHelper.ToInt(0);
            string sys_Str_NA = Convert.ToString("NA");
            double sys_Double_Pi = AsHelper.ToDouble(3.141592);
            int sys_Int_Two = AsHelper.ToInt(2);
            int InputArrayCount = default(int);
            int Bucket_num = default(int);
            double Trigger_F = default(double);
            double InputArray_FloorTo_Int = default(double);
            // InputArray must not be null, since its Count is read here. An empty input yields an
            // empty output.
            InputArrayCount = InputArray.Count;
            OutputArray = new List<double?>(AsHelper.ToInt(InputArrayCount));
            // The output is pre-filled with zeros so that each index can be assigned in the loop
            // below.
            OutputArray.AddRange(Enumerable.Repeat((double?)sys_Double_Zero, AsHelper.ToInt(InputArrayCount)));
            for (Bucket_num = 0; Bucket_num < InputArrayCount; Bucket_num++)
            {
                #region Sequence
                Trigger_F = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(InputArray, Bucket_num));
                InputArray_FloorTo_Int = AsHelper.TruncateNumber(Trigger_F, 0);
                // If TruncateNumber drops the fraction toward zero, a negative non-integer would
                // move up, so the truncation is redone on the value minus one. For example, -2.5
                // first gives -2, which differs from the input, and then becomes the truncation of
                // -3.5, which is -3. Whole negatives such as -3.0 keep the first result, and so do
                // positives such as 2.7, which becomes 2.
                if (Trigger_F < sys_Double_Zero && InputArray_FloorTo_Int != Trigger_F)
                {
                    InputArray_FloorTo_Int = AsHelper.TruncateNumber(Trigger_F - sys_Double_One, 0);
                }
                OutputArray[Bucket_num] = InputArray_FloorTo_Int;
                #endregion
            }
            return sys_Str_NA;
        }
    }
}
