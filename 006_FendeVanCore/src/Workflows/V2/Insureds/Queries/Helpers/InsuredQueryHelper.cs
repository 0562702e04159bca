/*
 * Loads one insured by id, either as a mapped InsuredInformation or as a projection the caller
 * chooses. Both methods use the context they are given, or one from the factory for the default
 * schema when it is null. Both throw a HelperException carrying InsuredNotFound when no row
 * matches. The first method eager-loads the participant and role code rows, maps the entity, and
 * then fills the two members the mapper ignores.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.Insureds.Mappers;
using FendeVan.Core.Workflows.V2.Participants.Mappers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using Ninject;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using V1Insured = FendeVan.Core.Models.Insured;
using V2Insured = FendeVan.Core.Workflows.V2.Insureds.Common.InsuredInformation;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers
{
    [Bind]
    public class InsuredQueryHelper : IInsuredQueryHelper
    {
        // Private Members
        // ##################################
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IInsuredsMapper _insuredsMapper;
        private readonly IParticipantsMapper _participantsMapper;

        // Constructor
        // ##################################
        public InsuredQueryHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IInsuredsMapper insuredsMapper,
            IParticipantsMapper participantsMapper)
        {
            _dbContextFactory = dbContextFactory;
            _insuredsMapper = insuredsMapper;
            _participantsMapper = participantsMapper;
        }

        [Logging]
        public async Task<V2Insured> Get(int insuredId, IFendeVanDbContext dbContext = null)
        {
            // Passing a context lets the read run on the caller's own context; null falls back to
            // the factory.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Default);

            var insuredEntity = await dbContext.Insureds
                .Where(i => i.InsuredId == insuredId)
                .Include(i => i.Participant)
                .Include(i => i.InsuredRoleCodeTypes)
                .FirstOrDefaultAsync();

            // FirstOrDefaultAsync returns null when no insured has this id.
            if (insuredEntity == null)
            {
                throw new HelperException(new Message(
                    "ErrorQueryingInsuredEntity",
                    MessageSeverity.Error,
                    "InsuredNotFound"));
            }

            var insuredInformation = _insuredsMapper.MapToInsuredInformation(insuredEntity);
            // The V1-to-V2 map ignores ParticipantInformation and RoleTypeCodes, so they are set
            // here from the rows loaded by the Include calls.
            insuredInformation.ParticipantInformation = _participantsMapper.MapToParticipantInformation(insuredEntity.Participant);
            insuredInformation.RoleTypeCodes = insuredEntity.InsuredRoleCodeTypes.Select(x => x.RoleCodeType).ToList();

            return insuredInformation;
        }

        [Logging]
        public async Task<T> Get<T>(int insuredId, Expression<Func<V1Insured, T>> selectExp, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Default);

            // selectExp becomes part of the database query, so it may only use members EF can
            // translate.
            var result = await dbContext.Insureds
                .Where(i => i.InsuredId == insuredId)
                .Include(i => i.Participant)
                .Select(selectExp)
				.FirstOrDefaultAsync();

            // For a value-type T this comparison is always false, so a missing insured yields
            // default(T), for example 0 when T is int, instead of the exception.
            if (result == null)
            {
                throw new HelperException(new Message(
                    "ErrorQueryingInsuredEntity",
                    MessageSeverity.Error,
                    "InsuredNotFound"));
            }

            return result;
        }
    }
}
