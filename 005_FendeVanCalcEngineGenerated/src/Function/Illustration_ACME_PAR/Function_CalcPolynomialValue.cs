/*
 * Evaluates a polynomial held lowest power first at X by summing coefficient times the matching
 * power of X for every index up to the degree that Function_CalcPolynomialDegree reports, so
 * trailing zero coefficients are skipped.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using System;
using System.Collections.Generic;
using System.Xml.Linq;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_CalcPolynomialValue
    {
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
    public static double Execute(IllustrationContext illusCtx, double X, List<double?> CoefficientsArray, List<double?> ExponentsArray)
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
    	double TEMP_PolynomialValue;

    	//Function Temporary Variables
    	double TEMP_Term;
    	double TEMP_LeadingCoef;
    	int TEMP_Degree;
    	double TEMP_XPower;
    	int TEMP_TermCount;
    	int TEMP_LoopIndex;
    	int TEMP_CoefIndex;
	
            
    	//Initialize Output Variables
    		TEMP_PolynomialValue = CONST_ZERO;
    		
    	//Initialize Function Temporary Variables
    		TEMP_Term = CONST_ZERO;
    		// The running power starts at X^0 = 1 and is multiplied by X after each term, so no
    		// Pow call is needed.
    		TEMP_XPower = CONST_ONE;
    		
    	//PROCESS
    		TEMP_LeadingCoef = CONST_ZERO;
    		
    		// The leading coefficient is only a by-product of the degree call here.
    		TEMP_Degree = Function_CalcPolynomialDegree.Execute(illusCtx, CoefficientsArray, ref TEMP_LeadingCoef);
    		// An all-zero or empty list has degree -1, giving zero terms and a result of 0.
    		TEMP_TermCount = TEMP_Degree + CONST_ONE_INT;
    		// Coefficients [2, 0, 3] at X = 2 give 2*1 + 0*2 + 3*4 = 14.
    		for(TEMP_LoopIndex = CONST_ZERO_INT; TEMP_LoopIndex < TEMP_TermCount; TEMP_LoopIndex++){
    			TEMP_CoefIndex = TEMP_LoopIndex;
    			// Each coefficient is read by its index, which is also its power.
    			TEMP_Term = AsHelper.ToDouble(AsHelper.ItemAtIndex(CoefficientsArray, TEMP_CoefIndex));
    			TEMP_Term = TEMP_Term * TEMP_XPower;
    			
    			TEMP_PolynomialValue = TEMP_PolynomialValue + TEMP_Term;
    			// Updating the power after the sum keeps term i paired with X^i.
    			TEMP_XPower = TEMP_XPower * X;
    		}
    			
    	//Function Return Output Variables
    	return TEMP_PolynomialValue;
		}  
					
    }
}
