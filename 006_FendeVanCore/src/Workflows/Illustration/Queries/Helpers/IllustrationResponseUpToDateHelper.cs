/*
 * Decides whether a policy's stored official illustration response can be reused. UpToDate and
 * UpToDateAsync read the policy's CalcResultsAreUpToDate flag and combine it with
 * IllustrationResponseExists, which checks the newest stored response document against the
 * requested illustration level. Both entry points accept an optional database context so a caller
 * can run the check inside its own context; otherwise one is taken from the factory. The async
 * variant awaits only the flag query, and the document check runs synchronously on the same
 * context.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Extensions;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    [Bind]
    public class IllustrationResponseUpToDateHelper : IIllustrationResponseUpToDateHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IIllustrationResponseExistsHelper _illustrationResponseExistsHelper;
        private readonly IIllustrationLevelHierarchyHelper _illustrationLevelHierarchyHelper;

        public IllustrationResponseUpToDateHelper(IFendeVanDbContextFactory dbContextFactory, IIllustrationResponseExistsHelper illustrationResponseExistsHelper,
                                                  IIllustrationLevelHierarchyHelper illustrationLevelHierarchyHelper)
        {
            _dbContextFactory = dbContextFactory;
            _illustrationResponseExistsHelper = illustrationResponseExistsHelper;
            _illustrationLevelHierarchyHelper = illustrationLevelHierarchyHelper;
        }

        /// <summary>
        /// Returns true only when both conditions hold. If no policy has the given PolicyId,
        /// FirstOrDefault on the projected bool yields false, so the result is false.
        /// </summary>
        public bool UpToDate(IllustrationResponseInformation information, IFendeVanDbContext inputDbContext = null)
        {
            var dbContext = inputDbContext ?? _dbContextFactory.Get();
            var calcResultsAreUpToDate = dbContext.Policies.Where(p => p.PolicyId == information.PolicyId).Select(p => p.CalcResultsAreUpToDate).FirstOrDefault();

            var illustrationResponseExists = IllustrationResponseExists(information, dbContext);
            return (calcResultsAreUpToDate && illustrationResponseExists);
        }

        public async Task<bool> UpToDateAsync(IllustrationResponseInformation information, IFendeVanDbContext inputDbContext = null)
        {
            var dbContext = inputDbContext ?? _dbContextFactory.Get();
            var calcResultsAreUpToDate = await dbContext.Policies.Where(p => p.PolicyId == information.PolicyId)
                                                        .Select(p => p.CalcResultsAreUpToDate)
                                                        .FirstOrDefaultAsync();

            var illustrationResponseExists = IllustrationResponseExists(information,dbContext);
            return (calcResultsAreUpToDate && illustrationResponseExists);
        }

        private bool IllustrationResponseExists(IllustrationResponseInformation information, IFendeVanDbContext dbContext)
        {
            // Among the matching official illustration response documents, the newest by
            // ModifiedDate decides. Its IllustrationLevel is null when no such document exists.
            var lastIllustrationResponseIllustrationLevel = dbContext.BinaryDocumentDefs.FilterDocumentData(information.PolicyId, information.GetIllustrationResponseKey(), BinaryDocumentType.OfficialIllustrationResponse)
                .OrderByDescending(dd => dd.ModifiedDate)
                .Select(bdd => bdd.IllustrationLevel)
                .FirstOrDefault();

            // A null level means there is no stored response, which gives false. Otherwise the
            // stored level counts only when Compare(stored, requested) is zero or positive.
            if (lastIllustrationResponseIllustrationLevel != null && _illustrationLevelHierarchyHelper.Compare(lastIllustrationResponseIllustrationLevel, information.IllustrationLevel) >= 0)
            {
                return true;
            }
            return false;
        }


    }

}
