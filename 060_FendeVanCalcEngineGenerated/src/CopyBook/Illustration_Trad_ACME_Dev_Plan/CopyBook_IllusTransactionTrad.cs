/*
 * Turns the transactions of the policy's first illustration request into a per-year loan schedule,
 * a goal payment and face-solving settings on genCtx. Two lists sized to IllusYears are
 * zero-filled first; then each transaction is read by property name and routed by its PrimaryType
 * and SecondaryType codes. Transactions are handled in list order, so a later one overwrites year
 * slots and values set by an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_IllusTransactionTrad : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper h = FendeVan.Engine.Library.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();

            genCtx.True = h.ToInt(1);

            //CONSTRUCT MEMBERS
            genCtx.IllusLoan = new List<double?>(h.ToInt(genCtx.IllusYears));
            genCtx.IllusLoanIncreasePercent = new List<double?>(h.ToInt(genCtx.IllusYears));

            //INITIALIZE MEMBERS
            genCtx.IllusLoan.AddRange(Enumerable.Repeat((double?)0, h.ToInt(genCtx.IllusYears)));
            genCtx.IllusLoanIncreasePercent.AddRange(Enumerable.Repeat((double?)0, h.ToInt(genCtx.IllusYears)));
            genCtx.GoalPayment = h.ToDouble(0);

            // First throws InvalidOperationException if the policy has no illustration request,
            // and the cast throws if that request is not a BaseIllustrationRequestDcl.
            genCtx.Tx = ((FendeVan.Engine.Library.Dcl.BaseIllustrationRequestDcl)(illusCtx.Policy.IllustrationRequests.First())).IllustrationTransactions;
            for (genCtx.Tx_Indexer = 0; genCtx.Tx_Indexer < genCtx.Tx.Count; genCtx.Tx_Indexer++)
            {
                genCtx.TxObject = genCtx.Tx[genCtx.Tx_Indexer];

                genCtx.TxStart = h.ConvertToDateTime(h.GetProperty(genCtx.TxObject, "StartDate"));
                genCtx.TxEnd = h.ConvertToDateTime(h.GetProperty(genCtx.TxObject, "EndDate"));
                // With no end date the transaction covers only its start year, so TxEndYear equals
                // TxStartYear and the loan loop below runs zero times.
                if (h.IsEmpty(genCtx.TxEnd))
                {
                    genCtx.TxEnd = genCtx.TxStart;
                }
                genCtx.TxStartYear = h.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.TxStart);
                genCtx.TxEndYear = h.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.TxEnd);
                genCtx.TxAmount = h.ToDouble(h.GetProperty(genCtx.TxObject, "Amount"));
                genCtx.TxIncreasePct = h.ToDouble(h.GetProperty(genCtx.TxObject, "IncreasePercent"));
                genCtx.TxPrimary = Convert.ToString(h.GetProperty(genCtx.TxObject, "PrimaryType"));
                genCtx.TxSecondary = Convert.ToString(h.GetProperty(genCtx.TxObject, "SecondaryType"));

                if (genCtx.TxPrimary == "3"
                    || genCtx.TxPrimary == "3"
                    )
                {
                    if (genCtx.TxSecondary == "30"
                        && genCtx.TxStartYear == 0
                        )
                    {
                        genCtx.GoalPayment = genCtx.TxAmount;
                        // A zero amount becomes 1, so a matching transaction of 0 leaves
                        // GoalPayment at 1 rather than at its reset value of 0.
                        if ((genCtx.GoalPayment == 0) == true)
                        {
                            genCtx.GoalPayment = h.ToDouble(1);
                        }
                    }
                }

                if (genCtx.TxPrimary == "5")
                {
                    // Reset for each transaction so that only secondary types 53 and 56 reach the
                    // schedule. The percent arrives as a whole number, so 5 becomes 0.05 at the
                    // division below.
                    genCtx.LoanAmount = 0;
                    if (genCtx.TxSecondary == "53"
                        || genCtx.TxSecondary == "56"
                        )
                    {
                        genCtx.LoanAmount = genCtx.TxAmount;
                        genCtx.LoanIncreasePctOverride = genCtx.TxIncreasePct / 100;
                    }
                    if ((genCtx.LoanAmount > 0) == true)
                    {
                        genCtx.LoanFirstYear = h.ToInteger(genCtx.TxStartYear);
                        // The end year is exclusive: start 2 and end 5 fill slots 2, 3 and 4, and
                        // an end before the start gives no iterations.
                        genCtx.LoanReviseYears = genCtx.TxEndYear - genCtx.TxStartYear;
                        for (genCtx.LoanRevise_Indexer = 0; genCtx.LoanRevise_Indexer < genCtx.LoanReviseYears; genCtx.LoanRevise_Indexer++)
                        {
                            genCtx.LoanReviseCounter = genCtx.LoanRevise_Indexer;
                            genCtx.LoanOverrides = genCtx.TxStartYear + genCtx.LoanReviseCounter;

                            // Years at or past IllusYears are skipped, which keeps the indexed
                            // writes inside the zero-filled lists.
                            if ((genCtx.LoanOverrides < genCtx.IllusYears) == true)
                            {
                                if ((genCtx.LoanIncreasePctOverride > 0
                                    && genCtx.LoanAmount > 0
                                    && genCtx.LoanReviseCounter != 0
                                    ) == true)
                                {
                                    genCtx.LoanOverride = genCtx.LoanAmount * (1 + genCtx.LoanIncreasePctOverride);
                                }
                                // The first year of the range gets no percent written: with start
                                // 2, end 5 and 0.05, slots 3 and 4 get 0.05 and slot 2 is left as
                                // it was.
                                if ((genCtx.LoanIncreasePctOverride > 0
                                    && genCtx.LoanReviseCounter != 0
                                    ) == true)
                                {
                                    genCtx.IllusLoanIncreasePercent[genCtx.LoanOverrides] = genCtx.LoanIncreasePctOverride;
                                }
                                genCtx.IllusLoan[genCtx.LoanOverrides] = genCtx.LoanAmount;
                            }
                        }
                    }
                }

                if (genCtx.TxPrimary == "7")
                {
                    // If several transactions match, BaseFace and both flags come from the last
                    // one.
                    if (genCtx.TxSecondary == "137")
                    {
                        genCtx.SolvingForFace = genCtx.False;
                        genCtx.SolvingForSpecifiedAmt = genCtx.True;
                        genCtx.BaseFace = genCtx.TxAmount;
                    }
                }
            }
        }
    }
}
