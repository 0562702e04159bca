/*
 * Answers questions about an annuity's case transactions and maps an income unit to the name of a
 * response variable. ClassHasMoney copies each transaction into a light information record and
 * asks whether any premium or transfer lands money in the given class. The overload that takes
 * information records lets callers test records without an annuity entity. The HasTransactionClass
 * checks look at either end of a transaction, and one of them also requires a given type.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Common;

namespace FendeVan.Core.Workflows.CaseTransactions.Extensions
{
    public static class AnnuityCaseTransactionExtensions
    {
        /// <summary>
        /// Copies only TransactionType, Source and Destination, the three fields the overload below
        /// reads, so entities and information records are judged by one rule.
        /// </summary>
        public static bool ClassHasMoney(this Annuity annuityEntity, CaseTransactionClass caseTransactionClass)
        {
            IEnumerable<AnnuityCaseTransactionInformation> caseTransactions =
                    annuityEntity.CaseTransactions.Select(
                        x =>
                        new AnnuityCaseTransactionInformation
                            {
                                TransactionType = x.TransactionType,
                                Source = x.Source,
                                Destination = x.Destination
                            });


            return ClassHasMoney(caseTransactions, caseTransactionClass);
        }

        /// <summary>
        /// True when at least one PremiumAmount or Transfer has a Destination equal to the class.
        /// Source is ignored, so a transfer out of the class does not count, a null Destination
        /// never matches, and an empty sequence gives false.
        /// </summary>
        public static bool ClassHasMoney(IEnumerable<AnnuityCaseTransactionInformation> caseTransactions, CaseTransactionClass caseTransactionClass)
        {
            return caseTransactions.Any(
                annuityCaseTransactionInformation =>
                (annuityCaseTransactionInformation.TransactionType == CaseTransactionType.PremiumAmount ||
                 annuityCaseTransactionInformation.TransactionType == CaseTransactionType.Transfer) &&
                annuityCaseTransactionInformation.Destination.HasValue &&
                annuityCaseTransactionInformation.Destination.Value == caseTransactionClass);
        }

        /// <summary>
        /// Age and Year share the projection-line variable, and the two depletion units that
        /// involve the estate class share one name. A null unit or any other value gives an empty
        /// string.
        /// </summary>
        public static string GetElectIncomeAmountCalcResponseVariable(this CaseTransactionUnit? caseTransactionUnit)
        {
            switch (caseTransactionUnit)
            {
                case CaseTransactionUnit.Age:
                case CaseTransactionUnit.Year:
                    return "OUTPUT_Pension_SliderProjectionLineArray";

                case CaseTransactionUnit.InvestmentClassIsDepleted:
                    return "OUTPUT_InvDepleated_ProjectedGI";

                case CaseTransactionUnit.InvestmentAndEstateClassesAreDepleted:
                    return "OUTPUT_EstateDepleated_ProjectedGI";

                case CaseTransactionUnit.EstateClassIsDepleted:
                    return "OUTPUT_EstateDepleated_ProjectedGI";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Matches the class on either side, whatever the transaction type; a null Destination
        /// compares unequal, so only a set value can match there.
        /// </summary>
        public static bool HasTransactionClass(
            this Annuity annuityEntity, 
            CaseTransactionClass caseTransactionClass)
        {
            return annuityEntity.CaseTransactions.Any(
                ct => ct.Source == caseTransactionClass || ct.Destination == caseTransactionClass);
        }

        /// <summary>
        /// Like HasTransactionClass, but the transaction must also have the given type. For
        /// example, a Transfer from InvestmentClass matches (Transfer, InvestmentClass) but not
        /// (PremiumAmount, InvestmentClass).
        /// </summary>
        public static bool HasTransactionClassForTransactionType(
            this Annuity annuityEntity, 
            CaseTransactionType caseTransactionType,
            CaseTransactionClass caseTransactionClass)
        {
            return annuityEntity.CaseTransactions.Any(
                ct => ct.TransactionType == caseTransactionType && (ct.Source == caseTransactionClass || ct.Destination == caseTransactionClass));
        }
    }
}
