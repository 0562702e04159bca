/*
 * Symbolic ages grouped by hundreds: issue-based ages at 1 to 3, policy years in the 100s, ages in
 * the 200s, maturity in the 300s, annuitization and solve in the 400s.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum MnemonicAge
    {
        Issue = 1,
        IssuePlusOne = 2,
        IssuePlustwo = 3,
        PolicyYearMin = 100,
        PolicyYearZero = 101,
        PolicyYearMax = 102,
        AgeMin = 200,
        AgeMax = 201,
        AgeUnspecified = 202,
        Maturity = 300,
        MaturityMinusOne = 301,
        MaturityMinusTwo = 302,
        MaturityPlusOne = 303,
        AnnuitizationAge = 400,
        Solve = 401
    }
}
