using System;
using AutoMapper;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using Xunit;

namespace Core.Tests
{
    public class AutoMapperConfigurationTests
    {
        /// <summary>
        /// The maps the desktop registers at start: a stored transaction shown in ages gives its
        /// start age, and its order code starts with the premium group.
        /// </summary>
        [Fact]
        public void Transaction_maps_to_its_screen_form()
        {
            AutoMapperConfiguration.Configure();
            var transaction = new Transaction { Unit = TransactionUnit.Age, StartAge = 45, TransactionType = TransactionType.PremiumAmount, CaseTransactionId = 7 };

            var information = Mapper.Map<Transaction, TransactionInformation>(transaction);

            Assert.Equal(45, information.StartAge);
            Assert.StartsWith("10", information.OrderCode);
        }

        /// <summary>
        /// A case transaction shown in years whose annuitant has no birth date yet has no start
        /// age (null, as its start year is), instead of throwing.
        /// </summary>
        [Fact]
        public void Case_transaction_in_years_has_no_start_age_without_a_birth_date()
        {
            var annuity = new Annuity();
            var insured = new Insured { Participant = new Participant { HasDateOfBirth = true } };
            var link = new InsuredAnnuity { Annuity = annuity, Insured = insured };
            annuity.InsuredAnnuities.Add(link);
            insured.InsuredAnnuities.Add(link);
            var caseTransaction = new CaseTransaction { Unit = CaseTransactionUnit.Year, StartYear = 2030, EndYear = 2040, Annuity = annuity };

            Assert.Null(caseTransaction.GetStartAge());
            Assert.Null(caseTransaction.GetEndAge());
        }

        /// <summary>
        /// A transaction whose annuitant has no birth date yet has no start age when shown in
        /// years, and no start year when entered in ages (null), instead of throwing.
        /// </summary>
        [Fact]
        public void Transactions_have_no_start_age_or_year_without_a_birth_date()
        {
            var annuity = new Annuity();
            var insured = new Insured { Participant = new Participant { HasDateOfBirth = true } };
            var link = new InsuredAnnuity { Annuity = annuity, Insured = insured };
            annuity.InsuredAnnuities.Add(link);
            insured.InsuredAnnuities.Add(link);
            var transaction = new Transaction { Unit = TransactionUnit.Year, StartYear = 2030, EndYear = 2040, Annuity = annuity };
            var information = new TransactionInformation { Unit = TransactionUnit.Age, StartAge = 65, EndAge = 75 };

            Assert.Null(transaction.GetStartAge());
            Assert.Null(transaction.GetEndAge());
            Assert.Null(information.GetStartYear(annuity));
            Assert.Null(information.GetEndYear(annuity));
        }

        /// <summary>
        /// An insured with a stated age and no birth date is born that many years before the
        /// policy's effective date, whatever month the case was created in.
        /// </summary>
        [Fact]
        public void Insured_with_a_stated_age_is_born_that_many_years_before_the_effective_date()
        {
            var insured = new Insured
            {
                Participant = new Participant { HasDateOfBirth = false, Age = 40 },
                Policy = new Policy { EffectiveDate = new DateTime(2020, 6, 15), Portfolio = new Portfolio { CreatedDate = new DateTime(2020, 1, 10) } }
            };

            Assert.Equal(new DateTime(1980, 6, 15), insured.CalculatedDateOfBirth());
        }
    }
}
