/*
 * Evaluates a polynomial at X, taking entry i of CoefficientsArray as the coefficient of X^i and
 * summing only up to the degree that Function_CalcPolynomialDegree reports.
 * Function_CalcSturmNumberOfSolutions uses it for endpoint values of Sturm polynomials and of
 * their reversed forms.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Linq.Expressions;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_CalcPolynomialValue
	{
		// Accessible properties
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static double Execute(
			IllustrationContext illusCtx, 
			double X, 
			List<double?> CoefficientsArray, 
			List<double?> ExponentsArray
			)
		{
			// Zero declaration

			double NegativeInfinity = 0;
			int Order = 0;
			double One = 0;
			double Zero = 0;
			int ZeroIndex = 0;
			int NegativeOneIndex = 0;
			double NegativeOne = 0;
			string Checked = string.Empty;
			string Unchecked = string.Empty;
			bool IsChecked = false;
			bool IsUnchecked = false;
			string Code_01 = string.Empty;
			string Code_00 = string.Empty;
			int True = 0;
			int False = 0;
			string NA = string.Empty;
			double Pi = 0;
			int DoubleFloatStringLengthWithDecimal = 0;
			double CoefficientModulusMin = 0;
			int PolynomialsDegree = 0;
			double Result = 0;
			double XPower = 0;
			int PolynomialOrder = 0;
			int PolynomialIndex = 0;
			int CoefficientIndex = 0;
			double CurrentCoefficientsArray = 0;

			// Populate zero values

			NegativeInfinity = AsHelper.ToDouble(999999999999);
			Order = AsHelper.ToInt(1);
			One = AsHelper.ToDouble(1);
			Zero = AsHelper.ToDouble(0);
			ZeroIndex = AsHelper.ToInt(0);
			NegativeOneIndex = AsHelper.ToInt(-1);
			NegativeOne = AsHelper.ToDouble(-1);
			Checked = Convert.ToString("CHECKED");
			Unchecked = Convert.ToString("UNCHECKED");
			IsChecked = AsHelper.ToBool(true);
			IsUnchecked = AsHelper.ToBool(false);
			Code_01 = Convert.ToString("01");
			Code_00 = Convert.ToString("00");
			True = AsHelper.ToInt(1);
			False = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			Pi = AsHelper.ToDouble(3.141592);
			DoubleFloatStringLengthWithDecimal = AsHelper.ToInt(2);

			// Initialize all values

			Result = Zero;
			CoefficientModulusMin = Zero;
			// Entries above the reported degree are never read, so trailing zero padding does not
			// change the result.
			PolynomialsDegree = (int)(Function_CalcPolynomialDegree.Execute(illusCtx, CoefficientsArray, ref CoefficientModulusMin));
			XPower = One;
			// PolynomialOrder counts the terms 0 through the degree; a degree of 2 gives 3 terms.
			PolynomialOrder = PolynomialsDegree + 1;

			// XPower holds X^PolynomialIndex at the top of each pass, built by repeated
			// multiplication. Example: [2,0,3] at X = 2 gives 2*1 + 0*2 + 3*4 = 14, if degree 2 is
			// reported.
			for (PolynomialIndex = 0; PolynomialIndex < PolynomialOrder; PolynomialIndex++)
			{
				CoefficientIndex = PolynomialIndex;
				CurrentCoefficientsArray = AsHelper.ToDouble(AsHelper.ItemAtIndex(CoefficientsArray, CoefficientIndex));
				Result += CurrentCoefficientsArray * XPower;
				XPower *= X;
			}

			// For a reported degree of 0 the result is the constant entry alone.
			return Result;
		}
	}
}
