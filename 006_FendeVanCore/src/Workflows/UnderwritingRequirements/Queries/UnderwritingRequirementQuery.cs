/*
 * Finds the underwriting requirement conditions whose age, amount, product and smoker rules fit
 * the query, and returns their ids together with all requirements attached to them. Both handler
 * methods build the same filter through GetQuery and then gather results the same way, one
 * awaiting the database and one blocking on it. The returned response always carries initialised
 * lists, so no match yields empty lists rather than null.
 */
namespace FendeVan.Core.Workflows.UnderwritingRequirements.Queries
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;

    using FendeVan.Core.Models;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Messages;
    using FendeVan.Core.Workflows.Common.Responses;

    using log4net;
    using ShortBus;

    /// <summary>
    /// Implements both the async and the synchronous request interfaces so it can be dispatched to
    /// either HandleAsync or Handle.
    /// </summary>
    public class UnderwritingRequirementQuery : IAsyncRequest<UnderwritingRequirementQueryResponse>, IRequest<UnderwritingRequirementQueryResponse>
    {
        public int Age { get; set; }

        public decimal Amount { get; set; }

        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [smoker].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [smoker]; otherwise, <c>false</c>.
        /// </value>
        public bool Smoker { get; set; }
    }

    [Bind()]
    public class UnderwritingRequirementQueryHandler : IAsyncRequestHandler<UnderwritingRequirementQuery, UnderwritingRequirementQueryResponse>, IRequestHandler<UnderwritingRequirementQuery, UnderwritingRequirementQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// The logger is named after the declaring type, found by reflection when the handler is
        /// constructed.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public UnderwritingRequirementQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// A null bound on a condition means that side is open. Age limits are inclusive on both
        /// ends, while amount uses an inclusive start and an exclusive end: with Amount 100000, a
        /// condition with StartAmount 100000 matches but one with EndAmount 100000 does not.
        /// Product code must match exactly, and a null Smoker matches smokers and non-smokers
        /// alike.
        /// </summary>
        private IQueryable<UnderwritingRequirementCondition> GetQuery(UnderwritingRequirementQuery query)
        {
            var queryable = _dbContextFactory.Get().UnderwritingRequirementConditions.Where(uwc =>
            (uwc.StartAge == null || uwc.StartAge <= query.Age) &&
            (uwc.EndAge == null || uwc.EndAge >= query.Age) &&
            (uwc.StartAmount == null || uwc.StartAmount <= query.Amount) &&
            (uwc.EndAmount == null || uwc.EndAmount > query.Amount) &&
            uwc.ProductCode == query.ProductCode &&
            (uwc.Smoker == null ||
            (uwc.Smoker == query.Smoker)));

            return queryable;
        }

        [Logging]
        public virtual async Task<UnderwritingRequirementQueryResponse> HandleAsync(UnderwritingRequirementQuery query)
        {
            UnderwritingRequirementQueryResponse response = new UnderwritingRequirementQueryResponse();

            var result = await this.GetQuery(query).ToListAsync();

            // Condition ids keep the order of the loaded rows. Requirements from every matching
            // condition are concatenated, so a requirement linked to two matching conditions
            // appears twice.
            response.UnderwritingRequirementConditionId = result.Select(urc => urc.UnderwritingRequirementConditionId).ToList();
            foreach (var underwritingRequirementCondition in result)
            {
                response.UnderwritingRequirements.AddRange(underwritingRequirementCondition.UnderwritingRequirements.ToList());
            }

            if (response.UnderwritingRequirements.Count < 0)
            {
                response.Messages.Add(new Message("Error Reading UnderwritingCondition", MessageSeverity.Critical));
                _log.Error("No underwriting Requirement condition found");

                return response;
            }

            return response;
        }

        /// <summary>
        /// Synchronous twin of HandleAsync; a change to how one of them builds the response needs
        /// the same change in the other.
        /// </summary>
        [Logging]
        public virtual UnderwritingRequirementQueryResponse Handle(UnderwritingRequirementQuery query)
        {
            UnderwritingRequirementQueryResponse response = new UnderwritingRequirementQueryResponse();

            var result = this.GetQuery(query).ToList();

            response.UnderwritingRequirementConditionId = result.Select(urc => urc.UnderwritingRequirementConditionId).ToList();
            foreach (var underwritingRequirementCondition in result)
            {
                response.UnderwritingRequirements.AddRange(underwritingRequirementCondition.UnderwritingRequirements.ToList());
            }

            if (response.UnderwritingRequirements.Count < 0)
            {
                response.Messages.Add(new Message("Error Reading UnderwritingCondition", MessageSeverity.Critical));
                _log.Error("No underwriting Requirement condition found");

                return response;
            }

            return response;
        }
    }
}
