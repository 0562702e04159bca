/*
 * Computes one policy year's dividend on paid-up additions and stores it in the dividend data
 * collection. Rate arrays are read from DividendsInputDataCollection by fixed keys, except the
 * dividend interest rate array, whose key depends on the illustration basis. The total paid-up
 * value and the plus-premium array are read from DividendsDataCollection, so they must already be
 * present there. The rates are combined in two rounded steps into a per-thousand dividend rate,
 * which is applied to that amount. The result is written into the stored list at YearIndex, and
 * the same dictionary is returned.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using Ninject;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{   
    public static class Function_WLIllustrationCalcPUADividends
    {
        /// <summary>
        /// Resolved once, when the class is first used, and shared by every call. If the kernel
        /// cannot supply it, the failure surfaces as a TypeInitializationException.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
        /// <summary>
        /// YearIndex is zero-based. Every rate array needs an entry at YearIndex, and the NSP array
        /// also needs one at YearIndex + 1.
        /// </summary>
        public static Dictionary<string, object> Execute ( IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, string IllustrationBasisGUID, int YearIndex )
        {
            int VarRelativeYearIndex;
            List<double?> VarPUADividendIntRateArray ;
            string VarDividendIntRateArrayParam ;
            List<double?> VarDividendInterestRateArray ;
            double VarTotalInterestRate ;
            List<double?> VarPUA_NSP_RateArray ;
            double VarPUA_NSP_RateArray_Reduced ;
            double VarPUA_NSP_RateArray_Completed ;
            List<double?> VarPUAGuarIntRateArray ;
            double VarPUAGuarIntRateArray_YearIndex ;
            List<double?> VarPUAGradingFactorArray ;
            double VarPUAGradingFactorArray_YearIndex ;
            List<double?> VarPUAOtherDivRateArray ;
            double VarPUAOtherDivRateArray_YearIndex ;
            double VarPUA_Step1Math ;
            double VarPUA_Step2Math ;
            List<double?> VarPUAPlusPremiumArray ;
            double VarPUAPlusPremiumArray_YearIndex ;
            double VarPUAARVTemp ;
            List<double?> VarPUADividendAmountArray ;
        
            VarPUADividendIntRateArray = null ;
            VarDividendIntRateArrayParam = "DividendInterestRateArray" ;
            VarDividendInterestRateArray = null ;
            VarTotalInterestRate = 0.0 ;
            VarPUA_NSP_RateArray = null ;
            VarPUA_NSP_RateArray_Reduced = 0.0 ;
            VarPUA_NSP_RateArray_Completed = 0.0 ;
            VarPUAGuarIntRateArray = null ;
            VarPUAGuarIntRateArray_YearIndex = 0.0 ;
            VarPUAGradingFactorArray = null ;
            VarPUAGradingFactorArray_YearIndex = 0.0 ;
            VarPUAOtherDivRateArray = null ;
            VarPUAOtherDivRateArray_YearIndex = 0.0 ;
            VarPUA_Step1Math = 0.0 ;
            VarPUA_Step2Math = 0.0 ;
            VarPUAPlusPremiumArray = null ;
            VarPUAPlusPremiumArray_YearIndex = 0.0 ;
            VarPUAARVTemp = 0.0 ;
            VarPUADividendAmountArray = null ;
            
            VarRelativeYearIndex = YearIndex + 1 ;
            
            VarPUADividendIntRateArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUADividendIntRateArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUADividendIntRateArray = (List<double?>)AsHelper.ItemAtIndex( DividendsInputDataCollection , "PUADividendIntRateArrayKey" ) ;
            
            VarDividendInterestRateArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarDividendInterestRateArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarDividendInterestRateArray = (List<double?>)AsHelper.ItemAtIndex( DividendsInputDataCollection , VarDividendIntRateArrayParam + "_" + IllustrationBasisGUID ) ;
            
            // The PUA dividend rate and the basis dividend rate are added. The guaranteed rate is
            // later subtracted from this sum, so only the excess over the guarantee feeds the
            // dividend.
            VarTotalInterestRate = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUADividendIntRateArray , YearIndex ) ) + AsHelper.ToDouble( AsHelper.ItemAtIndex( VarDividendInterestRateArray , YearIndex ) ) ;
            
            VarPUA_NSP_RateArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUA_NSP_RateArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUA_NSP_RateArray = (List<double?>)AsHelper.ItemAtIndex( DividendsInputDataCollection , "PUA_NSP_RateArrayKey" ) ;
            
            // The entries at YearIndex + 1 and YearIndex are two adjacent NSP rates, which Step1
            // averages.
            VarPUA_NSP_RateArray_Reduced = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUA_NSP_RateArray , VarRelativeYearIndex ) ) ;
            
            VarPUA_NSP_RateArray_Completed = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUA_NSP_RateArray , VarRelativeYearIndex - 1 ) ) ;
            
            VarPUAGuarIntRateArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUAGuarIntRateArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUAGuarIntRateArray = (List<double?>)AsHelper.ItemAtIndex( DividendsInputDataCollection , "PUAGuarIntRateArrayKey" ) ;
            
            VarPUAGuarIntRateArray_YearIndex = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUAGuarIntRateArray , YearIndex ) ) ;
            
            VarPUAGradingFactorArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUAGradingFactorArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUAGradingFactorArray = (List<double?>)AsHelper.ItemAtIndex( DividendsInputDataCollection , "PUAGradingFactorArrayKey" ) ;
            
            VarPUAGradingFactorArray_YearIndex = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUAGradingFactorArray , YearIndex ) ) ;
            
            VarPUAOtherDivRateArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUAOtherDivRateArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUAOtherDivRateArray = (List<double?>)AsHelper.ItemAtIndex( DividendsInputDataCollection , "PUAOtherDivRateArrayKey" ) ;
            
            VarPUAOtherDivRateArray_YearIndex = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUAOtherDivRateArray , YearIndex ) ) ;
            
            // Step1 is half the sum of the two NSP rates, times the excess interest, times the
            // grading factor, rounded with precision 5. For example, with NSP rates of 400 and
            // 420, a total rate of 0.06, a guaranteed rate of 0.04 and a factor of 1, the result
            // is 410 × 0.02 × 1 = 8.2.
            VarPUA_Step1Math = AsHelper.ToDouble( AsHelper.Round( 0.5 * ( VarPUA_NSP_RateArray_Completed + VarPUA_NSP_RateArray_Reduced ) * ( VarTotalInterestRate - VarPUAGuarIntRateArray_YearIndex ) * VarPUAGradingFactorArray_YearIndex , 5 ) ) ;
            
            // The other dividend rate is added, and the sum is floored at zero before rounding
            // with precision 2. With an other rate of 1.5, Step2 is 9.7, and a negative sum gives
            // 0.
            VarPUA_Step2Math = AsHelper.ToDouble( AsHelper.Round( AsHelper.MaxOf( 0.0 , VarPUAOtherDivRateArray_YearIndex + VarPUA_Step1Math ) , 2 ) ) ;
            
            // Read from the output collection rather than the inputs, so an earlier step must have
            // stored TotalPUAKey there.
            VarPUAARVTemp = AsHelper.ToDouble( AsHelper.ItemAtIndex( DividendsDataCollection , "TotalPUAKey" ) ) ;
            
            VarPUAPlusPremiumArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUAPlusPremiumArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUAPlusPremiumArray = (List<double?>)AsHelper.ItemAtIndex( DividendsDataCollection , "PUAPlusPremiumArrayKey" ) ;
            
            VarPUAPlusPremiumArray_YearIndex = AsHelper.ToDouble( AsHelper.ItemAtIndex( VarPUAPlusPremiumArray , YearIndex ) ) ;
            
            VarPUADividendAmountArray = new List<double?>( AsHelper.ToInt( 0 ) ) ;
            VarPUADividendAmountArray.AddRange( Enumerable.Repeat( (double?) 0.0 , AsHelper.ToInt( 0 ) ) ) ;
            VarPUADividendAmountArray = (List<double?>)AsHelper.ItemAtIndex( DividendsDataCollection , "PUADividendAmountArrayKey" ) ;
            
            // Step2 is a rate per thousand, hence the factor 0.001. With a total of 5000 and a
            // plus premium of 1000, the dividend is 6000 × 0.001 × 9.7 = 58.2. The list stored
            // under PUADividendAmountArrayKey is changed in place. It must already hold an element
            // at YearIndex, or the List indexer throws.
            VarPUADividendAmountArray[YearIndex] = AsHelper.ToDouble( AsHelper.Round( AsHelper.MaxOf( 0.0 , ( VarPUAARVTemp + VarPUAPlusPremiumArray_YearIndex ) * 0.001 * VarPUA_Step2Math ) , 2 ) ) ;
            
            AsHelper.CollectionSetValue( DividendsDataCollection , "PUADividendAmountArrayKey" , VarPUADividendAmountArray ) ;
            
            // The caller gets back the same dictionary instance it passed in, now updated.
            return DividendsDataCollection ;
        }
    }
}
