/*
 * Divides one polynomial by another, both held lowest power first, by repeated leading-term
 * subtraction, and passes the remainder out through the ref parameter. Each pass finds the
 * remainder's degree with Function_CalcPolynomialDegree, shifts a copy of the denominator up to
 * that degree, scales it by the ratio of the two top coefficients and subtracts it. Quotient terms
 * are stored by power as they are found. The returned text is the NA value set at the start.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_CalcPolynomialLongDivision
    {
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
    public static string Execute(IllustrationContext illusCtx, List<double?> NumeratorPolynomial, List<double?> DenominatorPolynomial, ref List<double?> RemainderPolynomial)
    {
    	//Function Variables
    	double CONST_999999999999;
    	int CONST_1;
    	double CONST_ONE;
    	double CONST_ZERO;
    	int CONST_ZERO_INT;
    	int CONST_NEG_ONE;
    	double CONST_NEG_ONE_DBL;
    	string CONST_CHECKED;
    	string CONST_UNCHECKED;
    	bool CONST_TRUE;
    	bool CONST_FALSE;
    	string CONST_YES;
    	string CONST_NO;
    	int CONST_ONE_INT;
    	int CONST_ZERO_INT_REP;
    	string CONST_TEXT_NA;
    	double CONST_PI_DOUBLE;
    	int CONST_TWO;
    	double CONST_TEXT_WITH_2DECIMALS_10E_NEG_8;
    		CONST_999999999999 = AsHelper.ToDouble(999999999999L);
    			CONST_1 = AsHelper.ToInt(1);
    			CONST_ONE = AsHelper.ToDouble(1);
    			CONST_ZERO = AsHelper.ToDouble(0);
    			CONST_ZERO_INT = AsHelper.ToInt(0);
    			CONST_NEG_ONE = AsHelper.ToInt(-1);
    			CONST_NEG_ONE_DBL = AsHelper.ToDouble(-1);
    		CONST_CHECKED = Convert.ToString(@"CHECKED");
    		CONST_UNCHECKED = Convert.ToString(@"UNCHECKED");
    			CONST_TRUE = AsHelper.ToBool(true);
    			CONST_FALSE = AsHelper.ToBool(false);
    		CONST_YES = Convert.ToString(@"01");
    		CONST_NO = Convert.ToString(@"00");
    			CONST_ONE_INT = AsHelper.ToInt(1);
    			CONST_ZERO_INT_REP = AsHelper.ToInt(0);
    		CONST_TEXT_NA = Convert.ToString(@"NA");
    			CONST_PI_DOUBLE = AsHelper.ToDouble(3.141592);
    			CONST_TWO = AsHelper.ToInt(2);
    			// 10^-8 becomes the tolerance under which leftover remainder coefficients are
    			// snapped to zero after each subtraction.
    			CONST_TEXT_WITH_2DECIMALS_10E_NEG_8 = AsHelper.Pow(10, -8);
    		
    	//Function Input Variables

    	//Function Output Variables
    	string TEMP_Result;
    	List<double?> TEMP_Remainder = new List<double?>();

    	//Function Temporary Variables
    	double TEMP_LeadingCoef;
    	int TEMP_DegreeDifference;
    	int TEMP_Iteration;
    	double TEMP_Tolerance;
    	int TEMP_RemainderDegree;
    	int TEMP_DenominatorDegree;
    	int TEMP_LoopIndex;
    	int TEMP_NumeratorLength;
    	List<double?> TEMP_ShiftedDenominator = new List<double?>();
    	double TEMP_QuotientTerm;
    	double TEMP_RemainderCoef;
    	double TEMP_DenominatorCoef;
    	List<double?> TEMP_Quotient = new List<double?>();
    	int TEMP_CoefIndex;
    	double TEMP_CoefValue;
    	double TEMP_AbsCoefValue;
    	int TEMP_ShiftIndex;
    	int TEMP_CleanupIndex;
	
            
    	//Initialize Output Variables
    		TEMP_Result = CONST_TEXT_NA;
    		
    	//Initialize Function Temporary Variables
    		TEMP_LeadingCoef = CONST_ZERO;
    		
    	//PROCESS
    		TEMP_Tolerance = CONST_TEXT_WITH_2DECIMALS_10E_NEG_8;
    		
    		// Only the degree is used here; the leading coefficient written into TEMP_LeadingCoef
    		// is overwritten by the later degree calls.
    		TEMP_DenominatorDegree = Function_CalcPolynomialDegree.Execute(illusCtx, DenominatorPolynomial, ref TEMP_LeadingCoef);
    		
    		// Working on a deep clone keeps the subtractions below from changing the caller's
    		// numerator list.
    		TEMP_Remainder = AsHelper.DeepClone(NumeratorPolynomial);
    		TEMP_NumeratorLength = NumeratorPolynomial.Count;
    		TEMP_Quotient = new List<double?>(AsHelper.ToInt(TEMP_NumeratorLength));
    		TEMP_Quotient.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(TEMP_NumeratorLength)));
    		// Each pass zeroes the remainder's top coefficient, so its degree falls by at least
    		// one and NumeratorLength passes suffice. For (x^2 - 1) / (x + 1) with [-1, 0, 1] and
    		// [1, 1, 0], the remainder is [-1, -1, 0] after the first pass and [0, 0, 0] after the
    		// second, with quotient [-1, 1, 0].
    		for(TEMP_LoopIndex = CONST_ZERO_INT; TEMP_LoopIndex < TEMP_NumeratorLength; TEMP_LoopIndex++){
    			TEMP_Iteration = TEMP_LoopIndex;
    			TEMP_RemainderDegree = Function_CalcPolynomialDegree.Execute(illusCtx, TEMP_Remainder, ref TEMP_LeadingCoef);
    			// An all-zero remainder has degree -1 and also ends the division here whenever the
    			// denominator has a nonzero coefficient.
    			if(TEMP_RemainderDegree < TEMP_DenominatorDegree){
    				break;
    			}
    			TEMP_ShiftedDenominator = AsHelper.DeepClone(DenominatorPolynomial);
    			TEMP_DegreeDifference = TEMP_RemainderDegree - TEMP_DenominatorDegree;
    			// Each shift multiplies by x: the entry at index NumeratorLength - 1 is removed
    			// and 0 is inserted at index 0, which keeps the length when the denominator has
    			// NumeratorLength entries, so [1, 1, 0] shifted once is [0, 1, 1].
    			for(TEMP_ShiftIndex = CONST_ZERO_INT; TEMP_ShiftIndex < TEMP_DegreeDifference; TEMP_ShiftIndex++){
    				TEMP_ShiftedDenominator = AsHelper.DeepClone(TEMP_ShiftedDenominator);
    				AsHelper.RemoveItems(TEMP_ShiftedDenominator, new List<int>() { TEMP_NumeratorLength - CONST_ONE_INT });
    				TEMP_ShiftedDenominator = AsHelper.DeepClone(TEMP_ShiftedDenominator);
    				AsHelper.InsertItemAt(TEMP_ShiftedDenominator, CONST_ZERO_INT, CONST_ZERO);
    			}
    			TEMP_RemainderCoef = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_Remainder, TEMP_RemainderDegree));
    			TEMP_DenominatorCoef = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_ShiftedDenominator, TEMP_RemainderDegree));
    			TEMP_QuotientTerm = TEMP_RemainderCoef;
    			// With a zero divisor at that index the quotient term stays equal to the remainder
    			// coefficient.
    			if(TEMP_DenominatorCoef != CONST_ZERO){
    				TEMP_QuotientTerm = TEMP_RemainderCoef / TEMP_DenominatorCoef;
    			}
    			TEMP_Quotient[TEMP_DegreeDifference] = TEMP_QuotientTerm;
    			// Trimming the remainder to the shorter of the two lengths keeps the subtraction
    			// loop inside both lists.
    			AsHelper.Resize(ref TEMP_Remainder, AsHelper.GetMinLength(new IList[] { TEMP_Remainder, TEMP_ShiftedDenominator }));
    			for (int subtractIndex = 0; subtractIndex < TEMP_Remainder.Count; subtractIndex++)
				{
				TEMP_Remainder[subtractIndex] = TEMP_Remainder[subtractIndex].Value - (TEMP_ShiftedDenominator[subtractIndex].Value * TEMP_QuotientTerm);					
				}
    			for(TEMP_CleanupIndex = CONST_ZERO_INT; TEMP_CleanupIndex < TEMP_RemainderDegree; TEMP_CleanupIndex++){
    				TEMP_CoefIndex = TEMP_CleanupIndex;
    				TEMP_CoefValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_Remainder, TEMP_CoefIndex));
    				TEMP_AbsCoefValue = AsHelper.AbsOf(TEMP_CoefValue);
    				if(TEMP_AbsCoefValue < TEMP_Tolerance){
    					TEMP_Remainder[TEMP_CoefIndex] = 0;
    				}
    			}
    					
    			// Forcing the top coefficient to zero stops rounding error in the subtraction from
    			// leaving a tiny leading term that would keep the degree from falling.
    			TEMP_Remainder[TEMP_RemainderDegree] = 0;
    		}
    			
    	//Function Return Output Variables
    	RemainderPolynomial = TEMP_Remainder;
    	return TEMP_Result;
		}  
					
    }
}
