using AutoMapper;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Transactions.Common;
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
    }
}
