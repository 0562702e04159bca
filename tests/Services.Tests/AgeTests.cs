using System;
using VALVIVIO.IPA.Service.Client.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 030's age to the nearest birthday, through the workflow as its Ninject module binds it.
    /// </summary>
    public class AgeTests
    {
        private readonly IAge _age = new Age(new VALVIVIO.IPA.Service.Client.BusinessComponent.Age());

        [Theory]
        [InlineData("1980-01-10", "2020-08-20", 41)]  // seven months past the birthday: rounds up
        [InlineData("1980-01-15", "2020-07-15", 40)]  // exactly six months, day not begun: stays
        [InlineData("1980-01-15", "2020-07-16", 41)]  // six months and one day: rounds up
        public void RoundsToTheNearestBirthday(string naissance, string reference, int attendu)
        {
            Assert.Equal(attendu, _age.CalculerAgePlusProcheAnniversaire(DateTime.Parse(naissance), DateTime.Parse(reference)));
        }

        [Fact]
        public void MissingBirthDate_IsRefused()
        {
            Assert.Throws<ServiceException>(() => _age.CalculerAgePlusProcheAnniversaire(null, new DateTime(2020, 1, 1)));
        }
    }
}
