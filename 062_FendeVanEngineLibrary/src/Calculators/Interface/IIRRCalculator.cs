/*
 * Contract for an IRR calculator that holds a mode and annualized premiums, solves from annual
 * cash values within a trial limit, and returns nullable results.
 */
using System;
using System.Collections.Generic;

namespace FendeVan.Engine.Library.Calculators.Interface
{
    public interface IIRRCalculator
    {
        int Mode { get; set; }
        List<Double?> AnnualizedPremiums { get; set; }
        List<double?> GetIRRResults();
        List<double?> Solve(int maxTrials, List<Double?> annualCashValues);
    }
}
