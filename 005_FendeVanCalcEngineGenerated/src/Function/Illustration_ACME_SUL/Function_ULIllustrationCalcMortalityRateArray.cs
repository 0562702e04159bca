namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    
    /// <summary>
    /// Builds a per-duration mortality rate array from a keyed table: select rates for durations 1
    /// to 16, then ultimate rates at rising ages.
    /// </summary>
    public static class Function_ULIllustrationCalcMortalityRateArray
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper =
            Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        
        /// <summary>
        /// Function: ULIllustrationCalcMortalityRateArray
        /// </summary>
        /// <param name="illusCtx">IllustrationContext</param> 
        /// <param name="MortalityTableDescription">Mortality Table Description</param> 
        /// <param name="CalculationArraysLength">Calculation Arrays Length</param> 
        /// <param name="IssueAge">Issue Age</param> 
        /// <param name="MortalityTableCollection">Mortality Rate Values</param> 
        /// <param name="MortalityRateArray">Mortality Rate Array, pass by reference.</param>
        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx
            , string MortalityTableDescription
            , int CalculationArraysLength
            , int IssueAge
            , System.Collections.Generic.Dictionary<string, object> MortalityTableCollection
            , ref System.Collections.Generic.List<double?> MortalityRateArray)
        {

            #region
            // Constants
            double BigNumberPositive = 0.0;
            int IntegerOne = 0;
            double NumberOne = 0.0;
            double NumberZero = 0.0;
            int IntegerZero = 0;
            int IntegerMinusOne = 0;
            double NumberMinusOne = 0.0;
            string ConstantChecked = String.Empty;
            string ConstantUnchecked = String.Empty;
            bool BooleanTrue = false;
            bool BooleanFalse = false;
            string NumberOne2Char = String.Empty;
            string NumberZero2Char = String.Empty;
            int NumberOneInteger = 0;
            int NumberZeroInteger = 0;
            string ConstantNA = String.Empty;
            double FunctionPI = 0.0;
            int SegmentTypeHospitalConfinementBenefit = 0;

            // Local Variables
            int ArrayIndex = 0;
            int AgeSuffixValue = 0;
            string OutputMessageKey = String.Empty;
            double CurrentMortVal = 0.0;
            #endregion
            {
                //=======================================================
                // SECTION 1: SET CONSTANT VARIABLES
                //=======================================================
                BigNumberPositive = AsHelper.ToDouble(999999999999L);	//Largest acceptable number
                IntegerOne = AsHelper.ToInt(1);	//Constant One (Integer)
                NumberOne = AsHelper.ToDouble(1.0);	//Constant One (Number)
                NumberZero = AsHelper.ToDouble(0.0);	//Constant Zero (Number)
                IntegerZero = AsHelper.ToInt(0);	//Constant Zero (Integer)
                IntegerMinusOne = AsHelper.ToInt(-1);	//Constant for Subtraction of one
                NumberMinusOne = AsHelper.ToDouble(-1.0);	//Constant for Subtraction of one
                ConstantChecked = Convert.ToString("CHECKED");	// Used to store checked check box values
                ConstantUnchecked = Convert.ToString("UNCHECKED");	// Used to store unchecked check box values
                BooleanTrue = AsHelper.ToBool(true);	// Boolean True
                BooleanFalse = AsHelper.ToBool(false);	// Boolean False
                NumberOne2Char = Convert.ToString("01");	//Number one in two string characters
                NumberZero2Char = Convert.ToString("00");	//Number zero in two string characters
                NumberOneInteger = AsHelper.ToInt(1);	//Number one as integer
                NumberZeroInteger = AsHelper.ToInt(0);	//Number zero as integer
                ConstantNA = Convert.ToString("NA");	//Used to compare if seg option was not applicable for the product segment in setting basic premium due
                FunctionPI = AsHelper.ToDouble(3.141592);	//Returns the value of the constant PI
                SegmentTypeHospitalConfinementBenefit = AsHelper.ToInt(2);	//Segment Type for Hospital Confinement Benefit

                //=======================================================
                // SECTION 2: CALCULATE THE MORTALITY RATE ARRAY
                //=======================================================
                // Initialize MortalityRateArray
                MortalityRateArray = new System.Collections.Generic.List<double?>(
                    AsHelper.ToInt(CalculationArraysLength));
                // The list is filled with zeros to its full length so that every later indexed
                // write lands on an existing element.
                MortalityRateArray.AddRange(
                    System.Linq.Enumerable.Repeat<double?>((double?)(NumberZero),
                    AsHelper.ToInt(CalculationArraysLength)));
                // Keys take the form "<MortalityTableDescription>_<age>_<duration>".
                for (int z = 0; z < CalculationArraysLength; z++)
                {
                    ArrayIndex = z;
                    // AgeSuffixValue is the 1-based policy duration, so index 0 is duration 1.
                    AgeSuffixValue = ArrayIndex + 1;
                    if (AgeSuffixValue <= 16)
                    {
                        // While the duration is 16 or less, the key uses the issue age and the
                        // current duration.
                        OutputMessageKey = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(AgeSuffixValue);
                    }
                    // Past duration 16, or when the issue age is above 99, this block replaces the
                    // key built above.
                    if (AgeSuffixValue > 16 || IssueAge > 99)
                    {
                        // IssueAge is a by-value parameter, so raising it here affects only later
                        // iterations of this loop. It grows by one each pass and stops at 99.
                        // Example: with issue age 40 and length 20, indices 0 to 15 read 40_1 to
                        // 40_16. Indices 16 to 19 then read 41_16, 42_16, 43_16 and 44_16.
                        IssueAge = AsHelper.MinOf(99, IssueAge + 1);
                        // From here on, the duration part of the key stays at 16 and only the age
                        // part moves.
                        AgeSuffixValue = AsHelper.ToInt(16);
                        OutputMessageKey = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(AgeSuffixValue);
                    }
                    // The looked-up value is converted to double before it is stored at the same
                    // index.
                    CurrentMortVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityTableCollection, OutputMessageKey));
                    MortalityRateArray[ArrayIndex] = CurrentMortVal;
                }
                // The result is passed back through the ref list; the returned "NA" carries no
                // data.
                return ConstantNA;
            }
        }
    }
}
