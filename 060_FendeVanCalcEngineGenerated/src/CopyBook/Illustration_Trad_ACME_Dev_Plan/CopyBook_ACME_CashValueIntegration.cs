/*
 * Builds per-year withdrawal, loan and deposit schedules from the request's illustration
 * transactions, then runs a yearly cash value projection over them and copies the results into the
 * Scenario1_ACME output lists. All state lives on genCtx: the transaction pass fills the schedule
 * lists, and the year loop reads them afterwards, so the two passes must run in this order. Before
 * Process is called, genCtx must already hold IllusYears, IllustrationStartDate,
 * IllustrationEndDate and TotalModalInsurancePremiumArray. Every working list is sized to
 * IllusYears and filled with zeros, so any year that no transaction touches reads as 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_ACME_CashValueIntegration : ICopybook
    {
        public void Process(IllustrationContext illusCtx, Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
    var helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    // Setting a capacity creates no elements. The AddRange that follows is what makes the list
    // indexable, with IllusYears entries that all start at 0.
    genCtx.WithdrawalAmountArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.WithdrawalAmountArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
    genCtx.LoanAmountArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.LoanAmountArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
    genCtx.DepositAmountArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.DepositAmountArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
    // Only the first illustration request's transactions are read, and First throws if the request
    // list is empty.
    genCtx.IllusTxnLoop = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions;
for (  genCtx.IllusTxnLoop_Indexer = 0; genCtx.IllusTxnLoop_Indexer < genCtx.IllusTxnLoop.Count; genCtx.IllusTxnLoop_Indexer++  )
{
genCtx.IllusTxn = genCtx.IllusTxnLoop[genCtx.IllusTxnLoop_Indexer];
// Each field is read by property name through the helper, so these strings must match the member
// names of the transaction type.
genCtx.IllusTxnGuid = Convert.ToString(helper.GetProperty(genCtx.IllusTxn, "IllustrationTransactionGUID"));
genCtx.IllusTxnPrimaryType = Convert.ToString(helper.GetProperty(genCtx.IllusTxn, "PrimaryType"));
genCtx.IllusTxnSecondaryType = Convert.ToString(helper.GetProperty(genCtx.IllusTxn, "SecondaryType"));
genCtx.IllusTxnAmount = helper.ToDouble(helper.GetProperty(genCtx.IllusTxn, "Amount"));
genCtx.IllusTxnMode = Convert.ToString(helper.GetProperty(genCtx.IllusTxn, "TransactionMode"));
genCtx.StartDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "StartDate"));
genCtx.EndDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "EndDate"));
// Primary type "5" with secondary "52" fills the withdrawal schedule, and with "53" it fills the
// loan schedule. Primary "3" with secondary "30" fills deposits. Other combinations, and amounts
// of zero or less, leave the schedules untouched.
if (genCtx.IllusTxnPrimaryType == "5")
{
if (genCtx.IllusTxnSecondaryType == "52")
{
if (genCtx.IllusTxnAmount > 0)
{
genCtx.StartDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "StartDate"));
genCtx.EndDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "EndDate"));
genCtx.WithdrawalAmount = helper.ToDouble(helper.GetProperty(genCtx.IllusTxn, "Amount"));
// The start year is the year offset of the transaction start from the illustration start, and it
// becomes the list index. An offset below 0, or at or beyond IllusYears, makes the List indexer
// throw ArgumentOutOfRangeException.
genCtx.TxnIllusStartYear = helper.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.StartDate);
genCtx.TxnIllusEndYear = helper.YearsDiffOf(genCtx.IllustrationEndDate, genCtx.EndDate);
// Only the start year receives the amount. A later matching transaction with the same start year
// replaces that amount rather than adding to it.
genCtx.WithdrawalAmountArray[genCtx.TxnIllusStartYear] = genCtx.WithdrawalAmount;
}
}
if (genCtx.IllusTxnSecondaryType == "53")
{
if (genCtx.IllusTxnAmount > 0)
{
genCtx.StartDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "StartDate"));
genCtx.EndDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "EndDate"));
genCtx.LoanAmount = helper.ToDouble(helper.GetProperty(genCtx.IllusTxn, "Amount"));
genCtx.TxnIllusStartYear = helper.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.StartDate);
genCtx.TxnIllusEndYear = helper.YearsDiffOf(genCtx.IllustrationEndDate, genCtx.EndDate);
genCtx.LoanAmountArray[genCtx.TxnIllusStartYear] = genCtx.LoanAmount;
}
}
}
if (genCtx.IllusTxnPrimaryType == "3")
{
if (genCtx.IllusTxnSecondaryType == "30")
{
if (genCtx.IllusTxnAmount > 0)
{
genCtx.StartDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "StartDate"));
genCtx.EndDate = helper.ConvertToDateTime(helper.GetProperty(genCtx.IllusTxn, "EndDate"));
genCtx.DepositAmount = helper.ToDouble(helper.GetProperty(genCtx.IllusTxn, "Amount"));
genCtx.TxnIllusStartYear = helper.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.StartDate);
genCtx.TxnIllusEndYear = helper.YearsDiffOf(genCtx.IllustrationEndDate, genCtx.EndDate);
genCtx.DepositAmountArray[genCtx.TxnIllusStartYear] = genCtx.DepositAmount;
}
}
}
}
// The running totals are reset here, so a repeated Process call on the same genCtx starts again
// from zero.
genCtx.COIToDateBucket = 0;
genCtx.CVToDateBucket = 0;
genCtx.LoanBalanceToDateBucket = 0;
    genCtx.COIToDateArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.COIToDateArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
    genCtx.CVToDateArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.CVToDateArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
    genCtx.LoanInterestArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.LoanInterestArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
    genCtx.LoanBalanceArray = new List<Nullable<double>>(helper.ToInt(genCtx.IllusYears));
    genCtx.LoanBalanceArray.AddRange(Enumerable.Repeat((Nullable<double>)0, helper.ToInt(genCtx.IllusYears)));
// Each pass carries LoanBalanceToDateBucket, COIToDateBucket and CVToDateBucket forward into the
// next year. The year's values are then stored at the same index in the four result lists.
for (  genCtx.ACME_CV_Loop_Indexer = 0; genCtx.ACME_CV_Loop_Indexer < genCtx.IllusYears; genCtx.ACME_CV_Loop_Indexer++  )
{
genCtx.ACME_CV_LoopIndex = genCtx.ACME_CV_Loop_Indexer;
genCtx.ThisTotalPremium = helper.ToDouble(helper.ItemAtIndex(genCtx.TotalModalInsurancePremiumArray, genCtx.ACME_CV_LoopIndex));
genCtx.ThisLoanAmount = helper.ToDouble(helper.ItemAtIndex(genCtx.LoanAmountArray, genCtx.ACME_CV_LoopIndex));
genCtx.ThisWithdrawalAmount = helper.ToDouble(helper.ItemAtIndex(genCtx.WithdrawalAmountArray, genCtx.ACME_CV_LoopIndex));
genCtx.ThisDepositAmount = helper.ToDouble(helper.ItemAtIndex(genCtx.DepositAmountArray, genCtx.ACME_CV_LoopIndex));
// Each year's premium is split into a 40% CV portion and a 60% COI portion.
genCtx.ThisCVPortion = genCtx.ThisTotalPremium * 0.4;
genCtx.ThisCOIPortion = genCtx.ThisTotalPremium * 0.6;
// Loans only accumulate in this loop. The balance is updated before the interest is computed, so
// the 6% interest is charged on the full balance, including this year's new loan.
genCtx.LoanBalanceToDateBucket = genCtx.LoanBalanceToDateBucket + genCtx.ThisLoanAmount;
genCtx.COIToDateBucket = genCtx.COIToDateBucket + genCtx.ThisCOIPortion;
genCtx.CVToDateBucket = genCtx.CVToDateBucket + genCtx.ThisCVPortion;
genCtx.ThisLoanInterest = genCtx.LoanBalanceToDateBucket * 0.06;
// Deposits are added, withdrawals, the new loan and the interest are subtracted, and the net grows
// by 3%. For example, with a premium of 1000 and no loans, year 0 gives 400 × 1.03 = 412. If year
// 1 then has a premium of 1000 and a loan of 100, the balance becomes 100 and the interest 6, so
// the bucket is (412 + 400 − 100 − 6) × 1.03 = 727.18.
genCtx.CVToDateBucket = (genCtx.CVToDateBucket + genCtx.ThisDepositAmount - genCtx.ThisWithdrawalAmount - genCtx.ThisLoanAmount - genCtx.ThisLoanInterest)*1.03;
genCtx.LoanBalanceArray[genCtx.ACME_CV_LoopIndex] = genCtx.LoanBalanceToDateBucket;
genCtx.LoanInterestArray[genCtx.ACME_CV_LoopIndex] = genCtx.ThisLoanInterest;
genCtx.COIToDateArray[genCtx.ACME_CV_LoopIndex] = genCtx.COIToDateBucket;
genCtx.CVToDateArray[genCtx.ACME_CV_LoopIndex] = genCtx.CVToDateBucket;
}
        // The six output blocks all follow the same pattern. Each validates its source with
        // CheckSameSize, resizes the Scenario1 list to the source count, then copies element by
        // element. If the check fails, an ArgumentException naming the source list is thrown.
        if (!helper.CheckSameSize(genCtx.CVToDateArray)) throw new System.ArgumentException("Exception occured in MathVariable genCtx.Scenario1_ACME_CashValueArray - the length of the arrays passed in is not consistent: genCtx.CVToDateArray");
        // The target is passed by ref, so the helper can replace the list stored in the genCtx
        // field.
        helper.Resize(ref genCtx.Scenario1_ACME_CashValueArray, genCtx.CVToDateArray.Count);
        for(int n = 0; n < genCtx.Scenario1_ACME_CashValueArray.Count; n++)
        {
        genCtx.Scenario1_ACME_CashValueArray[n] = (Nullable<double>)genCtx.CVToDateArray[n];
        }
        if (!helper.CheckSameSize(genCtx.LoanInterestArray)) throw new System.ArgumentException("Exception occured in MathVariable genCtx.Scenario1_ACME_LoanInterestArray - the length of the arrays passed in is not consistent: genCtx.LoanInterestArray");
        helper.Resize(ref genCtx.Scenario1_ACME_LoanInterestArray, genCtx.LoanInterestArray.Count);
        for(int n = 0; n < genCtx.Scenario1_ACME_LoanInterestArray.Count; n++)
        {
        genCtx.Scenario1_ACME_LoanInterestArray[n] = (Nullable<double>)genCtx.LoanInterestArray[n];
        }
        if (!helper.CheckSameSize(genCtx.LoanBalanceArray)) throw new System.ArgumentException("Exception occured in MathVariable genCtx.Scenario1_ACME_LoanBalanceArray - the length of the arrays passed in is not consistent: genCtx.LoanBalanceArray");
        helper.Resize(ref genCtx.Scenario1_ACME_LoanBalanceArray, genCtx.LoanBalanceArray.Count);
        for(int n = 0; n < genCtx.Scenario1_ACME_LoanBalanceArray.Count; n++)
        {
        genCtx.Scenario1_ACME_LoanBalanceArray[n] = (Nullable<double>)genCtx.LoanBalanceArray[n];
        }
        // The withdrawal, deposit and loan outputs are the schedules built from the transactions,
        // not projected values.
        if (!helper.CheckSameSize(genCtx.WithdrawalAmountArray)) throw new System.ArgumentException("Exception occured in MathVariable genCtx.Scenario1_ACME_WithdrawalAmountArray - the length of the arrays passed in is not consistent: genCtx.WithdrawalAmountArray");
        helper.Resize(ref genCtx.Scenario1_ACME_WithdrawalAmountArray, genCtx.WithdrawalAmountArray.Count);
        for(int n = 0; n < genCtx.Scenario1_ACME_WithdrawalAmountArray.Count; n++)
        {
        genCtx.Scenario1_ACME_WithdrawalAmountArray[n] = (Nullable<double>)genCtx.WithdrawalAmountArray[n];
        }
        if (!helper.CheckSameSize(genCtx.DepositAmountArray)) throw new System.ArgumentException("Exception occured in MathVariable genCtx.Scenario1_ACME_DepositAmountArray - the length of the arrays passed in is not consistent: genCtx.DepositAmountArray");
        helper.Resize(ref genCtx.Scenario1_ACME_DepositAmountArray, genCtx.DepositAmountArray.Count);
        for(int n = 0; n < genCtx.Scenario1_ACME_DepositAmountArray.Count; n++)
        {
        genCtx.Scenario1_ACME_DepositAmountArray[n] = (Nullable<double>)genCtx.DepositAmountArray[n];
        }
        if (!helper.CheckSameSize(genCtx.LoanAmountArray)) throw new System.ArgumentException("Exception occured in MathVariable genCtx.Scenario1_ACME_LoanAmountArray - the length of the arrays passed in is not consistent: genCtx.LoanAmountArray");
        helper.Resize(ref genCtx.Scenario1_ACME_LoanAmountArray, genCtx.LoanAmountArray.Count);
        for(int n = 0; n < genCtx.Scenario1_ACME_LoanAmountArray.Count; n++)
        {
        genCtx.Scenario1_ACME_LoanAmountArray[n] = (Nullable<double>)genCtx.LoanAmountArray[n];
        }
        }
    }
}
