using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Commands.Updaters;
using FendeVan.Core.Workflows.Insureds.Common;
using Ninject;
using Xunit;
using IClient = VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient;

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

        /// <summary>
        /// The clients tab's insured, as the site's kernel adds and changes it (the core's
        /// CreateInsuredCommand and UpdateInsuredCommand take these): a new insured is a client of
        /// the platform's defaults numbered after the policy's, not an owner; made a smoker by his
        /// status (the page's field and value, through the site's mapper) he takes the IPA smokers'
        /// class, so the client service still lists the policy's clients.
        /// </summary>
        [Fact]
        public async Task Insured_added_on_the_clients_tab_is_an_ipa_client_and_keeps_an_ipa_class()
        {
            Common.Logging.LogManager.Adapter = new Common.Logging.Simple.NoOpLoggerFactoryAdapter();
            SiteCatalog.Make();
            HttpContext.Current = null;
            AutoMapperConfiguration.Configure();
            var kernel = NinjectWebCommon.GetKernel();
            var policy = new IPAPolicyEx
            {
                Portfolio = new IPAPortfolioEx { Agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "C" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } },
                PolicyProductCode = "1037400001", EffectiveDate = DateTime.Today, PaymentMode = (int)PaymentMode.Monthly, InsuredsCounter = 1
            };
            policy.Insureds.Add(new Insured { InsuredType = InsuredType.Amprunteur, UwClass = UnderwritingClassType.RegularIndividualNonSmoker,
                Participant = new IPAParticipantEx { Portfolio = policy.Portfolio, FirstName = "Luc", LastName = "Roy", HasDateOfBirth = true, DateOfBirth = DateTime.Today.AddYears(-40) } });
            var context = kernel.Get<IFendeVanDbContextFactory>().Get();
            context.Policies.Add(policy);
            context.SaveChanges();

            var assure = await kernel.Get<ICreateInsuredHelper>().Create(policy, context, null);
            var statut = Mapper.Map<FieldChangeInputModel, UpdateInsuredCommand>(new FieldChangeInputModel { PolicyId = policy.PolicyId, EntityId = assure.InsuredId, FieldName = "item_Statut", FieldValue = "2" });
            await kernel.Get<FendeVan.Shared.Infrastructure.Ninject.IFendeVanKernel>().Get<IInsuredFieldUpdater>(statut.FieldName).Update(statut, assure, context, new InsuredUpdaterInformation());
            context.SaveChanges();

            Assert.Equal("Client2", assure.Participant.LastName);
            Assert.False(((IPAParticipantEx)assure.Participant).IPA_EstPreneur);
            var client = kernel.Get<IClient>().ObtenirClients(policy.PolicyId).Single(c => c.InsuredId == assure.InsuredId);
            Assert.True(client.EstFumeur);
            Assert.Equal(FendeVan.Clients.Quanedor.Core.Types.Enums.IPAUnderwritingClassType.FumeurReguliers, client.classePreferentiel);
        }

        /// <summary>
        /// An insured's type (a byte enum, a tinyint column) is saved and read back through the IPA
        /// context, as the clients tab and the summary read it.
        /// </summary>
        [Fact]
        public void Insured_type_is_saved_and_read_back_through_the_ipa_context()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var context = (IIPAFendeVanDbContext)NinjectWebCommon.GetKernel().Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA);
            var portfolio = new IPAPortfolioEx { Agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            var policy = new IPAPolicyEx { Portfolio = portfolio, PolicyProductCode = "1037400001", EffectiveDate = DateTime.Today, PaymentMode = (int)PaymentMode.Monthly };
            policy.Insureds.Add(new Insured { InsuredType = InsuredType.TitulaireOption, Participant = new IPAParticipantEx { Portfolio = portfolio, FirstName = "Anne", LastName = "Roy" } });
            context.Policies.Add(policy);
            context.SaveChanges();

            Assert.Equal(InsuredType.TitulaireOption, context.Insureds.AsNoTracking().Single(i => i.PolicyId == policy.PolicyId).InsuredType);
        }

        /// <summary>
        /// The web's protection service changes a coverage's insured named by the id it is given,
        /// which the insured object (here a bare one, its own id unset) need not carry.
        /// </summary>
        [Fact]
        public async Task Insured_of_a_coverage_is_changed_by_the_id_given_to_the_protection_service()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var context = (IIPAFendeVanDbContext)NinjectWebCommon.GetKernel().Get<IFendeVanDbContextFactory>().Get(SchemaName.IPA);
            var portfolio = new IPAPortfolioEx { Agent = new IPAAgentEx { IPA_ReseauId = 1, Code = "P" + Guid.NewGuid().ToString("N").Substring(0, 8), CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            var policy = new IPAPolicyEx { Portfolio = portfolio, PolicyProductCode = "1037400001", EffectiveDate = DateTime.Today, PaymentMode = (int)PaymentMode.Monthly };
            var insured = new Insured { Policy = policy, Participant = new IPAParticipantEx { Portfolio = portfolio, FirstName = "Anne", LastName = "Roy" } };
            var protection = new IPACoverageEx { CoverageType = CoverageType.Coverage, ProductCode = (CoverageProductCode)1037411010, CoverageLivesType = CoverageLivesType.Individual };
            protection.InsuredCoverages.Add(new IPAInsuredCoverageEx { Insured = insured, Coverage = protection });
            policy.Insureds.Add(insured);
            policy.Coverages.Add(protection);
            context.Policies.Add(policy);
            context.SaveChanges();
            FendeVan.Clients.Quanedor.Web.Services.IProtection service = new FendeVan.Clients.Quanedor.Web.Services.Protection();

            var reponse = await service.ModifierAssure(policy.PolicyId, protection.CoverageId, insured.InsuredId, new VALVIVIO.IPA.Service.Protection.BusinessEntity.Assure());

            Assert.True(reponse.EstSucces);
        }
    }
}
