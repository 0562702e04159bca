/*
 * Computes an internal rate of return for each illustrated period from paired inflow and outflow
 * amounts, stores each rate in rIRRArray and returns the last one. For each period the cash flows
 * so far become a polynomial in the discount factor v, held in leftLMArray. The same coefficients
 * in reverse order, held in rightLMArray, form the matching polynomial in x = 1 + r.
 * Function_CalcSturmSequence and Function_CalcSturmNumberOfSolutions count and bisect roots in [0,
 * 1] of either polynomial, and a fixed-step sign scan is the fallback. The bracket is then refined
 * on a 0.0001 rate grid with Function_CalcPolynomialValue. Both coefficient lists carry over from
 * period to period, so each period builds on the previous ones.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using Ninject;
using System;
using System.Linq;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcIRR
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used; the conversions,
		/// rounding, cloning and list edits below go through it.
		/// </summary>
		private readonly static FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();

		/// <summary>
		/// Reads both amount lists at indexes 0 to pPeriodToIllustrate - 1 and replaces rIRRArray
		/// with a new list of that length. A period with no root found gets -1. With
		/// pPeriodToIllustrate at 0 the loop never runs and 0 is returned.
		/// </summary>
		public static double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, int pPeriodToIllustrate, List<double?> pAmountOUTArray, List<double?> pAmountINArray, ref List<double?> rIRRArray)
		{
			double vMaxInterestRate = 0;
			int vI = 0;
			double vEpsilon_Convergence = 0;
			double vPeriodStart = 0;
			int vIterationMaxNumber = 0;
			int vInfeasible = 0;
			double vNotAvailable = 0;
			String vUpdateAbort = "";
			String vUpdateContinue = "";
			bool vTrue = false;
			bool vFalse = false;
			String vHgrHighCASE = "";
			String vHgrLowCASE = "";
			int vHgrHigh = 0;
			int vHgrLow = 0;
			String vProductCode = "";
			double vExUlKUlIRR = 0;
			int vDim1 = 0;
			double vRestart = 0;
			int vIterationNumber = 0;
			double vLowLimitIRR = 0;
			int vProjPeriod = 0;
			int vI1 = 0;
			List<double?> agePolynomFD = new List<double?>();
			int vI_act = 0;
			String vSolOkCASE = "";
			double vIRR = 0;
			bool vSturmSolveOkLowInt = false;
			bool vSturmSolveOkUpInt = false;
			double vMaxAmount = 0;
			double vMinAmount = 0;
			List<double?> leftLMArray = new List<double?>();
			List<double?> rightLMArray = new List<double?>();
			Dictionary<String, Object> sturmPForIRRA = new Dictionary<String, Object>();
			double vNoLimitIRR = 0;
			double vLeftLimit = 0;
			double vRightLimit = 0;
			int vSturmSIGNA = 0;
			int comboPolIRR = 0;
			int emregIRRA = 0;
			int vSturmSIGNB = 0;
			String vSolveOkUpLowCASE = "";
			String vSolveOkUpUpCASE = "";
			int vSolveIntSIGN = 0;
			bool vSturmAbort = false;
			int vSLowLastIR = 0;
			double vIntermed_Input = 0;
			List<double?> polyRLMArray = new List<double?>();
			List<double?> iterLMArray = new List<double?>();
			List<double?> uplimLMArray = new List<double?>();
			List<double?> lowlimLMArray = new List<double?>();
			int vSolSIGNL1 = 0;
			double vPolValLL = 0;
			double vPolValRL = 0;
			double vPolMultLR = 0;
			int vSolSIGNL2 = 0;
			double vPolOldIRR = 0;
			double vScanPoint = 0;
			int vStepCount = 0;
			double vDiffLimits = 0;
			double vStepDecimal = 0;
			double vYL_EpsIR = 0;
			bool vBreakOutFlag = false;
			bool vBreakOutFlag2 = false;
			int vNiRootsWorst = 0;
			int vI_loop2 = 0;
			double vPolValIR = 0;
			List<double?> chgRLMArray = new List<double?>();
			List<double?> chgValLMArray = new List<double?>();
			String vSlowLeftCASE = "";
			String vSlowRightCASE = "";
			int vSolSIGN = 0;
			double vCurrentLeftLimit = 0;
			double vCurrentRightLimit = 0;
			double vLowIRR = 0;
			double vLowLimIRR = 0;
			double vPolValLowIRR = 0;
			double vUpIRR = 0;
			double vUpLimIRR = 0;
			double vPolValUpIRR = 0;
			List<double?> solvePolyArray = new List<double?>();
			double vDiffIRR = 0;
			int vPeriodIndex = 0;
			int vI_act1 = 0;
			double vPausInt = 0;
			List<double?> determStepArray = new List<double?>();
			double vPolMultLRChg = 0;
			List<double?> uplimSturmSignLMArray = new List<double?>();
			List<double?> upValLMArray = new List<double?>();
			List<double?> lowlimSturmSignLMArray = new List<double?>();
			List<double?> lowValLMArray = new List<double?>();
			double vAbsValUp = 0;
			double vAbsValLow = 0;
			String vEndLowCASE = "";
			String vEndUpCASE = "";
			// vPeriodStart (0) is the zero for every sign test. vEpsilon_Convergence (1) is the
			// top of the [0, 1] search interval. vLowLimitIRR, set below, is the 0.0001 rate grid
			// step.
			vMaxInterestRate = AsHelper.ToDouble(999999999999L);
			vI = AsHelper.ToInt(1);
			vEpsilon_Convergence = AsHelper.ToDouble(1);
			vPeriodStart = AsHelper.ToDouble(0);
			vIterationMaxNumber = AsHelper.ToInt(0);
			vInfeasible = AsHelper.ToInt(-1);
			vNotAvailable = AsHelper.ToDouble(-1d);
			vUpdateAbort = System.Convert.ToString("CHECKED");
			vUpdateContinue = System.Convert.ToString("UNCHECKED");
			vTrue = AsHelper.ToBool(true);
			vFalse = AsHelper.ToBool(false);
			vHgrHighCASE = System.Convert.ToString("01");
			vHgrLowCASE = System.Convert.ToString("00");
			vHgrHigh = AsHelper.ToInt(1);
			vHgrLow = AsHelper.ToInt(0);
			vProductCode = System.Convert.ToString("NA");
			vExUlKUlIRR = AsHelper.ToDouble(3.141592);
			vDim1 = AsHelper.ToInt(2);
			vRestart = vPeriodStart;
			vIterationNumber = AsHelper.ToInt(1);
			// Filled with zeros first; the period loop overwrites every entry.
			rIRRArray = new List<double?>(AsHelper.ToInt(pPeriodToIllustrate));
			rIRRArray.AddRange(System.Linq.Enumerable.Repeat(new double?(vPeriodStart), AsHelper.ToInt(pPeriodToIllustrate)));
			vLowLimitIRR = AsHelper.ToDouble(0.0001);
			vProjPeriod = pPeriodToIllustrate + 1;
			// Holds 0, 1, ..., pPeriodToIllustrate, paired by index with the coefficient slots
			// each time a polynomial helper is called.
			agePolynomFD = new List<double?>(AsHelper.ToInt(vProjPeriod));
			agePolynomFD.AddRange(System.Linq.Enumerable.Repeat(new double?(vPeriodStart), AsHelper.ToInt(vProjPeriod)));
			for (vI1 = 0; vI1 < vProjPeriod; vI1++) {
				double temp_180 = AsHelper.ToDecimal(vI1);
				agePolynomFD[vI1] = new double?(temp_180);
			}
			// One slot more than the period count is enough for the degree reached in the last
			// period; both lists keep their contents between periods.
			leftLMArray = new List<double?>(AsHelper.ToInt(vProjPeriod));
			leftLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(vPeriodStart), AsHelper.ToInt(vProjPeriod)));
			rightLMArray = new List<double?>(AsHelper.ToInt(vProjPeriod));
			rightLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(vPeriodStart), AsHelper.ToInt(vProjPeriod)));
			for (int vP = 0; vP < pPeriodToIllustrate; vP++) {
				vI_act = vP;
				int temp_184 = vI_act + 1;
				int vT = temp_184;
				vSolOkCASE = "None";
				vIRR = AsHelper.ToDouble(-1);
				vSturmSolveOkLowInt = vFalse;
				vSturmSolveOkUpInt = vFalse;
				vMaxAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(pAmountINArray, vI_act));
				vMinAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(pAmountOUTArray, vI_act));
				// Slot vI_act takes this period's inflow, overwriting the negated outflow the
				// previous period left there, and the next slot takes the negated outflow. After
				// period 1 with inflows 100 and 50 and outflow 160, the list starts 100, 50, -160,
				// i.e. 100 + 50v - 160v^2.
				leftLMArray[vI_act] = new double?(vMaxAmount);
				leftLMArray[vI_act + 1] = new double?(-1d * vMinAmount);
				// Inserting at index 1 and dropping the last slot shifts the earlier coefficients
				// up one place, then index 0 takes the negated outflow, so the filled part is
				// leftLMArray's reversed. For the example above it starts -160, 50, 100, which is
				// the v polynomial times x^2 with x = 1/v.
				rightLMArray = AsHelper.DeepClone(rightLMArray);
				AsHelper.InsertItemAt(rightLMArray, 1, vMaxAmount);
				rightLMArray = AsHelper.DeepClone(rightLMArray);
				AsHelper.RemoveItems(rightLMArray, new List<int> { vProjPeriod });
				rightLMArray[0] = new double?(-1d * vMinAmount);
				// Max and Min include the unfilled zero slots. A product of 0 or more means the
				// coefficients never change sign, so no positive root exists and the period keeps
				// -1.
				double polLeftLimit = leftLMArray.Max().Value;
				double polRightLimit = leftLMArray.Min().Value;
				if ((polLeftLimit * polRightLimit) >= vPeriodStart) {
					vIRR = AsHelper.ToDouble(-1);
					vSolOkCASE = "QuickExit1";
				}
				if ((polLeftLimit * polRightLimit) < vPeriodStart) {
					sturmPForIRRA = new Dictionary<String, Object>();
					// vT, one above the period index, is the highest filled slot. Roots counted
					// for v in [0, 1] are rates from 0 upward.
					sturmPForIRRA = Function_CalcSturmSequence.Execute(illusCtx, vT, leftLMArray, agePolynomFD);
					vNoLimitIRR = -1d;
					vLeftLimit = vPeriodStart;
					vRightLimit = vEpsilon_Convergence;
					vSturmSIGNA = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmPForIRRA, vLeftLimit, vRightLimit);
					comboPolIRR = vSturmSIGNA;
					if (vSturmSIGNA > 0) {
						vSturmSolveOkLowInt = vTrue;
					}
					emregIRRA = vSturmSIGNA;
					// A negative count is treated as failure.
					if (vSturmSIGNA < 0) {
						vIRR = AsHelper.ToDouble(-1);
					}
					// Only when no v root is found is the reversed polynomial tried for x in [0,
					// 1], i.e. rates from -1 to 0. sturmPForIRRA then holds its sequence for the
					// up-path bisection, so at most one of the two flags is set.
					if (vSturmSIGNA == 0) {
						sturmPForIRRA = new Dictionary<String, Object>();
						sturmPForIRRA = Function_CalcSturmSequence.Execute(illusCtx, vT, rightLMArray, agePolynomFD);
						vSturmSIGNA = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmPForIRRA, vLeftLimit, vRightLimit);
						if (vSturmSIGNA > 0) {
							vSturmSolveOkUpInt = vTrue;
						}
					}
					vSturmSIGNB = vSturmSIGNA;
					vSolveOkUpLowCASE = AsHelper.ToText(vSturmSolveOkLowInt);
					vSolveOkUpUpCASE = AsHelper.ToText(vSturmSolveOkUpInt);
					// Even here the scan further down still runs, because the count is not 1.
					if (vSturmSolveOkLowInt == vFalse && vSturmSolveOkUpInt == vFalse) {
						vIRR = AsHelper.ToDouble(-1);
						vSolOkCASE = "QuickExit2";
					}
					vSolveIntSIGN = vSturmSIGNA;
					// vLeftLimit is still 0 at this point, so the bisection runs for any positive
					// count.
					if (vSturmSIGNA > 1 || (vSturmSIGNA == 1 && vLeftLimit == vPeriodStart)) {
						vSturmAbort = vFalse;
						int temp_218 = AsHelper.ToInt(0);
						polyRLMArray = new List<double?>(temp_218);
						polyRLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), temp_218));
						uplimLMArray = new List<double?>(temp_218);
						uplimLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), temp_218));
						lowlimLMArray = new List<double?>(temp_218);
						lowlimLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), temp_218));
						iterLMArray = new List<double?>(temp_218);
						iterLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), temp_218));
						// Each pass counts roots in the half nearer v = 0 (low path) or nearer x =
						// 1 (up path) and keeps that half when it has any, so the bracket closes
						// on the highest-rate root. While the left end is 0 the split is a tenth
						// of the right end: from [0, 1] the first test is [0, 0.1], and with no
						// root there the bracket becomes [0.1, 1] and later splits are midpoints.
						for (int vI_a = 0; vI_a < 100; vI_a++) {
							vSLowLastIR = vI_a;
							if (vLeftLimit == vPeriodStart) {
								vIntermed_Input = vRightLimit / 10d;
							}
							if (vLeftLimit != vPeriodStart) {
								vIntermed_Input = (vLeftLimit + vRightLimit) / 2d;
							}
							polyRLMArray.Add(new double?(vIntermed_Input));
							uplimLMArray.Add(new double?(vRightLimit));
							lowlimLMArray.Add(new double?(vLeftLimit));
							if (vSturmSolveOkLowInt == vTrue) {
								vSturmSIGNA = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmPForIRRA, vLeftLimit, vIntermed_Input);
								// A negative count aborts the bisection with -1 and resets
								// vSolveIntSIGN to 0.
								if (vSturmSIGNA < 0) {
									vIRR = AsHelper.ToDouble(-1);
									vSturmAbort = vTrue;
									vSolveIntSIGN = vIterationMaxNumber;
								}
								if (vSturmSIGNA > 0) {
									vRightLimit = vIntermed_Input;
								}
								if (vSturmSIGNA == 0) {
									vLeftLimit = vIntermed_Input;
								}
							}
							if (vSturmSolveOkUpInt == vTrue) {
								vSturmSIGNA = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, sturmPForIRRA, vIntermed_Input, vRightLimit);
								if (vSturmSIGNA < 0) {
									vIRR = AsHelper.ToDouble(-1);
									vSturmAbort = vTrue;
									vSolveIntSIGN = vIterationMaxNumber;
								}
								if (vSturmSIGNA > 0) {
									vLeftLimit = vIntermed_Input;
								}
								if (vSturmSIGNA == 0) {
									vRightLimit = vIntermed_Input;
								}
							}
							iterLMArray.Add(new double?(vSturmSIGNA));
							// Stops once the kept half holds exactly one root away from v = 0. If
							// 100 passes end without that, the count left in vSturmSIGNA decides
							// what follows.
							if (vSturmAbort == vTrue || (vSturmSIGNA == 1 && vLeftLimit != vPeriodStart)) {
								break;
							}
							vSolveIntSIGN = vSturmSIGNA;
						}
						uplimLMArray.Add(new double?(vRightLimit));
						lowlimLMArray.Add(new double?(vLeftLimit));
					}
					vSolSIGNL1 = vSturmSIGNA;
					// A single counted root is checked against real endpoint values. If both ends
					// share a sign, the count becomes -1 and the period falls through to the scan.
					if (vSturmSIGNA == 1) {
						if (vSturmSolveOkLowInt == vTrue) {
							vPolValLL = Function_CalcPolynomialValue.Execute(illusCtx, vLeftLimit, leftLMArray, agePolynomFD);
							vPolValRL = Function_CalcPolynomialValue.Execute(illusCtx, vRightLimit, leftLMArray, agePolynomFD);
						}
						if (vSturmSolveOkUpInt == vTrue) {
							vPolValLL = Function_CalcPolynomialValue.Execute(illusCtx, vLeftLimit, rightLMArray, agePolynomFD);
							vPolValRL = Function_CalcPolynomialValue.Execute(illusCtx, vRightLimit, rightLMArray, agePolynomFD);
						}
						vPolMultLR = vPolValLL * vPolValRL;
						if (vPolMultLR > vPeriodStart) {
							vSturmSIGNA = -1;
						}
					}
					vSolSIGNL2 = vSturmSIGNA;
					// The condition reduces to vSturmSIGNA != 1, so the scan runs after
					// QuickExit2, an abort, an unconfirmed bracket or an unfinished bisection.
					if (!(vSturmSIGNA >= 0 && (vSturmSIGNA != 0 || vSolveIntSIGN != 0)) || !(vSturmSIGNA == 1)) {
						vSturmSIGNA = 0;
						vSturmSolveOkLowInt = vFalse;
						vSturmSolveOkUpInt = vFalse;
						// Slot 0 is the polynomial's value at v = 0, the first sign the scan
						// compares against.
						vPolOldIRR = AsHelper.ToDouble(AsHelper.ItemAtIndex(leftLMArray, 0));
						vLeftLimit = vPeriodStart;
						vRightLimit = vEpsilon_Convergence;
						vScanPoint = vPeriodStart;
						chgRLMArray = new List<double?>(AsHelper.ToInt(0));
						chgRLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						chgValLMArray = new List<double?>(AsHelper.ToInt(0));
						chgValLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						// Steps are a hundredth of [0, 1], i.e. 0.01, so only about 200 of the
						// 10000 allowed passes can be used.
						vStepCount = vIterationMaxNumber;
						vDiffLimits = vRightLimit - vLeftLimit;
						vStepDecimal = vDiffLimits / 100d;
						vYL_EpsIR = vPolOldIRR;
						vBreakOutFlag = vTrue;
						vBreakOutFlag2 = vFalse;
						vNiRootsWorst = AsHelper.ToInt(10000);
						for (int vI_12 = 0; vI_12 < vNiRootsWorst; vI_12++) {
							vI_loop2 = vI_12;
							vStepCount++;
							// When v reaches 1 the scan switches to the reversed polynomial and
							// walks x down from 1. vYL_EpsIR still holds the value at v = 1, which
							// equals the reversed polynomial at x = 1 because both sum the same
							// coefficients.
							if (vScanPoint >= vEpsilon_Convergence && vBreakOutFlag == vTrue) {
								vStepCount = 1;
								vBreakOutFlag = vFalse;
								vBreakOutFlag2 = vTrue;
							}
							// Reaching x = 0 without a sign change means neither polynomial
							// crosses zero in [0, 1], so the period gets -1.
							if (vScanPoint <= vPeriodStart && vBreakOutFlag2 == vTrue) {
								vSturmSIGNA = AsHelper.ToInt(0);
								vIRR = AsHelper.ToDouble(-1);
								break;
							}
							if (vBreakOutFlag == vTrue) {
								// Rounding to 4 decimals stops repeated 0.01 additions from
								// drifting off the grid.
								vScanPoint = AsHelper.ToDouble(AsHelper.Round(vScanPoint + vStepDecimal, 4));
								vPolValIR = Function_CalcPolynomialValue.Execute(illusCtx, vScanPoint, leftLMArray, agePolynomFD);
								chgRLMArray.Add(new double?(vScanPoint));
								chgValLMArray.Add(new double?(vPolValIR));
								vPolMultLR = vYL_EpsIR * vPolValIR;
								// A product of 0 or less marks a sign change or an exact zero, so
								// the root lies in [scan - 0.01, scan].
								if (vPolMultLR <= vPeriodStart) {
									vSturmSolveOkLowInt = vTrue;
									vSturmSIGNA = AsHelper.ToInt(1);
									vLeftLimit = vScanPoint - vStepDecimal;
									vRightLimit = vScanPoint;
									break;
								}
								vYL_EpsIR = vPolValIR;
							}
							if (vBreakOutFlag2 == vTrue) {
								vScanPoint = AsHelper.ToDouble(AsHelper.Round(vScanPoint - vStepDecimal, 4));
								vPolValIR = Function_CalcPolynomialValue.Execute(illusCtx, vScanPoint, rightLMArray, agePolynomFD);
								chgRLMArray.Add(new double?(vScanPoint));
								chgValLMArray.Add(new double?(vPolValIR));
								vPolMultLR = vYL_EpsIR * vPolValIR;
								// On the downward walk the root lies in [scan, scan + 0.01].
								if (vPolMultLR <= vPeriodStart) {
									vSturmSolveOkUpInt = vTrue;
									vSturmSIGNA = AsHelper.ToInt(1);
									vLeftLimit = vScanPoint;
									vRightLimit = vScanPoint + vStepDecimal;
									break;
								}
								vYL_EpsIR = vPolValIR;
							}
						}
					}
					vSlowLeftCASE = AsHelper.ToText(vSturmSolveOkLowInt);
					vSlowRightCASE = AsHelper.ToText(vSturmSolveOkUpInt);
					vSolSIGN = vSturmSIGNA;
					vCurrentLeftLimit = vLeftLimit;
					vCurrentRightLimit = vRightLimit;
					// The v bracket is converted into a rate bracket snapped outward to 0.0001
					// steps. For example, v in [0.95, 0.96] gives rates of about 0.04167 to
					// 0.05263, which snap to 0.0416 and 0.0527. It runs only when one search path
					// is set and holds a bracketed root.
					if ((vSturmSIGNA == 1 || (vSolveIntSIGN == 1 && vSturmSIGNA == 0)) && (vSturmSolveOkLowInt == vTrue || vSturmSolveOkUpInt == vTrue)) {
						determStepArray = new List<double?>(AsHelper.ToInt(0));
						determStepArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						uplimSturmSignLMArray = new List<double?>(AsHelper.ToInt(0));
						uplimSturmSignLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						upValLMArray = new List<double?>(AsHelper.ToInt(0));
						upValLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						lowlimSturmSignLMArray = new List<double?>(AsHelper.ToInt(0));
						lowlimSturmSignLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						lowValLMArray = new List<double?>(AsHelper.ToInt(0));
						lowValLMArray.AddRange(System.Linq.Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
						// On the low path a higher v means a lower rate. The lower rate therefore
						// comes from the right end of the v bracket, and each rate end is paired
						// with the polynomial value at its matching v end.
						if (vSturmSolveOkLowInt == vTrue) {
							solvePolyArray = AsHelper.DeepClone(leftLMArray);
							vLowIRR = 1d / vRightLimit - 1d;
							vLowLimIRR = AsHelper.ToDouble(AsHelper.Round(vLowIRR / vLowLimitIRR, 0));
							vLowLimIRR *= vLowLimitIRR;
							if (vLowIRR < vLowLimIRR) {
								vLowLimIRR -= vLowLimitIRR;
							}
							vPolValLowIRR = Function_CalcPolynomialValue.Execute(illusCtx, vRightLimit, solvePolyArray, agePolynomFD);
							vUpIRR = vNoLimitIRR;
							// A left end of 0 gives no finite upper rate, so the -1 marker from
							// vNoLimitIRR is kept.
							if (vLeftLimit > vPeriodStart) {
								vUpIRR = 1d / vLeftLimit - 1d;
							}
							vUpLimIRR = AsHelper.ToDouble(AsHelper.Round(vUpIRR / vLowLimitIRR, 0));
							vUpLimIRR *= vLowLimitIRR;
							if (vUpIRR > vUpLimIRR) {
								vUpLimIRR += vLowLimitIRR;
							}
							vPolValUpIRR = Function_CalcPolynomialValue.Execute(illusCtx, vLeftLimit, solvePolyArray, agePolynomFD);
						}
						// On the up path x = 1 + r, so each rate end is a bracket end minus 1,
						// with no inversion.
						if (vSturmSolveOkUpInt == vTrue) {
							solvePolyArray = AsHelper.DeepClone(rightLMArray);
							vLowIRR = vLeftLimit - 1d;
							vLowLimIRR = AsHelper.ToDouble(AsHelper.Round(vLowIRR / vLowLimitIRR, 0));
							vLowLimIRR *= vLowLimitIRR;
							if (vLowIRR < vLowLimIRR) {
								vLowLimIRR -= vLowLimitIRR;
							}
							vPolValLowIRR = Function_CalcPolynomialValue.Execute(illusCtx, vLeftLimit, solvePolyArray, agePolynomFD);
							vUpIRR = vRightLimit - 1d;
							vUpLimIRR = AsHelper.ToDouble(AsHelper.Round(vUpIRR / vLowLimitIRR, 0));
							vUpLimIRR *= vLowLimitIRR;
							if (vUpIRR > vUpLimIRR) {
								vUpLimIRR += vLowLimitIRR;
							}
							vPolValUpIRR = Function_CalcPolynomialValue.Execute(illusCtx, vRightLimit, solvePolyArray, agePolynomFD);
						}
						lowlimSturmSignLMArray.Add(new double?(vLowLimIRR));
						lowValLMArray.Add(new double?(vPolValLowIRR));
						uplimSturmSignLMArray.Add(new double?(vUpLimIRR));
						upValLMArray.Add(new double?(vPolValUpIRR));
						vDiffIRR = vUpLimIRR - vLowLimIRR;
						vPeriodIndex = vI_act;
						// Bisects on the rate scale, keeping the grid-aligned ends and their
						// polynomial values up to date.
						for (int vI_1 = 0; vI_1 < 100; vI_1++) {
							vI_act1 = vI_1;
							// With no upper end the trial jumps to the larger of ten times the
							// lower rate and 100, widening until a sign change appears.
							if (vSturmSolveOkLowInt == vTrue && vUpLimIRR == vNoLimitIRR) {
								vPausInt = AsHelper.MaxOf(10d * vLowLimIRR, 100d);
							}
							if ((vSturmSolveOkLowInt == vFalse && vSturmSolveOkUpInt == vTrue) || (vSturmSolveOkLowInt == vTrue && vUpLimIRR != vNoLimitIRR)) {
								vPausInt = 0.5 * (vLowLimIRR + vUpLimIRR);
							}
							// The trial is snapped to the 0.0001 grid and nudged one step inward
							// if it lands on an end. For ends 0.0416 and 0.0528 the trial is
							// 0.0472.
							vPausInt = AsHelper.ToDouble(AsHelper.Round(vPausInt / vLowLimitIRR, 0));
							vPausInt *= vLowLimitIRR;
							if (vPausInt == vLowLimIRR) {
								vPausInt += vLowLimitIRR;
							}
							if (vPausInt == vUpLimIRR) {
								vPausInt -= vLowLimitIRR;
							}
							determStepArray.Add(new double?(vPausInt));
							// The trial rate is turned back into v = 1/(1 + r) or x = 1 + r to
							// evaluate the matching polynomial.
							if (vSturmSolveOkLowInt == vTrue) {
								vScanPoint = 1d / (1d + vPausInt);
							}
							if (vSturmSolveOkUpInt == vTrue) {
								vScanPoint = 1d + vPausInt;
							}
							vPolValIR = Function_CalcPolynomialValue.Execute(illusCtx, vScanPoint, solvePolyArray, agePolynomFD);
							// A sign opposite to the lower end's value makes the trial the new
							// upper end. The same sign makes it the new lower end, and an exact
							// zero is taken as the rate.
							vPolMultLRChg = vPolValLowIRR * vPolValIR;
							if (vPolMultLRChg < vPeriodStart) {
								vUpLimIRR = vPausInt;
								vPolValUpIRR = vPolValIR;
								uplimSturmSignLMArray.Add(new double?(vUpLimIRR));
								upValLMArray.Add(new double?(vPolValUpIRR));
							}
							if (vPolMultLRChg > vPeriodStart) {
								vLowLimIRR = vPausInt;
								vPolValLowIRR = vPolValIR;
								lowlimSturmSignLMArray.Add(new double?(vLowLimIRR));
								lowValLMArray.Add(new double?(vPolValLowIRR));
							}
							if (vPolMultLRChg == vPeriodStart) {
								vIRR = vPausInt;
								break;
							}
							// Once the ends are one grid step apart and the upper one is finite,
							// the end whose polynomial value is nearer zero wins, the lower end on
							// a tie. If 100 passes end first, the period stays at -1.
							vDiffIRR = AsHelper.ToDouble(AsHelper.Round(vUpLimIRR - vLowLimIRR, 4));
							if (vDiffIRR <= vLowLimitIRR && vUpLimIRR != vNoLimitIRR) {
								vAbsValUp = AsHelper.AbsOf(vPolValUpIRR);
								vAbsValLow = AsHelper.AbsOf(vPolValLowIRR);
								if (vAbsValLow <= vAbsValUp) {
									vIRR = vLowLimIRR;
								}
								if (vAbsValLow > vAbsValUp) {
									vIRR = vUpLimIRR;
								}
								break;
							}
						}
					}
				}
				vEndLowCASE = AsHelper.ToText(vSturmSolveOkLowInt);
				vEndUpCASE = AsHelper.ToText(vSturmSolveOkUpInt);
				// Every period writes its slot, -1 included.
				rIRRArray[vI_act] = new double?(vIRR);
			}
			// Only the last period's rate is returned; earlier ones are reached through rIRRArray.
			return vIRR;
		}
	}
}
