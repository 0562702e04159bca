/*
 * Loads one insured by id, with its Participant, and turns it into InsuredInformation by sending a
 * one-element list through the list helper. A single insured therefore gets the same enrichment as
 * a list query. A context supplied by the caller is used when given; otherwise one is created from
 * the factory for the configured schema. A missing insured raises HelperException rather than
 * returning null.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Insureds.Queries.Helpers
{
    [Bind]
    public class InsuredQueryHelper : IInsuredQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public InsuredQueryHelper(
            IFendeVanKernel fendeVanKernel,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<InsuredInformation> Get(int insuredId, IFendeVanDbContext dbContext = null)
        {
            // Reusing the caller's context keeps the metadata lookup in the list helper on the
            // same context as this query.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Value);

            // Including Participant is required because the mapper reads the name, birth date and
            // gender fields from it.
            var insured = await dbContext.Insureds.Where(i => i.InsuredId == insuredId)
                                             .Include(i => i.Participant)
                                             .FirstOrDefaultAsync();
            if (insured == null)
            {
                throw new HelperException(new Message("ErrorQueryingInsuredEntity", MessageSeverity.Error,
                                                      "InsuredNotFound"));
            }

            // The list helper is resolved from the kernel on each call and receives the same
            // context that loaded the insured.
            var insuredInformation = await _fendeVanKernel.Get<IGetInsuredInformationListHelper>()
                                                                   .GetInsuredInformationList(new List<Insured> {insured},
                                                                                              dbContext);

            // The list helper returns one entry per input, so this is the entry for the insured
            // found above.
            return insuredInformation.FirstOrDefault();
        }
    }
}
