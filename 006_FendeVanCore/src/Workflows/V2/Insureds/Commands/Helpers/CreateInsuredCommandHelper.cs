/*
 * Creates an insured for a policy and links it to a set of role code types in one save. The policy
 * must exist, or a HelperException is thrown before anything is added. The insured is either
 * mapped from the supplied InsuredInformation and its participant, or built by the default-values
 * helper when no information is supplied. The insured and each role row are added to one context
 * and written by a single SaveChangesAsync, after which the database-generated id is read back.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.V2.Insureds.Common;
using FendeVan.Core.Workflows.V2.Insureds.Mappers;
using FendeVan.Core.Workflows.V2.Participants.Mappers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    [Bind(null)]
    public class CreateInsuredCommandHelper : ICreateInsuredCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICreateInsuredCommandHandlerHelper _createInsuredCommandHandlerHelper;
        private readonly IInsuredsMapper _insuredsMapper;
        private readonly IParticipantsMapper _participantsMapper;

        public CreateInsuredCommandHelper(
            IFendeVanDbContextFactory dbContextFactory,
            ICreateInsuredCommandHandlerHelper createInsuredCommandHandlerHelper,
            IInsuredsMapper insuredsMapper,
            IParticipantsMapper participantsMapper)
        {
            _dbContextFactory = dbContextFactory;
            _createInsuredCommandHandlerHelper = createInsuredCommandHandlerHelper;
            _insuredsMapper = insuredsMapper;
            _participantsMapper = participantsMapper;
        }

        [Logging]
        public async Task<int> Create(int policyId, InsuredInformation insuredInformation, List<RoleCodeType> roleCodeTypes, IFendeVanDbContext dbContext = null)
        {
            // When the caller provides a context, every add and the save below happen on it.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.dbo);

            // The policy entity itself, not just its id, is needed by the default-values path
            // below.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == policyId);
            if (policy == null)
            {
                // The message is carried to the caller inside HelperException, and nothing has
                // been added to the context at this point.
                var message = new Message("ErrorSavingInsuredEntity", MessageSeverity.Error, "NullPolicyProduct");
                var helperException = new HelperException(message);
                throw helperException;
            }

            Core.Models.Insured insuredEntity;
            if (insuredInformation != null)
            {
                insuredEntity = _insuredsMapper.MapToInsured(insuredInformation);
                // The participant is mapped separately from the same InsuredInformation and
                // attached by navigation, so it is inserted in the same save as the insured.
                insuredEntity.Participant = _participantsMapper.MapToParticipant(insuredInformation.ParticipantInformation);
            }
            else
            {
                // Used only when no insured information was supplied. The default insured is built
                // asynchronously from the loaded policy.
                insuredEntity = await _createInsuredCommandHandlerHelper.CreateInsuredWithDefaultValues(policy, true);
            }
           
            dbContext.Insureds.Add(insuredEntity);
            // Each role row references the insured object rather than an id, because the id does
            // not exist until the save. A repeated code in the list gives repeated rows, and an
            // empty list gives none.
            foreach(var roleCodeType in roleCodeTypes)
            {
                var insuredRoleCodeTypeEntity = new InsuredRoleCodeType
                {
                    RoleCodeType = roleCodeType,
                    Insured = insuredEntity,
                };

                dbContext.InsuredRoleCodeTypes.Add(insuredRoleCodeTypeEntity);
            }

            await dbContext.SaveChangesAsync();

            // Read after the save, once Entity Framework has filled in the generated key.
            return insuredEntity.InsuredId;
        }
    }
}
