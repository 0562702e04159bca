/*
 * Resolves the business card to show for a policy by going from the policy to its portfolio and
 * reading the card id stored on the portfolio. When the portfolio has a linked card, that card is
 * projected straight into BusinessCardInformation. When it has none, the lookup passes to
 * IGetDefaultBusinessCardHelper, using the current agent's id from ICurrentInformationService.
 * Both paths return the same DTO shape, and either can yield null.
 */
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Common;

namespace FendeVan.Core.Workflows.BusinessCards.Helpers
{
	[Bind]
	public class GetBusinessCardHelper : IGetBusinessCardHelper
	{
		//Members
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly ICurrentInformationService _currentInformationService;
		private readonly IGetDefaultBusinessCardHelper _getDefaultBusinessCardHelper;

		//Constructors
		public GetBusinessCardHelper(IFendeVanDbContextFactory dbContextFactory,
			ICurrentInformationService currentInformationService, IGetDefaultBusinessCardHelper getDefaultBusinessCardHelper)
		{
			_dbContextFactory = dbContextFactory;
			_currentInformationService = currentInformationService;
			_getDefaultBusinessCardHelper = getDefaultBusinessCardHelper;
		}

		/// <summary>
		/// Reads the policy and then the portfolio with FirstAsync, selecting only the id columns
		/// each step needs. A policy id, or a portfolio id, with no matching row throws
		/// InvalidOperationException instead of returning null.
		/// </summary>
		public async Task<BusinessCardInformation> GetBusinessCard(int policyId)
		{
			//Fields
			var dbContext = _dbContextFactory.Get(SchemaName.Main);

			//Get All The Data Needed
			var policyInformation = await dbContext.Policies.Select(p => new
			{
				p.PolicyId,
				p.PortfolioId
			}).FirstAsync(p => p.PolicyId == policyId);

			var portfolioInformation = await dbContext.Portfolios.Select(p => new
			{
				p.PortfolioId,
				p.BusinessCardId
			}).FirstAsync(p => p.PortfolioId == policyInformation.PortfolioId);

			// For example, policy 10 in portfolio 3, where portfolio 3 has a null BusinessCardId,
			// falls through to the default card of the current agent, not of an agent tied to the
			// policy.
			int? businessCardId = portfolioInformation.BusinessCardId;

			//Get The Business Card
			if (!businessCardId.HasValue)
			{
				//Get Current Agent
				var agentInformation = await _currentInformationService.GetCurrentAgent();

				//Get Default Card
				return await _getDefaultBusinessCardHelper.GetDefaultBusinessCard(agentInformation.AgentId);
			}

			//Get Linked Card
			return await dbContext.BusinessCards.Select(bc => new BusinessCardInformation
			{
				BusinessCardId = bc.BusinessCardId,
				AgentId = bc.AgentId,
				FirstName = bc.FirstName,
				LastName = bc.LastName,
				DefaultCard = bc.DefaultCard,
				Title = bc.Title,
				BusinessPhone = bc.BusinessPhone,
				BusinessPhoneExt = bc.BusinessPhoneExt,
				CellPhone = bc.CellPhone,
				Company = bc.Company,
				Email = bc.Email,
				Fax = bc.Fax,
				AddressLine1 = bc.AddressLine1,
				AddressLine2 = bc.AddressLine2,
				City = bc.City,
				Jurisdiction = bc.Jurisdiction,
				PostalCode = bc.PostalCode,
			}).FirstOrDefaultAsync(bc => bc.BusinessCardId == businessCardId.Value);
		}
	}
}
