/*
 * Reads the insureds of a policy, optionally narrowed to those that hold every role code type in a
 * given list. One overload loads the entities with their participant and role rows and maps each
 * one to InsuredInformation. The generic overload instead projects each insured through a
 * caller-supplied expression inside the query. Both use the caller's context when given, otherwise
 * a dbo-schema one from the factory.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.Insureds.Common;
using FendeVan.Core.Workflows.V2.Insureds.Mappers;
using FendeVan.Core.Workflows.V2.Participants.Mappers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers
{
    [Bind(null)]
    public class InsuredsQueryHelper : IInsuredsQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IInsuredsMapper _insuredsMapper;
        private readonly IParticipantsMapper _participantsMapper;

        public InsuredsQueryHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IInsuredsMapper insuredsMapper,
            IParticipantsMapper participantsMapper)
        {
            _dbContextFactory = dbContextFactory;
            _insuredsMapper = insuredsMapper;
            _participantsMapper = participantsMapper;
        }

        public async Task<List<InsuredInformation>> Get(int policyId, List<RoleCodeType> roleCodeTypeList = null, IFendeVanDbContext dbContext = null)
        {
            var insuredInformation = new InsuredInformation();
            var insuredInformationList = new List<InsuredInformation>();
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.dbo);

            // Participant and role rows are eagerly included because the mapping loop reads both
            // after the query has run.
            var query = dbContext.Insureds.Include(i => i.Participant).Include(i => i.InsuredRoleCodeTypes).Where(i => i.PolicyId == policyId);
            if (roleCodeTypeList != null)
            {
                // Keeps an insured only if each listed code appears among its roles. For example,
                // the list {A, B} keeps an insured holding {A, B, C} but not one holding only {A}.
                // An empty list keeps every insured, and null skips the filter.
                query = query.Where(i => roleCodeTypeList.All(x => i.InsuredRoleCodeTypes.Select(p => p.RoleCodeType).Any(y => y == x)));
            }
            var insuredEntities = await query.ToListAsync();

            foreach (var insured in insuredEntities)
            {
                // The mapper builds the base object first, then the participant and role codes are
                // assigned over it, so these later assignments replace whatever the mapper set in
                // those two properties.
                insuredInformation = _insuredsMapper.MapToInsuredInformation(insured);
                insuredInformation.ParticipantInformation = _participantsMapper.MapToParticipantInformation(insured.Participant);
                insuredInformation.RoleTypeCodes = insured.InsuredRoleCodeTypes.Select(x => x.RoleCodeType).ToList();
                insuredInformationList.Add(insuredInformation);
            }

            return insuredInformationList;
        }

        /// <summary>
        /// The projection is translated into the query and run by the database, so selectExp must
        /// be an expression Entity Framework can translate. The role filter behaves the same as in
        /// the overload above.
        /// </summary>
        public async Task<List<T>> Get<T>(int policyId, Expression<System.Func<Core.Models.Insured, T>> selectExp, List<RoleCodeType> roleCodeTypeList = null, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.dbo);

            // Role rows are not included here, because the filter refers to them only inside the
            // query and the projection selects whatever it needs.
            var query = dbContext.Insureds.Include(i => i.Participant).Where(i => i.PolicyId == policyId);
            if (roleCodeTypeList != null)
            {
                query = query.Where(i => roleCodeTypeList.All(x => i.InsuredRoleCodeTypes.Select(p => p.RoleCodeType).Any(y => y == x)));
            }

            return await query.Select(selectExp).ToListAsync();
        }
    }
}
