/*
 * Tells how a transaction's span is measured: by year, by age, or until a class is depleted; None
 * is zero and the default.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TransactionUnit
    {
        None = 0,
        Year = 1,
        Age = 2,
        InvestmentClassIsDepleted = 3,
        EstateClassIsDepleted = 4,
        InvestmentAndEstateClassesAreDepleted = 5
    }
}
