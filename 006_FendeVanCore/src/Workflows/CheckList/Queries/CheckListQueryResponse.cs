/*
 * Returns four yes/no flags that say what a checklist case contains.
 */
namespace FendeVan.Core.Workflows.CheckList.Queries
{
    public class CheckListQueryResponse
    {
        public bool CaseHasDeposit { get; set; }    
        public bool CaseHasLifetimeTransaction { get; set; }
        public bool CaseHasMinimumAnnualPayment { get; set; }
        public bool CaseHasPlanTypeRRIF { get; set; }
    }
}
