namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// When Solve button is clicked it runs in Solve Deposit mode -> SolveDeposit. When newly added deposits expired, it goes to the next stage, which is Add Deposit mode -> AddDeposit. 
    /// When all deposits are added, it goes to the next stage which is Completed mode.Get back to Solve Deposit mode only, if new occasion adds that needs additional deposits.
    /// </summary>
    public enum AnnuityWizardMode
    {
        /// <summary>
        /// Solving moves from 1 to 2 to 3. A new need for deposits sends it back to 1.
        /// </summary>
        SolveDeposit = 1,

        AddDeposit = 2,

        Completed = 3
    }
}
