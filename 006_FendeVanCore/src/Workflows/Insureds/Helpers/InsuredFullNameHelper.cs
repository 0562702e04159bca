/*
 * Builds a display name for one insured from its participant's first and last names, read from the
 * illustration schema and passed through Truncate(15).
 */
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    [Bind]
    public class InsuredFullNameHelper : IInsuredFullNameHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredFullNameHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public string GetFullName(int insuredId)
        {
            // First throws if no insured has this id.
            var nameQuery = _dbContextFactory.Get(SchemaName.Illustration).Insureds
                .Where(i => i.InsuredId == insuredId)
                .Select(insured => new
                {
                    insured.Participant.FirstName,
                    insured.Participant.LastName
                }).First();

            // Null name parts become empty strings, and TrimEnd drops the trailing space when the
            // last name is empty, so "Ann " becomes "Ann".
            return $"{(nameQuery.FirstName ?? string.Empty)} {(nameQuery.LastName ?? string.Empty)}".TrimEnd().Truncate(15);
        }
    }
}
