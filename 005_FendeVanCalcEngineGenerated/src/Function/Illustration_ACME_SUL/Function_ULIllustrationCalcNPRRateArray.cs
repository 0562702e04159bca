namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    
    /// <summary>
    /// Builds reserve rates by walking the arrays backward from the last entry. It accumulates
    /// present values of later durations, then grades values in linearly over the interpolation
    /// period starting at IllustrationYear.
    /// </summary>
    public static class Function_ULIllustrationCalcNPRRateArray
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper =
            Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        
        /// <summary>
        /// Function: ULIllustrationCalcNPRRateArray
        /// </summary>
        /// <param name="illusCtx">IllustrationContext</param> 
        /// <param name="IllustrationYear">Illustration Policy Year</param> 
        /// <param name="NPRInterpolationDuration">NPR Interpolation Duration</param> 
        /// <param name="NPRCalculationArraysLength">NPR Calculation Arrays Length</param> 
        /// <param name="NPRCalculationRulesMap">NPR Calculation Rules Map</param> 
        /// <param name="MortalityRateArray">Mortality Rate Array</param> 
        /// <param name="SurvivalRateArray">Survival Rate Array</param> 
        /// <param name="PresentValueFactorArray">Present Value Factor Array</param> 
        /// <param name="PresentValueBenefitArray">Present Value Benefit Array</param> 
        /// <param name="PresentValueCOIArray">Present Value COI Array</param> 
        /// <param name="NPRRateArray">NPR Rate Array, pass by reference.</param>
        public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx
            , int IllustrationYear
            , int NPRInterpolationDuration
            , int NPRCalculationArraysLength
            , System.Collections.Generic.Dictionary<string, object> NPRCalculationRulesMap
            , System.Collections.Generic.List<double?> MortalityRateArray
            , System.Collections.Generic.List<double?> SurvivalRateArray
            , System.Collections.Generic.List<double?> PresentValueFactorArray
            , System.Collections.Generic.List<double?> PresentValueBenefitArray
            , System.Collections.Generic.List<double?> PresentValueCOIArray
            , ref System.Collections.Generic.List<double?> NPRRateArray)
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
            double InterestRatePct = 0.0;
            int MaximumEnd = 0;
            double NPRInitialValue = 0.0;
            double SumofPresentValueBenefit = 0.0;
            double SumofPresentValueCOI = 0.0;
            int PVCoiArrayLength = 0;
            double SumBenefit = 0.0;
            double SumCOI = 0.0;
            int BasedLength = 0;
            int meArraySubscript = 0;
            int SVArraySubscript = 0;
            double NPRValue = 0.0;
            double mev = 0.0;
            double svs = 0.0;
            double pvf = 0.0;
            double presentValueForSegment = 0.0;
            double presentValueForCOI = 0.0;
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
                // SECTION 2: INTIALIZE VARIABLES
                //=======================================================
                InterestRatePct = AsHelper.ToDouble(NPRCalculationRulesMap["InterestRateFromMap"]);
                // MaximumEnd is IllustrationYear + NPRInterpolationDuration - 1, the last index of
                // the grading period. Example: year 5 and duration 3 give 7, so indices 5 to 7 are
                // graded.
                MaximumEnd = (IntegerMinusOne * NumberOneInteger) + NPRInterpolationDuration + IllustrationYear;
                NPRInitialValue = NumberZero;

                //=======================================================
                // SECTION 3: GENERATE AND INITIALIZE DERIVED ARRAYS
                //=======================================================
                NPRRateArray = new System.Collections.Generic.List<double?>(
                    AsHelper.ToInt(NPRCalculationArraysLength));
                // The list is filled with zeros to its full length so that the backward writes by
                // index all land on existing elements.
                NPRRateArray.AddRange(
                    System.Linq.Enumerable.Repeat<double?>((double?)(NumberZero),
                    AsHelper.ToInt(NPRCalculationArraysLength)));

                //=======================================================
                // SECTION 4: GENERATE AND INITIALIZE ARRAY SUMMARIES
                //=======================================================
                SumofPresentValueBenefit = (double)System.Linq.Enumerable.Sum(PresentValueBenefitArray);
                SumofPresentValueCOI = (double)System.Linq.Enumerable.Sum(PresentValueCOIArray);
                // The present value of COI array may be shorter than the loop length; indices past
                // its end contribute nothing to SumCOI.
                PVCoiArrayLength = PresentValueCOIArray.Count;

                //=======================================================
                // SECTION 5: INITALIZE VARIABLES
                //=======================================================
                SumBenefit = NumberZero;
                SumCOI = NumberZero;

                //=======================================================
                // SECTION 6: ASSIGN VALUES BY ARRAY ENTRY    BASED ON A CONTROL ARRAY
                //=======================================================
                //For NPR Calculation , we need to run through cases from 99 years to 0 years (i.e. from     Attained Age = 99 to Age = 0 in reverse to calculate the Value)
                for (int i = 0; i < NPRCalculationArraysLength; i++)
                {
                    BasedLength = i;
                    meArraySubscript = NPRCalculationArraysLength - NumberOneInteger - BasedLength;
                    // The final index (i = 0) always gets the big number, and nothing from it
                    // enters the sums before it is stored.
                    if (BasedLength == IntegerZero)
                    {
                        NPRValue = AsHelper.ToDouble(BigNumberPositive);
                    }
                    if (BasedLength > IntegerZero && meArraySubscript >= MaximumEnd)
                    {
                        mev = (double)MortalityRateArray.ElementAt(AsHelper.ToInt(meArraySubscript));
                        // The survival rate comes from the next index. SurvivalRateArray therefore
                        // needs at least NPRCalculationArraysLength elements.
                        SVArraySubscript = meArraySubscript + NumberOneInteger;
                        svs = (double)SurvivalRateArray.ElementAt(AsHelper.ToInt(SVArraySubscript));
                        // A survival rate of zero would make the formula below divide by zero, so
                        // the big number is used instead.
                        if (svs == NumberZero)
                        {
                            NPRValue = AsHelper.ToDouble(BigNumberPositive);
                        }
                        if (svs > NumberZero && mev < 999.99)
                        {
                            pvf = (double)PresentValueFactorArray.ElementAt(AsHelper.ToInt(meArraySubscript));
                            // The value is (1 + i)^0.5 / (survival * PV factor) * (SumBenefit -
                            // SumCOI * totalPVBenefit / totalPVCOI). SumBenefit and SumCOI hold
                            // only the indices after the current one, because they are added to
                            // after the value is stored.
                            NPRValue = AsHelper.Pow((double)(NumberOne + InterestRatePct), (double)(0.5)) / (svs * pvf) * (SumBenefit - SumCOI * (SumofPresentValueBenefit / SumofPresentValueCOI));
                        }
                        if (mev == 999.99)
                        {
                            NPRValue = (double)(982.946041965445);
                        }
                        // The value at MaximumEnd is kept as the base for grading the earlier
                        // indices.
                        if (meArraySubscript == MaximumEnd)
                        {
                            NPRInitialValue = NPRValue;
                        }
                    }
                    // Linear grading: the value is base * (index + 1 - year) / duration. With year
                    // 5 and duration 3, index 7 gets 3/3 of the base (unchanged), index 6 gets 2/3
                    // and index 5 gets 1/3.
                    if (meArraySubscript <= MaximumEnd && meArraySubscript >= IllustrationYear)
                    {
                        NPRValue = NPRInitialValue * (meArraySubscript + NumberOneInteger - IllustrationYear) / NPRInterpolationDuration;
                    }
                    // Indices before the illustration year are zero.
                    if (meArraySubscript < IllustrationYear)
                    {
                        NPRValue = (double)NumberZero;
                    }
                    // The value is stored first and the sums are updated afterwards. This ordering
                    // keeps the current index out of its own sums.
                    NPRRateArray[meArraySubscript] = NPRValue;
                    presentValueForSegment = (double)(AsHelper.ToDouble(PresentValueBenefitArray.ElementAt(AsHelper.ToInt(meArraySubscript))));
                    SumBenefit = SumBenefit + (double)presentValueForSegment;
                    if (meArraySubscript < PVCoiArrayLength)
                    {
                        presentValueForCOI = (double)(AsHelper.ToDouble(PresentValueCOIArray.ElementAt(AsHelper.ToInt(meArraySubscript))));
                        SumCOI = SumCOI + (double)presentValueForCOI;
                    }
                }
                //=======================================================
                // SECTION 7: CHECK IF VALUE IN DOUBLE ARRAY IS NEGATIVE THEN SUBSTITUTE THE TANGIBLE VALUE OF ZERO
                //=======================================================
                AsHelper.Resize<double?>(ref NPRRateArray, AsHelper.GetMinLength(NPRRateArray));
                for (int i = 0;i < NPRRateArray.Count; i++)
                {
                    NPRRateArray[i] = AsHelper.MaxOf((double)(NumberZero), (double)NPRRateArray[i]);
                }
                // The result is passed back through the ref list; the returned "NA" carries no
                // data.
                return ConstantNA;
            }
        }
    }
}
