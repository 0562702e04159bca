/*
 * Looks up an agent's default business card, which is the first card row whose AgentId matches and
 * whose DefaultCard flag is set, and copies it into the BusinessCardInformation DTO.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Common;

namespace FendeVan.Core.Workflows.BusinessCards.Helpers
{
	[Bind]
	public class GetDefaultBusinessCardHelper : IGetDefaultBusinessCardHelper
	{
		//Members
		private readonly IFendeVanDbContextFactory _dbContextFactory;

		//Constructors
		public GetDefaultBusinessCardHelper(IFendeVanDbContextFactory dbContextFactory)
		{
			_dbContextFactory = dbContextFactory;
		}

		//Methods
		public async Task<BusinessCardInformation> GetDefaultBusinessCard(int agentId)
		{
			BusinessCard businessCard = await _dbContextFactory.Get(SchemaName.Main)
				.BusinessCards.FirstOrDefaultAsync(b => b.AgentId == agentId && b.DefaultCard);

			// An agent with no default card yields null rather than an exception, and
			// GetBusinessCard hands that null straight back to its caller.
			if (businessCard == null)
			{
				return null;
			}

			// Copies each field, matching the projection in GetBusinessCard, so both lookup paths
			// return the same DTO and callers get a plain object rather than the entity read from
			// the context.
			return new BusinessCardInformation
			{
				BusinessCardId = businessCard.BusinessCardId,
				AgentId = businessCard.AgentId,
				FirstName = businessCard.FirstName,
				LastName = businessCard.LastName,
				DefaultCard = businessCard.DefaultCard,
				Title = businessCard.Title,
				BusinessPhone = businessCard.BusinessPhone,
				BusinessPhoneExt = businessCard.BusinessPhoneExt,
				CellPhone = businessCard.CellPhone,
				Company = businessCard.Company,
				Email = businessCard.Email,
				AddressLine1 = businessCard.AddressLine1,
				AddressLine2 = businessCard.AddressLine2,
				City = businessCard.City,
				PostalCode = businessCard.PostalCode,
				Jurisdiction = businessCard.Jurisdiction,
				Fax = businessCard.Fax
			};
		}
	}
}
