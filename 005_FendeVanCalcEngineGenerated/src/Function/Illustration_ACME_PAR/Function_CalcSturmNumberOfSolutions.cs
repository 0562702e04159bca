/*
 * Counts sign changes along a sequence of polynomials at LowX and at HighX and returns their
 * difference, in the manner of Sturm's theorem. The dictionary supplies SequenceLength, an
 * exponents list, and each polynomial under its index as text, held lowest power first. Each value
 * comes from a shortcut for 0, 1 and -1, from Function_CalcPolynomialValue for other points below
 * 1, or from a coefficient-reversed copy evaluated at 1/x above 1. After the loop the count's
 * parity is checked against the signs of polynomial "0" at both ends, and -1 is returned when they
 * disagree.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_CalcSturmNumberOfSolutions
    {
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
    public static int Execute(IllustrationContext illusCtx, Dictionary<string, object> SturmsSequenceCollection, double LowX, double HighX)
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
    		
    	//Function Input Variables

    	//Function Output Variables
    	int TEMP_SolutionCount;

    	//Function Temporary Variables
    	double TEMP_LowSequenceValue;
    	double TEMP_HighSequenceValue;
    	int TEMP_SequenceLength;
    	string TEMP_SequenceKey;
    	int TEMP_LoopIndex;
    	int TEMP_SequenceIndex;
    	List<double?> TEMP_ExponentsArray = new List<double?>();
    	double TEMP_LeadingCoef;
    	double TEMP_CoefValue;
    	double TEMP_PrevLowValue;
    	double TEMP_PrevHighValue;
    	int TEMP_DoubledHalfCount;
    	int TEMP_PolynomialLength;
    	List<double?> TEMP_SequencePolynomial = new List<double?>();
    	int TEMP_CoefIndex;
    	int TEMP_Degree;
    	List<double?> TEMP_ReversedPolynomial = new List<double?>();
    	double TEMP_Zero;
    	int TEMP_ReversedIndex;
    	int TEMP_HalfCount;
    	int TEMP_TermCount;
    	int TEMP_InnerLoopIndex;
    	double TEMP_LowPolynomialValue;
    	double TEMP_HighPolynomialValue;
    	double TEMP_EndpointProduct;
	
            
    	//Initialize Output Variables
    		TEMP_SolutionCount = CONST_ZERO_INT_REP;
    		
    	//Initialize Function Temporary Variables
    		TEMP_LowSequenceValue = CONST_ZERO;
    		TEMP_HighSequenceValue = CONST_ZERO;
    		TEMP_CoefValue = CONST_ZERO;
    		TEMP_PrevLowValue = CONST_ZERO;
    		TEMP_Zero = CONST_ZERO;
    		
    	//PROCESS
    		TEMP_SequenceLength = AsHelper.ToInt(AsHelper.ItemAtIndex(SturmsSequenceCollection, "SequenceLength"));
    		
    		// The list stored under ExponentsArrayKey replaces the empty one built first and is
    		// passed unchanged to each evaluation.
    		TEMP_SequenceKey = Convert.ToString("ExponentsArrayKey");
    		TEMP_ExponentsArray = new List<double?>(AsHelper.ToInt(0));
    		TEMP_ExponentsArray.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(0)));
    		TEMP_ExponentsArray = (List<double?>) AsHelper.ItemAtIndex(SturmsSequenceCollection, TEMP_SequenceKey);
    		
    		TEMP_LowSequenceValue = CONST_ZERO;
    		
    		TEMP_HighSequenceValue = CONST_ZERO;
    		
    		TEMP_PrevLowValue = CONST_ZERO;
    		
    		TEMP_PrevHighValue = CONST_ZERO;
    		
    		for(TEMP_LoopIndex = CONST_ZERO_INT; TEMP_LoopIndex < TEMP_SequenceLength; TEMP_LoopIndex++){
    			TEMP_SequenceIndex = TEMP_LoopIndex;
    			// Polynomials are looked up by their position as text, "0", "1" and so on.
    			TEMP_SequenceKey = AsHelper.ToText(TEMP_SequenceIndex);
    			TEMP_SequencePolynomial = new List<double?>(AsHelper.ToInt(0));
    			TEMP_SequencePolynomial.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(0)));
    			TEMP_SequencePolynomial = (List<double?>) AsHelper.ItemAtIndex(SturmsSequenceCollection, TEMP_SequenceKey);
    			
    			// TEMP_LeadingCoef is cleared before the degree call fills it for this polynomial.
    			TEMP_LeadingCoef = CONST_ZERO;
    				
    					TEMP_PolynomialLength = TEMP_SequencePolynomial.Count;
    					// The reversed copy has the polynomial's length, with entries above the
    					// degree left at 0.
    					TEMP_ReversedPolynomial = new List<double?>(AsHelper.ToInt(TEMP_PolynomialLength));
    					TEMP_ReversedPolynomial.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(TEMP_PolynomialLength)));
    				
    				TEMP_Degree = Function_CalcPolynomialDegree.Execute(illusCtx, TEMP_SequencePolynomial, ref TEMP_LeadingCoef);
    				TEMP_TermCount = TEMP_Degree + CONST_ONE_INT;
    				for(TEMP_InnerLoopIndex = CONST_ZERO_INT; TEMP_InnerLoopIndex < TEMP_TermCount; TEMP_InnerLoopIndex++){
    					TEMP_CoefIndex = TEMP_InnerLoopIndex;
    					TEMP_CoefValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_SequencePolynomial, TEMP_CoefIndex));
    					// Coefficient k moves to index degree - k, so [1, -3, 2] becomes [2, -3,
    					// 1].
    					TEMP_ReversedIndex = TEMP_TermCount - TEMP_CoefIndex - CONST_ONE_INT;
    					
    					TEMP_ReversedPolynomial[TEMP_ReversedIndex] = TEMP_CoefValue;
    				}
    						
    				
    				// Shortcuts: at x=0 the value is the constant term, and at x=1 it is the sum
    				// of the coefficients. At x=-1 the leading coefficient, negated for odd degree, is
    				// used, which stands for the sign at minus infinity rather than the value at -1.
    				if(LowX == 0d){
    					TEMP_LowSequenceValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_SequencePolynomial, CONST_ZERO_INT));
    				}
    				if(LowX == 1d){
    					TEMP_LowSequenceValue = TEMP_SequencePolynomial.Sum().Value;
    					
    				}
    				if(LowX == -1d){
    					TEMP_LowSequenceValue = (TEMP_Degree % CONST_TWO == CONST_ZERO_INT) ? TEMP_LeadingCoef : -TEMP_LeadingCoef;
    				}
    				// Values other than 0 and ±1 are evaluated directly when below 1. When above
    				// 1, the reversed coefficients are evaluated at 1/x, which has the sign of the
    				// polynomial at x.
    				if(LowX != 0d && LowX != 1d && LowX != -1d){
    					// Points below 1, including those under -1, are evaluated directly.
    					if(LowX < 1d){
    						TEMP_LowSequenceValue = Function_CalcPolynomialValue.Execute(illusCtx, LowX, TEMP_SequencePolynomial, TEMP_ExponentsArray);
    					}
    					if(LowX > 1d){
    						// For [1, -3, 2] at x = 4, the reversed [2, -3, 1] at 0.25 gives
    						// 1.3125, which is p(4) = 21 divided by 4^2 and so has the same sign.
    						TEMP_LowSequenceValue = Function_CalcPolynomialValue.Execute(illusCtx, 1d / LowX, TEMP_ReversedPolynomial, TEMP_ExponentsArray);
    					}
    				}
    				if(HighX == 0d){
    					TEMP_HighSequenceValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_SequencePolynomial, CONST_ZERO_INT));
    				}
    				if(HighX == 1d){
    					TEMP_HighSequenceValue = TEMP_SequencePolynomial.Sum().Value;
    					
    				}
    				if(HighX == -1d){
    					// At HighX = -1 the degree call writes the leading coefficient itself into
    					// the high value, with no negation for odd degree, and also reassigns
    					// TEMP_Degree.
    					TEMP_Degree = Function_CalcPolynomialDegree.Execute(illusCtx, TEMP_SequencePolynomial, ref TEMP_HighSequenceValue);
    				}
    				if(HighX != 0d && HighX != 1d && HighX != -1d){
    					if(HighX < 1d){
    						TEMP_HighSequenceValue = Function_CalcPolynomialValue.Execute(illusCtx, HighX, TEMP_SequencePolynomial, TEMP_ExponentsArray);
    					}
    					if(HighX > 1d){
    						TEMP_HighSequenceValue = Function_CalcPolynomialValue.Execute(illusCtx, 1d / HighX, TEMP_ReversedPolynomial, TEMP_ExponentsArray);
    					}
    				}
    				// A change at the low end adds one and a change at the high end subtracts one,
    				// each judged against the last nonzero value seen. Low values [1, -1, 2] with
    				// high values [1, 1, 3] give +2 - 0 = 2.
    				if(TEMP_SequenceIndex > 0){
    					if((TEMP_LowSequenceValue > TEMP_Zero && TEMP_PrevLowValue < TEMP_Zero) || (TEMP_LowSequenceValue < TEMP_Zero && TEMP_PrevLowValue > TEMP_Zero)){
    						TEMP_SolutionCount = TEMP_SolutionCount + CONST_ONE_INT;
    					}
    					if((TEMP_HighSequenceValue > TEMP_Zero && TEMP_PrevHighValue < TEMP_Zero) || (TEMP_HighSequenceValue < TEMP_Zero && TEMP_PrevHighValue > TEMP_Zero)){
    						TEMP_SolutionCount = TEMP_SolutionCount - CONST_ONE_INT;
    					}
    				}
    				// Zero values never replace the previous sign, so in [2, 0, -1] the -1 is
    				// compared with 2 and counts once; a zero first value leaves the previous at
    				// 0, and the second value then counts no change.
    				if(TEMP_LowSequenceValue != TEMP_Zero){
    					TEMP_PrevLowValue = TEMP_LowSequenceValue;
    				}
    				if(TEMP_HighSequenceValue != TEMP_Zero){
    					TEMP_PrevHighValue = TEMP_HighSequenceValue;
    				}
    						
    		}
    		
    		
    		// Integer division truncates toward zero, so doubling the half equals the count only
    		// when the count is even; -1 gives 0 and counts as odd.
    		TEMP_HalfCount = TEMP_SolutionCount / CONST_TWO;
    		
    		TEMP_DoubledHalfCount = TEMP_HalfCount * CONST_TWO;
    		TEMP_SequencePolynomial = new List<double?>(AsHelper.ToInt(0));
    		TEMP_SequencePolynomial.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(0)));
    		// Polynomial "0" is evaluated at both ends directly, without the shortcuts or the
    		// reversal used in the loop.
    		TEMP_SequencePolynomial = (List<double?>) AsHelper.ItemAtIndex(SturmsSequenceCollection, "0");
    		
    		TEMP_LowPolynomialValue = Function_CalcPolynomialValue.Execute(illusCtx, LowX, TEMP_SequencePolynomial, TEMP_ExponentsArray);
    		
    		TEMP_HighPolynomialValue = Function_CalcPolynomialValue.Execute(illusCtx, HighX, TEMP_SequencePolynomial, TEMP_ExponentsArray);
    		
    		TEMP_EndpointProduct = TEMP_LowPolynomialValue * TEMP_HighPolynomialValue;
    		
    		// An odd count needs opposite signs at the ends and an even count the same sign;
    		// otherwise the result becomes -1. A count of 1 with end values -2 and 3 (product -6)
    		// stays 1, while a count of 2 with the same values becomes -1. A zero product changes
    		// nothing.
    		if(TEMP_DoubledHalfCount != TEMP_SolutionCount && TEMP_EndpointProduct > CONST_ZERO){
    			TEMP_SolutionCount = CONST_NEG_ONE;
    		}
    		if(TEMP_DoubledHalfCount == TEMP_SolutionCount && TEMP_EndpointProduct < CONST_ZERO){
    			TEMP_SolutionCount = CONST_NEG_ONE;
    		}
    			
    	//Function Return Output Variables
    	return TEMP_SolutionCount;
		}  
					
    }
}
