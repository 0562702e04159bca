/*
 * Answers an IPAParticipantsExQuery by loading the participants of one portfolio, ordered by
 * ParticipantId, into ParticipantInformation items. It then derives two owner flags from how many
 * items have IsOwner set to true. The async path reads through Insureds and returns one item per
 * insured row, including its InsuredId and middle name. The synchronous path reads
 * IPAParticipantEx directly and leaves Initiale and InsuredId null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using System.Data.Entity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;
using FendeVan.Core.Infrastructure.Interceptors;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Queries
{
	public class IPAParticipantsExQueryHandler : IAsyncRequestHandler<IPAParticipantsExQuery, IPAParticipantsExQueryResponse>, IRequestHandler<IPAParticipantsExQuery, IPAParticipantsExQueryResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IMediator _mediator;

		public IPAParticipantsExQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
		{
			this._dbContextFactory = dbContextFactory;
			this._mediator = mediator;
		}
		[Logging]
		public virtual async Task<IPAParticipantsExQueryResponse> HandleAsync(IPAParticipantsExQuery query)
		{
			var response = new IPAParticipantsExQueryResponse {Participants = new List<ParticipantInformation>()};
			// The factory must return an IPAFendeVanDbContext; with any other type the as-cast
			// yields null and the query below throws.
			var ctxExtArgs = _dbContextFactory.Get(SchemaName.DefaultSchemaName) as IPAFendeVanDbContext;

			// Include loads each insured's Participant, and the cast to IPAParticipantEx supplies
			// the IsOwner flag.
			response.Participants = await (from i in ctxExtArgs.Insureds.Include(p => p.Participant)
									  where i.Participant.PortfolioId == query.PortfolioId
									  orderby i.ParticipantId
									  select new ParticipantInformation
									  {
										  ParticipantId = i.ParticipantId,
										  FirstName = i.Participant.FirstName,
										  LastName = i.Participant.LastName,
										  Initiale = i.Participant.MiddleName,
										  PortefolioId = i.Participant.PortfolioId,
										  Age = i.Participant.Age,
										  BirthDate = i.Participant.DateOfBirth,
										  IsOwner = (i.Participant as IPAParticipantEx).IPA_EstPreneur,
										  InsuredId = i.InsuredId,
									  }).ToListAsync();
			// True only with four or more owners: three owners gives 3 > 3, which is false. A null
			// IsOwner counts as not an owner.
			response.OwnerMaxReached = (response.Participants.Where(i => i.IsOwner == true).Count() > 3) ? true : false;
			// True as soon as one participant is an owner, so an empty portfolio yields false for
			// both flags.
			response.OwnerMinReached = (response.Participants.Where(i => i.IsOwner == true).Count() > 0) ? true : false;
			return response;
		}

		/// <summary>
		/// Synchronous counterpart for IRequestHandler, using the same portfolio filter, ordering
		/// and owner thresholds as HandleAsync.
		/// </summary>
		public virtual IPAParticipantsExQueryResponse Handle(IPAParticipantsExQuery query)
		{
			var response = new IPAParticipantsExQueryResponse {Participants = new List<ParticipantInformation>()};
			var ctxExtArgs = _dbContextFactory.Get(SchemaName.DefaultSchemaName) as IPAFendeVanDbContext;

			response.Participants = (from i in ctxExtArgs.IPAParticipantEx
									  where i.PortfolioId == query.PortfolioId
									  orderby i.ParticipantId
									  select new ParticipantInformation
									  {
										  ParticipantId = i.ParticipantId,
										  FirstName = i.FirstName,
										  LastName = i.LastName,
										  PortefolioId = i.PortfolioId,
										  Age = i.Age,
										  BirthDate = i.DateOfBirth,
										  IsOwner = i.IPA_EstPreneur,
									  }).ToList();
			response.OwnerMaxReached = (response.Participants.Where(i => i.IsOwner == true).Count() > 3) ? true : false;
			response.OwnerMinReached = (response.Participants.Where(i => i.IsOwner == true).Count() > 0) ? true : false;
			return response;
		}
	}
}
