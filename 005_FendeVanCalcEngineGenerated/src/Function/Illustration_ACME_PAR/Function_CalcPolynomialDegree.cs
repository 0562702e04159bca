/*
 * Finds the degree of a polynomial held lowest power first, where index i holds the coefficient of
 * x^i, by scanning all entries and keeping the last nonzero one; the degree is returned and its
 * coefficient goes out through the ref parameter.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using System;
using System.Collections.Generic;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_CalcPolynomialDegree
    {
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
    public static int Execute(IllustrationContext illusCtx, List<double?> Array, ref double HigherDegreeCoef)
    {
    	//Function Input Variables

    	//Function Output Variables
    	int TEMP_Degree;

    	//Function Temporary Variables
    	int TEMP_Count;
    	int TEMP_Index;
    	double TEMP_Coefficient;
    	int TEMP_LoopIndex;
	
            
    	//Initialize Output Variables
    		HigherDegreeCoef = AsHelper.ToDouble(0);
    		
    	//Initialize Function Temporary Variables
    		TEMP_Degree = AsHelper.ToInt(-1);
    		
    	//PROCESS
    		TEMP_Count = Array.Count;
    		
    		for(TEMP_LoopIndex = 0; TEMP_LoopIndex < TEMP_Count; TEMP_LoopIndex++){
    			TEMP_Index = TEMP_LoopIndex;
    			TEMP_Coefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex(Array, TEMP_Index));
    			// Later nonzero entries overwrite earlier ones, so [3, 0, 2, 0] gives degree 2 and
    			// coefficient 2, while an empty or all-zero list leaves -1 and 0.
    			if(TEMP_Coefficient != 0){
    				TEMP_Degree = TEMP_Index;
    				HigherDegreeCoef = TEMP_Coefficient;
    			}
    						
    		}
    		
    	//Function Return Output Variables
    	return TEMP_Degree;
		}  
					
    }
}
