/*
 * Finds a polynomial's degree from its coefficient list, where index i holds the x^i coefficient:
 * it scans every cell and keeps the last nonzero index and its value, giving -1 and a leading
 * coefficient of 0 for an empty or all-zero list. Example: [3, 0, 2, 0] gives degree 2,
 * coefficient 2.
 */
using FendeVan.Engine.Library;
using System.Collections.Generic;
using System;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
	public static  class Function_CalcPolynomialDegree
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static int Execute(IllustrationContext illusCtx, List<double?> Array, ref double HigherDegreeCoef)
		{
        HigherDegreeCoef = AsHelper.ToDouble(0); //0 implies zero polynomial
        int DegreeCounter = AsHelper.ToInt(-1);
        int CoefCount = Array.Count;
        for (int i = 0; i < CoefCount; i++)
        {
            int ArrayCellNo = i;
            double CoefValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(Array, ArrayCellNo));
            if ((CoefValue != 0))
            {
                DegreeCounter = ArrayCellNo;
                HigherDegreeCoef = CoefValue;
            }
        }

        return DegreeCounter;
		}
	}
}
