/*
 * Reads the first illustration request's transactions and turns them into per-year illustration
 * inputs held on the shared GeneratedContext. Process first resets the loan schedules to
 * IllusYears zero entries and the goal payment to zero. It then walks the transactions in order,
 * reading each one's dates, amount, increase percent and type codes by property name. Depending on
 * the primary and secondary codes, a transaction sets the goal payment, writes a loan amount into
 * the year slots it covers, or switches the solve mode to specified amount with a base face. Later
 * transactions overwrite what earlier ones wrote for the same field or year, and IllusYears and
 * IllustrationStartDate must already be set on the context.
 */
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure;
using System;
using System.Linq;
using System.Collections.Generic;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_IllusTransactionTrad : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();

            #region Initialize  User
            genCtx.True = ai.ToInt(1);

            // Capacity plus AddRange gives exactly IllusYears entries, one per illustration year
            // indexed from 0, so the index writes below have slots to fill.
            genCtx.IllusLoan = new List<double?>(ai.ToInt(genCtx.IllusYears));
            genCtx.IllusLoan.AddRange(Enumerable.Repeat<double?>(0.0, ai.ToInt(genCtx.IllusYears)));

            genCtx.IllusLoanIncreasePercent = new List<double?>(ai.ToInt(genCtx.IllusYears));
            genCtx.IllusLoanIncreasePercent.AddRange(Enumerable.Repeat<double?>(0.0, ai.ToInt(genCtx.IllusYears)));

            genCtx.GoalPayment = ai.ToDouble(0);
            #endregion

            // Only the first request is read, and the cast requires it to be a
            // BaseIllustrationRequestDcl.
            genCtx.Tx = ((BaseIllustrationRequestDcl)(illusCtx.Policy.IllustrationRequests.First())).IllustrationTransactions;
            genCtx.Tx_Indexer = 0;
            while (genCtx.Tx_Indexer < genCtx.Tx.Count)
            {
                genCtx.TxObject = genCtx.Tx[genCtx.Tx_Indexer];
                genCtx.TxStart = ai.ConvertToDateTime(ai.GetProperty(genCtx.TxObject, "StartDate"));
                genCtx.TxEnd = ai.ConvertToDateTime(ai.GetProperty(genCtx.TxObject, "EndDate"));

                // A transaction without an end date is treated as a single point in time, so its
                // year span below is zero.
                if( ai.IsEmpty( genCtx.TxEnd ) )
                {
                    genCtx.TxEnd = genCtx.TxStart;
                }

                // Year offsets are counted from the illustration start, so a transaction starting
                // in the first illustration year gets 0.
                genCtx.TxStartYear = ai.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.TxStart);
                genCtx.TxEndYear = ai.YearsDiffOf(genCtx.IllustrationStartDate, genCtx.TxEnd);
                genCtx.TxAmount = ai.ToDouble(ai.GetProperty(genCtx.TxObject, "Amount"));
                genCtx.TxIncreasePct = ai.ToDouble(ai.GetProperty(genCtx.TxObject, "IncreasePercent"));
                genCtx.TxPrimary = Convert.ToString(ai.GetProperty(genCtx.TxObject, "PrimaryType"));
                genCtx.TxSecondary = Convert.ToString(ai.GetProperty(genCtx.TxObject, "SecondaryType"));
                
                #region TxPrimary Internals  User
                // Premium Payment
                if(  ( genCtx.TxPrimary == "3" ) || ( genCtx.TxPrimary == "3" ) )
                {
                    // Level Target Premium payable for 10 years
                    if(  (genCtx.TxSecondary == "30" ) && ( genCtx.TxStartYear == 0 ) )
                    {
                        genCtx.GoalPayment = genCtx.TxAmount;
                        // A zero amount becomes 1, which keeps GoalPayment nonzero once a matching
                        // level premium transaction has been seen.
                        if(  (genCtx.GoalPayment == 0.0 ) )
                        {
                            genCtx.GoalPayment = ai.ToDouble( 1 );
                        }
                    }
                }

                // ACME Internal Loan
                if(  genCtx.TxPrimary == "5" )
                {
                    // dev note: ignoring pay back internal loan.
                    genCtx.LoanAmount = 0.0;
                    // Only codes 53 and 56 set a loan; any other secondary code leaves LoanAmount
                    // at the 0 set above, so the schedule block is skipped.
                    if(  (genCtx.TxSecondary == "53" ) || (genCtx.TxSecondary == "56" ) )
                    {
                        genCtx.LoanAmount = genCtx.TxAmount;
                        // The percent is turned into a fraction, so 5 becomes 0.05.
                        genCtx.LoanIncreasePctOverride = genCtx.TxIncreasePct / 100.0;
                    }
                    if(  genCtx.LoanAmount > 0.0 )
                    {
                        genCtx.LoanFirstYear = ai.ToInteger( genCtx.TxStartYear );
                        // The end year is exclusive: a transaction from year 2 to year 5 covers
                        // years 2, 3 and 4, and one with equal years covers none.
                        genCtx.LoanReviseYears = ( genCtx.TxEndYear ) - ( genCtx.TxStartYear ) ;
                        genCtx.LoanRevise_Indexer = 0;
                        while (genCtx.LoanRevise_Indexer < genCtx.LoanReviseYears)
                        {
                            genCtx.LoanReviseCounter = genCtx.LoanRevise_Indexer;
                            genCtx.LoanOverrides = ( genCtx.TxStartYear  ) + ( genCtx.LoanReviseCounter ) ;
                            // Years past the illustration are dropped; with IllusYears 4, the
                            // example above writes only years 2 and 3.
                            if(  (genCtx.LoanOverrides ) < ( genCtx.IllusYears ) )
                            {
                                if(  ( genCtx.LoanIncreasePctOverride  ) > 0.0 )
                                {
                                    if(  ( genCtx.LoanAmount  ) > 0.0 )
                                    {
                                        if(  ( genCtx.LoanReviseCounter  ) != 0 )
                                        {
                                            // With an amount of 1000 and 0.05 this stores 1050,
                                            // one year's growth, on the context; the schedule
                                            // written below does not use it.
                                            genCtx.LoanOverride = ( genCtx.LoanAmount ) * ( ( 1.0 ) + ( genCtx.LoanIncreasePctOverride ) ) ;
                                        }
                                    }
                                }
                                if(  ( genCtx.LoanIncreasePctOverride  ) > 0.0 )
                                {
                                    // The first covered year keeps its percent of 0 and only the
                                    // following years get the increase, so in the example year 3
                                    // gets 0.05 and year 2 stays 0.
                                    if(  ( genCtx.LoanReviseCounter  ) != 0 )
                                    {
                                        genCtx.IllusLoanIncreasePercent[genCtx.LoanOverrides] = genCtx.LoanIncreasePctOverride;
                                    }
                                }
                                // Every covered year gets the same base amount, so any growth is
                                // carried by the percent schedule alone.
                                genCtx.IllusLoan[genCtx.LoanOverrides] = genCtx.LoanAmount;
                            }
                                genCtx.LoanRevise_Indexer = genCtx.LoanRevise_Indexer + 1;
                        }
                    }
                }
                #endregion TxPrimary Internals  User

                #region TxSecondary Internals  User
                if(  genCtx.TxPrimary == "7" )
                {
                    if(  genCtx.TxSecondary == "137" )
                    {
                        // Specified-amount solving replaces face solving, and the transaction
                        // amount becomes the base face.
                        genCtx.SolvingForFace = genCtx.False;
                        genCtx.SolvingForSpecifiedAmt = genCtx.True;
                        genCtx.BaseFace = genCtx.TxAmount; 
                    }
                }
                #endregion TxSecondary Internals  User
                
            // Advancing here, outside all type branches, moves on even when a transaction matches
            // no code.
            genCtx.Tx_Indexer = genCtx.Tx_Indexer + 1;
            }
        }
    }
}
