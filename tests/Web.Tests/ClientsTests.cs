using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.Insureds.Common;
using Xunit;

namespace Web.Tests
{
    public class ClientsTests
    {
        /// <summary>
        /// ClientsController.AjouterClient shows the insured that CreateInsuredCommand answers
        /// (an InsuredInformation) as a client row, through the site's AutoMapper configuration.
        /// </summary>
        [Fact]
        public void Created_insured_maps_to_its_client_row()
        {
            AutoMapperConfiguration.Configure();

            var client = Mapper.Map<ClientViewModel>(new InsuredInformation { InsuredId = 12, LastName = "Roy", FirstName = "Anne", Gender = "F", Age = 40 });

            Assert.Equal(12, client.ClientId);
            Assert.Equal("Roy", client.Nom);
            Assert.Equal(FendeVan.Clients.Quanedor.Web.Types.UIEnums.Sexe.F, client.Sexe);
        }
    }
}
