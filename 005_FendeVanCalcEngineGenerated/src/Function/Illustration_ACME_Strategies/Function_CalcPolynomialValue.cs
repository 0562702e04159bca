/*
 * Evaluates a polynomial at X from coefficients stored by power (index k is the x^k term), adding
 * each coefficient times a running power of X that starts at 1. Only cells up to the degree found
 * by Function_CalcPolynomialDegree are used, so trailing zeros are skipped, and an empty or
 * all-zero list returns 0.
 */
using FendeVan.Engine.Library;
using System.Collections.Generic;
using System;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
	public static  class Function_CalcPolynomialValue
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static double Execute(IllustrationContext illusCtx, double X, List<double?> CoefficientsArray, List<double?> ExponentsArray)
		{
		double EmpFudge = AsHelper.ToDouble(999999999999L);
		int Zeroth = AsHelper.ToInt(1);
		double One = AsHelper.ToDouble(1);
		double Zero = AsHelper.ToDouble(0);
		int ZeroI = AsHelper.ToInt(0);
		int MinusOneI = AsHelper.ToInt(-1);
		double MinusOneD = AsHelper.ToDouble(-1.0);
		string CHECKED = System.Convert.ToString("CHECKED");
		string UNCHECKED = System.Convert.ToString("UNCHECKED");
		bool True = AsHelper.ToBool(true);
		bool False = AsHelper.ToBool(false);
		string TGTVAR_NIL = System.Convert.ToString("01");
		string TGTVAR_NOT = System.Convert.ToString("00");
		int I1 = AsHelper.ToInt(1);
		int I0 = AsHelper.ToInt(0);
		string NA_String = System.Convert.ToString("NA");
		double AppConst_Pi = AsHelper.ToDouble(3.141592);
		int InvestType2I = AsHelper.ToInt(2);

        double PolyValueOut = Zero;
        double Var_HigherDegreeCoef = Zero;
        int Var_PolynomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, CoefficientsArray, ref Var_HigherDegreeCoef);
        double Factor = One;
        int StopCnt = Var_PolynomialDegree + 1;
        for (int k = 0; k < StopCnt; k++)
        {
            int ExpCellNo = k;
            double ThisCoef = AsHelper.ToDouble(AsHelper.ItemAtIndex(CoefficientsArray, ExpCellNo)); //at (CoefficientsArray index ExpCellNo)
            // Example: coefficients [2, 0, 3] at X = 2 give degree 2 and 2*1 + 0*2 + 3*4 = 14.
            PolyValueOut += ThisCoef * Factor;
            Factor *= X; //*
        }

        return PolyValueOut;
		}
	}
}
