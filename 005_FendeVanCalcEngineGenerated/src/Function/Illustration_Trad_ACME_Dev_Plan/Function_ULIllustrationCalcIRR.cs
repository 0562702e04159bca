/*
 * Computes an internal rate of return for each period of an illustration from per-period inflow
 * and outflow amounts, storing each period's rate in rIRRArray and returning the last one. For
 * period t it builds two polynomials over the same exponents 0..n: one in x = 1/(1 + rate), and
 * its reversal over degree t+1 in x = 1 + rate, so that roots in 0..1 give non-negative and
 * non-positive rates respectively. Sturm sequences from Function_CalcSturmSequence and root counts
 * from Function_CalcSturmNumberOfSolutions pick which polynomial has a root and narrow its
 * interval; when that fails, a fixed-step scan over 0..1 looks for a change of sign. The bracket
 * found is turned into rates on a 0.0001 grid and bisected with Function_CalcPolynomialValue until
 * the bounds are one grid step apart. Any period where no rate is settled gets -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_Trad_ACME_Dev_Plan
{
   /// <summary>
   /// Stateless apart from the shared helper, so concurrent calls share nothing but AsHelper.
   /// </summary>
   public static class Function_ULIllustrationCalcIRR
    {
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call; all conversions, rounding and list edits below go through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// pAmountINArray and pAmountOUTArray are read by period index 0..pPeriodToIllustrate-1;
		/// rIRRArray receives one result per period, and the return value is the last period's
		/// result, or 0 when pPeriodToIllustrate is 0 and the loop never runs.
		/// </summary>
		public static double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,
			int pPeriodToIllustrate,

			System.Collections.Generic.List<double?> pAmountOUTArray,

			System.Collections.Generic.List<double?> pAmountINArray,

			ref System.Collections.Generic.List<double?> rIRRArray
			)
		{
						double ILLUSBIG = AsHelper.ToDouble(999999999999m);

						// Developer must assign to this constant the correct index of the array position that will hold the beginnning
						// of the AMS block

						int ARRAYSTART = AsHelper.ToInt(1);

						// Unit value

						double IONE = AsHelper.ToDouble(1m);

						double ZERO = AsHelper.ToDouble(0m);

						// Zero integer

						int IZERO = AsHelper.ToInt(0);

						// Minus one integer

						int IMINUSONE = AsHelper.ToInt(-1);

						// Minus one decimal

						double IMINUSONED = AsHelper.ToDouble(-1m);

						string CHECKED = Convert.ToString("CHECKED");

						string UNCHECKED = Convert.ToString("UNCHECKED");

						// D87 Constants

						bool ILLUSTRUE = AsHelper.ToBool(true);

						bool ILLUSFALSE = AsHelper.ToBool(false);

						string LeaveAMS = Convert.ToString("01");

						string IllsYrTimeDiff_01 = Convert.ToString("00");

						int i_01 = AsHelper.ToInt(1);

						int i_00 = AsHelper.ToInt(0);

						string NA = Convert.ToString("NA");

						double PI_value = AsHelper.ToDouble(3.141592m);

						int TWO = AsHelper.ToInt(2);

						// IRR CALCULATION

						double errCode_00 = ZERO;

						int Coefficientsarrayordered_01 = AsHelper.ToInt(1);

						// define roundto level for IRR, 0.0001 is one basis point in interest rate terms

						double roundtoIRROne_00 = AsHelper.ToDouble(0.0001m);

///<ArrayDefinition guid="GUID-AFD660AC-CA17-d549-87ec-fb86385bd88e"/>
						rIRRArray = new List<double?>(AsHelper.ToInt(pPeriodToIllustrate));
						// rIRRArray is a new list of pPeriodToIllustrate zeros and each slot is
						// overwritten at the end of its period, so whatever list the caller passed
						// in is discarded.
						rIRRArray.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(pPeriodToIllustrate)));

						// Period t needs a polynomial of degree t+1, so n periods need n+1
						// coefficient slots; every polynomial below has this length.
						int pPeriodPlusone_02 = pPeriodToIllustrate + i_01;

// Exponents 0..n of the cash flow polynomials
///<ArrayDefinition guid="GUID-699FB775-1B54-7841-8B73-516CD665EDFC"/>
						System.Collections.Generic.List<double?> DerivativeGaloisPolynomial_00 = new List<double?>(AsHelper.ToInt(pPeriodPlusone_02));
						DerivativeGaloisPolynomial_00.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(pPeriodPlusone_02)));
						int wcounter_00;
						for(wcounter_00 = 0; wcounter_00 < pPeriodPlusone_02; wcounter_00++)
							{
							int j_01 = wcounter_00;
							double j_decimal_01 = AsHelper.ToDecimal(j_01);
							// Exponent k sits at index k, giving 0, 1, ..., n; the Sturm and
							// evaluation functions pair it with coefficients by position.
							DerivativeGaloisPolynomial_00[j_01] = j_decimal_01;
							} // end of loop w

///<ArrayDefinition guid="GUID-1F9BF178-B6F5-e145-93e7-73da8aeda634"/>
						System.Collections.Generic.List<double?> AmountINArrayGaloisPolynomial_01 = new List<double?>(AsHelper.ToInt(pPeriodPlusone_02));
						// The inflow polynomial keeps its contents across periods: after period t
						// it holds IN0..INt at indices 0..t and -OUTt at t+1, with zeros above.
						AmountINArrayGaloisPolynomial_01.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(pPeriodPlusone_02)));

///<ArrayDefinition guid="GUID-CBC53351-03A0-3c4b-b5dd-5a06c218a532"/>
						System.Collections.Generic.List<double?> AmountOUTArrayGaloisPolynomial_02 = new List<double?>(AsHelper.ToInt(pPeriodPlusone_02));
						// The outflow polynomial is kept as the reversal of the inflow one over
						// degree t+1, so its nonzero roots are the reciprocals of the inflow
						// roots.
						AmountOUTArrayGaloisPolynomial_02.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(pPeriodPlusone_02)));

						double ILLUSIterErrIRR_00 = ZERO;

// Root search state
						double probeRoot_00 = ZERO;

						System.Collections.Generic.List<double?> IRRPolynomial_00 = new List<double?>();

						double lowerRate_00 = ZERO;

						double lowerRateValue_00 = ZERO;

						double upperRate_00 = ZERO;

						double upperRateValue_00 = ZERO;

						double midRate_00 = ZERO;

						for(int IRRCycle_Time = 0; IRRCycle_Time < pPeriodToIllustrate; IRRCycle_Time++)
							{
							int counter1_00 = IRRCycle_Time;
							// counter2_00 is t+1, the highest degree this period's polynomials can
							// reach, and is passed as the Sturm length limit.
							int counter2_00 = counter1_00 + i_01;

// For each time instance

// Polynomial Analysis Holders

							string ILLUSBreakString_00 = "None";

							// -1 is the period's result unless a rate is settled below; every
							// failure path keeps or sets it.
							ILLUSIterErrIRR_00 = IMINUSONED;

// sign change found on the inflow polynomial
							bool Casechangesign_01 = ILLUSFALSE;

// sign change found on the outflow polynomial
							bool Casechangesign_02 = ILLUSFALSE;

							bool posroot_00 = ILLUSFALSE;

							bool negroot_00 = ILLUSFALSE;

//	For each instance - Arrange arrays so that an IRR solving polynomial Works correctly and so that corresponding numeral inverse gives correct values

							double AmountIN_01 = AsHelper.ToDouble(AsHelper.ItemAtIndex(pAmountINArray, counter1_00));

							double amountOUT_02 = AsHelper.ToDouble(AsHelper.ItemAtIndex(pAmountOUTArray, counter1_00));

							AmountINArrayGaloisPolynomial_01[counter1_00] = AmountIN_01;

							// The -OUTt written at t+1 is overwritten by INt+1 next period, so
							// only the current outflow stays. Example with IN = 5, 3 and OUT = 0,
							// 10: after period 1 the coefficients are 5, 3, -10, that is 5 + 3x -
							// 10x^2.
							AmountINArrayGaloisPolynomial_01[counter1_00 + i_01] = -1 * amountOUT_02;

///<ArrayDefinition guid="GUID-5F75EFE8-3219-e54a-a07c-287e2ce6118f"/>
							AmountOUTArrayGaloisPolynomial_02 = AsHelper.DeepClone(AmountOUTArrayGaloisPolynomial_02);
							// Inserting INt at index 1 shifts the earlier inflows one place up, so
							// they end up in reverse order behind it.
							AsHelper.InsertItemAt(AmountOUTArrayGaloisPolynomial_02, i_01 ,AmountIN_01);

// Remove the last column

// The "To" argument is the upper bound when the list is zero based
							AmountOUTArrayGaloisPolynomial_02 = AsHelper.DeepClone(AmountOUTArrayGaloisPolynomial_02);
							// After the insert the list has n+2 items; removing index n+1 drops
							// the element pushed past the end and restores length n+1.
							AsHelper.RemoveItems(AmountOUTArrayGaloisPolynomial_02, new List<int> { pPeriodPlusone_02 });

// Must negate because of sturm sequence calculation issue, no worries because IRR converges as long as all cases are the same																	
							AmountOUTArrayGaloisPolynomial_02[IZERO] = -1 * amountOUT_02;

// Quick exit conditions

							double maxAmountINArrayLocation_03 =  (double)AmountINArrayGaloisPolynomial_01.Max();
							double minAmountINArrayLocation_04 =  (double)AmountINArrayGaloisPolynomial_01.Min();
							// Max times min is negative only when one coefficient is strictly
							// positive and another strictly negative; otherwise, including all
							// zeros or one sign mixed with zeros, there is no sign change to give
							// a root and the period ends with -1.
							if(maxAmountINArrayLocation_03*minAmountINArrayLocation_04 >= ZERO)
								{
								ILLUSIterErrIRR_00 = AsHelper.ToDouble(IMINUSONE);
								ILLUSBreakString_00 = Convert.ToString("QuickExit1");
								} // END OF '1. One change: Change of Sign on input Array

							// The complement of the test above, so exactly one of the two blocks
							// runs.
							if(maxAmountINArrayLocation_03*minAmountINArrayLocation_04 < ZERO)
								{
// With arrays corrected above, roots will be below input
								int total_sturm_sols_01 =  AsHelper.ToInt(0);

///<ArrayDefinition guid="GUID-5B023050-898C-774d-945c-89fb0cf39060"/>
								System.Collections.Generic.Dictionary<string, dynamic> SturmSeqGAloisPolynomialArray_04 = new Dictionary<string, dynamic>();

								// -1 serves below as the marker for a missing upper rate bound in
								// the inflow case.
								double StormErrorAdjust_00 = -1;

								double leftRoot_00 = IZERO;

								// The search works on x in 0..1: for the inflow polynomial x =
								// 1/(1 + rate) maps this to rates of 0 and above, for the outflow
								// one x = 1 + rate maps it to rates from -1 to 0.
								double rightRoot_01 = IONE;

///<ArrayDefinition guid="GUID-773A1271-3136-8a41-b62b-a3be3756acd7"/>
								SturmSeqGAloisPolynomialArray_04 = (System.Collections.Generic.Dictionary<string, dynamic>)(object)Function_CalcSturmSequence.Execute(illusCtx, counter2_00, AmountINArrayGaloisPolynomial_01, DerivativeGaloisPolynomial_00
								);

								// The count returned for the interval 0..1 drives the case choice
								// below, a negative count being treated as an error.
								total_sturm_sols_01 = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, SturmSeqGAloisPolynomialArray_04, leftRoot_00, rightRoot_01
								);

								int numsolns_00 = total_sturm_sols_01;

								if(total_sturm_sols_01 > IZERO)
									{
									Casechangesign_01 = ILLUSTRUE;
									}

								int totalsturmsolsnoErr_00 = total_sturm_sols_01;

								if(total_sturm_sols_01 < IZERO)
									{
									ILLUSIterErrIRR_00 = AsHelper.ToDouble(IMINUSONE);
									}

								// Only when the inflow polynomial has no counted root is the
								// outflow one tried, and the dictionary is replaced so that all
								// later counts use the outflow sequence.
								if(total_sturm_sols_01 == IZERO)
									{
// No root of the inflow polynomial in the interval, try the outflow polynomial
									SturmSeqGAloisPolynomialArray_04 = new Dictionary<string, dynamic>();
									SturmSeqGAloisPolynomialArray_04 = (System.Collections.Generic.Dictionary<string, dynamic>)(object)Function_CalcSturmSequence.Execute(illusCtx, counter2_00, AmountOUTArrayGaloisPolynomial_02 ,DerivativeGaloisPolynomial_00
									);

									total_sturm_sols_01 = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, SturmSeqGAloisPolynomialArray_04, leftRoot_00, rightRoot_01
									);

									if(total_sturm_sols_01 > IZERO)
										{
										Casechangesign_02 = ILLUSTRUE;
										}
									}

								int totalsturmsolDeriv_00 = total_sturm_sols_01;

								string casechangesign_01_str_00 = AsHelper.ToText(Casechangesign_01);
								string casechangesign_02_str_00 = AsHelper.ToText(Casechangesign_02);

// No root found in either polynomial
								if(Casechangesign_01 == ILLUSFALSE && Casechangesign_02 == ILLUSFALSE)
									{
									// Neither polynomial has a counted root; the period's result
									// stays -1 unless the scan below finds a sign change.
									ILLUSIterErrIRR_00 = AsHelper.ToDouble(IMINUSONE);
									ILLUSBreakString_00 = Convert.ToString("QuickExit2");
									} // Else no change of sign, no point in processing further

								int numsol_00 =  total_sturm_sols_01;
								// leftRoot_00 is still 0 here, so this block runs for any positive
								// count, narrowing the interval until it holds a single root.
								if(total_sturm_sols_01 > 1 || total_sturm_sols_01 == 1 && leftRoot_00 == ZERO)
									{

									bool doubleCheck_00 = ILLUSFALSE;

///<ArrayDefinition guid="GUID-2F5DEDBB-3B22-4b46-96f5-2b43deef86d4"/>
			System.Collections.Generic.List<double?> Solutionscounter_00 = new List<double?>(AsHelper.ToInt(0));
			Solutionscounter_00.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-AA6271F4-813A-454a-9e49-a51edb0e8f1b"/>
			System.Collections.Generic.List<double?> NarrowerRootRightRoots_01 = new List<double?>(AsHelper.ToInt(0));
			NarrowerRootRightRoots_01.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-B7555749-8F09-5143-a456-c25fbd51313a"/>
			System.Collections.Generic.List<double?> NarrowerRootLeftRoots_03 = new List<double?>(AsHelper.ToInt(0));
			NarrowerRootLeftRoots_03.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-5FF415F3-6D1B-9a46-95d8-69feaa1a9850"/>
			System.Collections.Generic.List<double?> midpointloggerarray_04 = new List<double?>(AsHelper.ToInt(0));
			midpointloggerarray_04.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

									// Careful, a change of sign may not indicate a solution in the interval, so do the following: 
									for(int chopcounter02 = 0; chopcounter02 < 100; chopcounter02++)
											{
											// Up to 100 narrowing steps; each records the midpoint
											// and bounds, asks for the root count on one part and
											// keeps the part that fits the case.
											int counter2Multirootnarrowing_01 = chopcounter02;

											double midpoint_01 = ZERO;

// Bisection of IRR to narrow it down to only one solution
											if(leftRoot_00 == ZERO)
												{
												// While the left end is 0 the interval shrinks
												// tenfold instead of halving: right end 1 gives 0.1,
												// then 0.01 if roots remain below it. Once the left
												// end is positive, plain halving follows, e.g. 0.1
												// and 1 give 0.55.
												midpoint_01 = rightRoot_01 / 10;
												}

											if(leftRoot_00 != ZERO)
												{
												midpoint_01 = (rightRoot_01 + leftRoot_00) / 2;
												}

											midpointloggerarray_04.Add(new double?(midpoint_01));

///<ArrayDefinition guid="GUID-CC6CEAE8-3215-c74f-86a2-e20f052bf286"/>
											NarrowerRootRightRoots_01.Add(new double?(rightRoot_01));

///<ArrayDefinition guid="GUID-A1303C5C-8C13-f149-b641-8ecbd33267ca"/>
											NarrowerRootLeftRoots_03.Add(new double?(leftRoot_00));
											// Inflow case: keeps the lower part when it holds a
											// root, so the search closes on the smallest x, which
											// is the highest non-negative rate.
											if(Casechangesign_01 == ILLUSTRUE)
												{
// Get Sturm for this Midpoint; Sturm1
												total_sturm_sols_01 = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, SturmSeqGAloisPolynomialArray_04, leftRoot_00, midpoint_01
												);
												// A negative count stops the narrowing and marks the
												// period as failed; the count stays negative, which
												// sends the period to the scan below.
												if(total_sturm_sols_01 < 0)
													{
													ILLUSIterErrIRR_00 = AsHelper.ToDouble(IMINUSONE);
													doubleCheck_00 = ILLUSTRUE;
													numsol_00 = IZERO;
													}

// Select Interval
 // Caution: midpoint is an unlikely IRR value, so only one solution remains in just one node
												if(total_sturm_sols_01 > 0)
													{
													rightRoot_01 = midpoint_01;
													}

												if(total_sturm_sols_01 == 0)
													{
													leftRoot_00 = midpoint_01;
													}
												}

											// Outflow case: keeps the upper part when it holds a
											// root, so the search closes on the largest x, the
											// negative rate closest to zero.
											if(Casechangesign_02 == ILLUSTRUE)
												{
// Get Sturm for this Midpoint
												total_sturm_sols_01 = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, SturmSeqGAloisPolynomialArray_04, midpoint_01, rightRoot_01
												);
												if(total_sturm_sols_01 < 0)
													{
													ILLUSIterErrIRR_00 = AsHelper.ToDouble(IMINUSONE);
													doubleCheck_00 = ILLUSTRUE;
													numsol_00 = IZERO;
													}

// Select Interval
// Caution: midpoint is an unlikely IRR value, so only one solution remains in just one node
												if(total_sturm_sols_01 > 0)
													{
													leftRoot_00 = midpoint_01;
													}

												if(total_sturm_sols_01 == 0)
													{
													rightRoot_01 = midpoint_01;
													}
												}

											Solutionscounter_00.Add(new double?(total_sturm_sols_01));

											// Stops on error, or once one root is isolated with a
											// nonzero left end; otherwise numsol_00 carries the
											// count into the next step.
											if(doubleCheck_00 == ILLUSTRUE || total_sturm_sols_01 == 1 && leftRoot_00 != ZERO)
												{
// Leave the loop
												break;
												}

											numsol_00 = total_sturm_sols_01;
											} // chopcounter02 loop
										NarrowerRootRightRoots_01.Add(new double?(rightRoot_01));

										NarrowerRootLeftRoots_03.Add(new double?(leftRoot_00));
									}  // Processing Multiple internal roots


								int total_narrower_solder_Iter_00 = total_sturm_sols_01;

								double currentoperandinarray_04 = ZERO;

								// Even with one counted root, the polynomial's values at both ends
								// must differ in sign; if their product is positive the count
								// becomes -1 so the scan takes over.
								if(total_sturm_sols_01 == 1)
									{
// Sanity check - the polynomial must change sign within the root interval
									double Polynomial_left_value_01 = ZERO;

									double Polynomial_right_value_02 = ZERO;

									if(Casechangesign_01 == ILLUSTRUE)
										{
										Polynomial_left_value_01 = Function_CalcPolynomialValue.Execute(illusCtx, leftRoot_00, AmountINArrayGaloisPolynomial_01, DerivativeGaloisPolynomial_00
											);
										Polynomial_right_value_02 = Function_CalcPolynomialValue.Execute(illusCtx, rightRoot_01, AmountINArrayGaloisPolynomial_01, DerivativeGaloisPolynomial_00
											);
										}

									if(Casechangesign_02 == ILLUSTRUE)
										{
										Polynomial_left_value_01 = Function_CalcPolynomialValue.Execute(illusCtx, leftRoot_00, AmountOUTArrayGaloisPolynomial_02, DerivativeGaloisPolynomial_00
											);
										Polynomial_right_value_02 = Function_CalcPolynomialValue.Execute(illusCtx, rightRoot_01, AmountOUTArrayGaloisPolynomial_02 ,DerivativeGaloisPolynomial_00
											);
										}

									currentoperandinarray_04 = Polynomial_left_value_01 * Polynomial_right_value_02;
									if(currentoperandinarray_04 > ZERO)
										{
										total_sturm_sols_01 = -1;
										}
									} // process single roots

								int total_sturm_sols_3_01 = total_sturm_sols_01;
								// The condition reduces to total_sturm_sols_01 != 1: a count of
								// exactly 1 skips the scan, and any other value, including errors
								// and several roots, runs it.
								if(!(total_sturm_sols_01 >= 0 && !(total_sturm_sols_01 == 0 && numsol_00 == 0)) || !(total_sturm_sols_01 == 1))
									{
// No single root isolated: scan the unit interval for a change of sign
									total_sturm_sols_01 = 0;

// Reset Casechangesign_01
									Casechangesign_01 = ILLUSFALSE;
									Casechangesign_02 = ILLUSFALSE;

// Test here polynomial end conditions
									double temp_curr_value_00 =  AsHelper.ToDouble(AsHelper.ItemAtIndex(AmountINArrayGaloisPolynomial_01, 0));
									// The scan restarts on the whole interval with both sign flags
									// cleared, so only a sign change found here selects the
									// polynomial.
									leftRoot_00 = ZERO;
									rightRoot_01 = IONE;
									probeRoot_00 = ZERO;

///<ArrayDefinition guid="GUID-3BEEB08D-D720-fd4b-86bd-6c9e2591c48b"/>
									System.Collections.Generic.List<double?> midpointloggerarray_04 = new List<double?>(AsHelper.ToInt(0));
									midpointloggerarray_04.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-46506963-25A6-7d45-bcfc-c44ce9077b04"/>
									System.Collections.Generic.List<double?> NarrowerRootLeftRoots_03 = new List<double?>(AsHelper.ToInt(0));
									NarrowerRootLeftRoots_03.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

									int Multirootcounter_00 = IZERO;

									double Range_00 = rightRoot_01 - leftRoot_00;

									// Range is 1, so the step is 0.01 in x.
									double roundtoIRR_00 = Range_00 / 100;

									// The first comparison value is the inflow polynomial at x =
									// 0, which is its constant coefficient IN0.
									double Polynomial_left_value_05 = temp_curr_value_00;

									posroot_00 = ILLUSTRUE;

									negroot_00 = ILLUSFALSE;

									// The scan ends well before this cap: 100 upward steps reach x
									// = 1, 100 downward ones reach 0, and the next pass exits,
									// about 201 passes in all.
									int floatselect_00 = AsHelper.ToInt(10000);

									for(int chopcounter04 = 0; chopcounter04 < floatselect_00; chopcounter04++)
										{
										int floatselect_count_00 = chopcounter04;
										Multirootcounter_00 = Multirootcounter_00 + i_01;
										// At x = 1 both polynomials equal IN0 + ... + INt - OUTt,
										// so switching from the inflow to the outflow polynomial
										// keeps the last value a valid comparison point.
										if(probeRoot_00 >= IONE && posroot_00 == ILLUSTRUE)
											{
											Multirootcounter_00 = 1;
											posroot_00 = ILLUSFALSE;
											negroot_00 = ILLUSTRUE;
											}

										// The downward scan reached x = 0 without a sign change:
										// no root, count 0 and result -1.
										if(probeRoot_00 <= ZERO && negroot_00 == ILLUSTRUE)
											{
											total_sturm_sols_01 = i_00;
											ILLUSIterErrIRR_00 = AsHelper.ToDouble(IMINUSONE);
											break;
											}

										if(posroot_00 == ILLUSTRUE)
											{
											// Rounding to 4 places keeps the probe on the 0.01
											// grid despite repeated float additions, so the >= 1
											// test above is met after 100 steps.
											probeRoot_00 = AsHelper.ToDouble(AsHelper.Round(probeRoot_00 + roundtoIRR_00, 4));

											temp_curr_value_00 =  Function_CalcPolynomialValue.Execute(illusCtx, probeRoot_00, AmountINArrayGaloisPolynomial_01 ,DerivativeGaloisPolynomial_00
											);

											midpointloggerarray_04.Add(new double?(probeRoot_00));

											NarrowerRootLeftRoots_03.Add(new double?(temp_curr_value_00));
											currentoperandinarray_04 =  Polynomial_left_value_05 * temp_curr_value_00;

											// A product of 0 or less means a sign change, or a
											// zero value, between the previous and current probe;
											// the root is bracketed between x - 0.01 and x.
											if(currentoperandinarray_04 <= ZERO)
												{
												Casechangesign_01 = ILLUSTRUE;
												total_sturm_sols_01 = AsHelper.ToInt(1);
												leftRoot_00 = probeRoot_00 - roundtoIRR_00;
												rightRoot_01 = probeRoot_00;
												break;
												}

											Polynomial_left_value_05 = temp_curr_value_00;
											} // posroot = 1

										if(negroot_00 == ILLUSTRUE)
											{
											probeRoot_00 = AsHelper.ToDouble(AsHelper.Round(probeRoot_00 - roundtoIRR_00, 4));

											temp_curr_value_00 = Function_CalcPolynomialValue.Execute(illusCtx, probeRoot_00, AmountOUTArrayGaloisPolynomial_02 ,DerivativeGaloisPolynomial_00
											);

											midpointloggerarray_04.Add(new double?(probeRoot_00));

											NarrowerRootLeftRoots_03.Add(new double?(temp_curr_value_00));
											currentoperandinarray_04 = Polynomial_left_value_05 * temp_curr_value_00;
											// Downward steps evaluate the outflow polynomial,
											// whose x values map to negative rates; a sign change
											// brackets the root between x and x + 0.01.
											if(currentoperandinarray_04 <= ZERO)
												{
												Casechangesign_02 = ILLUSTRUE;
												total_sturm_sols_01 = AsHelper.ToInt(1);
												leftRoot_00 = probeRoot_00;
												rightRoot_01 = probeRoot_00 + roundtoIRR_00;
												break;
												}

											Polynomial_left_value_05 = temp_curr_value_00;
											} // negroot = 1
										}

									} // process multiple roots

								string Casechangesign_01_str_03 = AsHelper.ToText(Casechangesign_01);
								string Casechangesign_02_str_03 = AsHelper.ToText(Casechangesign_02);

								int posneg_00 = total_sturm_sols_01;
								double holder_00 = leftRoot_00;
								double highestredundantHH_00 = rightRoot_01;

// Bisection on the rate until the bracket is within the rounding level
								if(total_sturm_sols_01 == 1 || numsol_00 == 1 && total_sturm_sols_01 == 0)
									{
///<ArrayDefinition guid="GUID-F84F5167-F299-ef4f-b091-93748ccdfa30"/>
									System.Collections.Generic.List<double?> midpoinloggertuntildiffisroundto_03 = new List<double?>(AsHelper.ToInt(0));
									midpoinloggertuntildiffisroundto_03.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-B0DD7946-D481-5f4a-95e2-319255ae6deb"/>
									System.Collections.Generic.List<double?> midpointloggertuntildiffisroundto_04 = new List<double?>(AsHelper.ToInt(0));
									midpointloggertuntildiffisroundto_04.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-3CA54D40-F217-2948-aa55-1baa2ea35a5f"/>
									System.Collections.Generic.List<double?> midpoilogtodifftoroundtoIter_06 = new List<double?>(AsHelper.ToInt(0));
									midpoilogtodifftoroundtoIter_06.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-8F80471D-A647-3243-84c3-eee07a01b74c"/>
									System.Collections.Generic.List<double?> polyvalmidpoilogtodifftoroundtoIter_02 = new List<double?>(AsHelper.ToInt(0));
									polyvalmidpoilogtodifftoroundtoIter_02.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

///<ArrayDefinition guid="GUID-9C9DF67C-C55E-d14a-aaa9-bfef910e9355"/>
									System.Collections.Generic.List<double?> midpointloggertuntildiffisroundtoResults_00 = new List<double?>(AsHelper.ToInt(0));
									midpointloggertuntildiffisroundtoResults_00.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

									// Bisection runs in rate space, not in x. Inflow case: the
									// larger x gives the lower rate, so rightRoot_01 sets the
									// lower bound and leftRoot_00 the upper.
									if(Casechangesign_01 == ILLUSTRUE)
										{
// The inflow polynomial is in x = 1 / (1 + rate)
										IRRPolynomial_00 = AsHelper.DeepClone(AmountINArrayGaloisPolynomial_01);

										double lowerRateExact_00 = 1 / rightRoot_01 - 1;
										// Rounds down to the 0.0001 grid: x = 0.95 gives
										// 0.0526315..., 526.3 rounds to 526 and 0.0526 is below
										// the exact value, so it stays; had the rounding gone up,
										// one step would be taken off.
										lowerRate_00 = AsHelper.ToDouble(AsHelper.Round(lowerRateExact_00 / roundtoIRROne_00, 0));
										lowerRate_00 = lowerRate_00 * roundtoIRROne_00;
										if(lowerRateExact_00 < lowerRate_00)
											{
											lowerRate_00 = lowerRate_00 - roundtoIRROne_00;
											}

										// lowerRateValue_00 is always the polynomial at the x of
										// the lower rate, so its sign is the reference for every
										// bisection step.
										lowerRateValue_00 = Function_CalcPolynomialValue.Execute(illusCtx, rightRoot_01, IRRPolynomial_00, DerivativeGaloisPolynomial_00
										);

// No lower root bound: the rate has no upper bound yet
										double upperRateExact_00 = StormErrorAdjust_00;
										// With left end 0 there is no finite upper rate; the -1
										// marker is kept and the bisection widens instead.
										if(leftRoot_00 > ZERO)
											{
											upperRateExact_00 = 1 / leftRoot_00 - 1;
											}

										// Rounds up to the grid: x = 0.94 gives 0.063829..., which
										// rounds to 0.0638, below the exact value, so 0.0639 is
										// used and the bracket only grows.
										upperRate_00 = AsHelper.ToDouble(AsHelper.Round(upperRateExact_00 / roundtoIRROne_00, 0));
										upperRate_00 = upperRate_00 * roundtoIRROne_00;
										if(upperRateExact_00 > upperRate_00)
											{
											upperRate_00 = upperRate_00 + roundtoIRROne_00;
											}

										upperRateValue_00 = Function_CalcPolynomialValue.Execute(illusCtx, leftRoot_00, IRRPolynomial_00, DerivativeGaloisPolynomial_00
										);
										} // posneg = 1

									if(Casechangesign_02 == ILLUSTRUE)
										{
// The outflow polynomial is in x = 1 + rate
										IRRPolynomial_00 = AsHelper.DeepClone(AmountOUTArrayGaloisPolynomial_02);

										// Outflow case: x = 1 + rate, so leftRoot_00 maps directly
										// to the lower rate and rightRoot_01 to the upper, rounded
										// down and up as above.
										double lowerRateExact_00 = leftRoot_00 - 1;
										lowerRate_00 = AsHelper.ToDouble(AsHelper.Round(lowerRateExact_00 / roundtoIRROne_00, 0));
										lowerRate_00 = lowerRate_00 * roundtoIRROne_00;
										if(lowerRateExact_00 < lowerRate_00)
											{
											lowerRate_00 = lowerRate_00 - roundtoIRROne_00;
											}

										lowerRateValue_00 = Function_CalcPolynomialValue.Execute(illusCtx, leftRoot_00, IRRPolynomial_00, DerivativeGaloisPolynomial_00
										);

										double upperRateExact_00 = rightRoot_01 - 1;
										upperRate_00 = AsHelper.ToDouble(AsHelper.Round(upperRateExact_00 / roundtoIRROne_00, 0));
										upperRate_00 = upperRate_00 * roundtoIRROne_00;
										if(upperRateExact_00 > upperRate_00)
											{
											upperRate_00 = upperRate_00 + roundtoIRROne_00;
											}

										upperRateValue_00 = Function_CalcPolynomialValue.Execute(illusCtx, rightRoot_01, IRRPolynomial_00, DerivativeGaloisPolynomial_00
										);
										} // posneg = -1

									midpoilogtodifftoroundtoIter_06.Add(new double?(lowerRate_00));
									midpointloggertuntildiffisroundtoResults_00.Add(new double?(lowerRateValue_00));
									midpointloggertuntildiffisroundto_04.Add(new double?(upperRate_00));
									polyvalmidpoilogtodifftoroundtoIter_02.Add(new double?(upperRateValue_00));

									double rateGap_00 = upperRate_00 - lowerRate_00;

									int IRRperiod_00 = counter1_00;

									// At most 100 bisection steps; if none ends in a zero value or
									// a gap of one grid step, the period keeps -1.
									for(int bisection_00 = 0; bisection_00 < 100; bisection_00++)
										{
										int bisectioncounter_00 = bisection_00;

// No upper bound yet: widen the bracket
										if(Casechangesign_01 == ILLUSTRUE && upperRate_00 == StormErrorAdjust_00)
											{
											// With no upper bound the trial rate jumps to at least
											// 100 and then to ten times the last lower rate, until
											// the sign flips and an upper bound is set.
											midRate_00 = AsHelper.MaxOf(10d * lowerRate_00, 100d);
											}

										if(Casechangesign_01 == ILLUSFALSE && Casechangesign_02 == ILLUSTRUE || Casechangesign_01 == ILLUSTRUE && upperRate_00 != StormErrorAdjust_00)
											{
											// Otherwise the rate bracket is halved.
											midRate_00 = 0.5 * (lowerRate_00 + upperRate_00);
											}

										// The trial rate is snapped to the 0.0001 grid and moved
										// one step off whichever bound it lands on, so each step
										// changes the bracket. Example: 0.0520 and 0.0640 give
										// 0.0580.
										midRate_00 = AsHelper.ToDouble(AsHelper.Round(midRate_00 / roundtoIRROne_00, 0));
										midRate_00 = midRate_00 * roundtoIRROne_00;
										if(midRate_00 == lowerRate_00)
											{
											midRate_00 = midRate_00 + roundtoIRROne_00;
											}

										if(midRate_00 == upperRate_00)
											{
											midRate_00 = midRate_00 - roundtoIRROne_00;
											}

										midpoinloggertuntildiffisroundto_03.Add(new double?(midRate_00));

										if(Casechangesign_01 == ILLUSTRUE)
											{
											// The trial rate is mapped back to x for the
											// polynomial in use: 1/(1 + rate) for inflow, 1 + rate
											// for outflow.
											probeRoot_00 = 1 / (1 + midRate_00);
											}

										if(Casechangesign_02 == ILLUSTRUE)
											{
											probeRoot_00 = 1 + midRate_00;
											}

										double midRateValue_00 = Function_CalcPolynomialValue.Execute(illusCtx, probeRoot_00, IRRPolynomial_00, DerivativeGaloisPolynomial_00
										);

										// A sign matching the lower bound moves the lower bound
										// up, an opposite sign moves the upper bound down, and an
										// exact zero is taken as the rate.
										double bisectionSign_00 = lowerRateValue_00 * midRateValue_00;
										if(bisectionSign_00 < ZERO)
											{
											upperRate_00 = midRate_00;
											upperRateValue_00 = midRateValue_00;
											midpointloggertuntildiffisroundto_04.Add(new double?(upperRate_00));
											polyvalmidpoilogtodifftoroundtoIter_02.Add(new double?(upperRateValue_00));
											}

										if(bisectionSign_00 > ZERO)
											{
											lowerRate_00 = midRate_00;
											lowerRateValue_00 = midRateValue_00;
											midpoilogtodifftoroundtoIter_06.Add(new double?(lowerRate_00));
											midpointloggertuntildiffisroundtoResults_00.Add(new double?(lowerRateValue_00));
											}

										if(bisectionSign_00 == ZERO)
											{
											ILLUSIterErrIRR_00 = midRate_00;
											break;
											}

										rateGap_00 = AsHelper.ToDouble(AsHelper.Round(upperRate_00 - lowerRate_00, 4));
										// Once the bounds are one grid step apart, the gap rounded
										// to 4 places to absorb float error, and a real upper
										// bound exists, the search stops.
										if(rateGap_00 <= roundtoIRROne_00 && upperRate_00 != StormErrorAdjust_00)
											{
// Take the bound with the smaller polynomial value
											double upperAbsValue_00 = AsHelper.AbsOf(upperRateValue_00);
											double lowerAbsValue_00 = AsHelper.AbsOf(lowerRateValue_00);
											// The bound whose polynomial value is nearer zero is
											// reported; ties go to the lower rate.
											if(lowerAbsValue_00 <= upperAbsValue_00)
												{
												ILLUSIterErrIRR_00 = lowerRate_00;
												}

											if(lowerAbsValue_00 > upperAbsValue_00)
												{
												ILLUSIterErrIRR_00 = upperRate_00;
												}
											break;
											}
										}
									}
								}

							string Casechangesign_01_str_04 = AsHelper.ToText(Casechangesign_01);
							string Casechangesign_02_str_04 = AsHelper.ToText(Casechangesign_02);

							// Each period's result, a rate or -1, is stored at its own index.
							rIRRArray[IRRCycle_Time] = new double?(ILLUSIterErrIRR_00);
							}

						// Only the last period's result is returned; all per-period results are in
						// rIRRArray.
						return ILLUSIterErrIRR_00;
		}
    }
}
