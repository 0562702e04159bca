/*
 * Tests an issue age against an underwriting class's inclusive minimum and maximum issue ages.
 */
namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public static class UnderwritingClassProductExtensions
    {
        public static bool IsEnabled(this UnderwritingClassProduct underwritingClassProduct, int age)
        {
            if (underwritingClassProduct.MinIssueAge != null)
            {
                if (age >= underwritingClassProduct.MinIssueAge.Value)
                {
                    // Both bounds must be set: with a minimum of 18 and a maximum of 65, age 65
                    // passes, but a missing maximum fails every age.
                    if (underwritingClassProduct.MaxIssueAge != null) return age <= underwritingClassProduct.MaxIssueAge.Value;
                    return false; 
                }
            }
            return false;
        }
    }
}
