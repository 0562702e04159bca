using System;
using System.Collections.Generic;

using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
   public static class Function_CalcPolynomialDegree
    {
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		// This function returns the degree of a polynomial and the
		// highest degree variable (highest degree coefficient)
		// Polynomials must be organized as arrays holding
		// the Coefficients and the corresponding Variables raised to exponentions
		// The Coefficient's position in the array with coefficients must be same as that of
		// the corresponding exponent in the variables arrays
		public static int Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,
			
			List<double?> Array,

			ref double HigherDegreeCoef
			)
		{
						// The coefficient is reset first, so an empty or all-zero list returns
						// degree -1 with a coefficient of 0.
						HigherDegreeCoef = AsHelper.ToDouble(0m);

						// initialize return value;

						int PolyDegreeInt_00 = AsHelper.ToInt(-1);

						int ArrayLenInt_00 = Array.Count;

						// The scan walks upward and overwrites on each nonzero value, so the last
						// nonzero index wins. For [2, 0, 5, 0] it returns degree 2 and coefficient
						// 5.
						for(int polyloop_00_loopCounter = 0; polyloop_00_loopCounter < ArrayLenInt_00; polyloop_00_loopCounter++)
							{
							int i_01 = polyloop_00_loopCounter;

							double compvalue_00 = AsHelper.ToDouble(AsHelper.ItemAtIndex(Array, i_01));

							if(compvalue_00 != 0d)
								{
								PolyDegreeInt_00 = i_01;

								HigherDegreeCoef = compvalue_00;

								}

							} // polyloop_00_loopCounter

						return PolyDegreeInt_00;
		}
    }
}
