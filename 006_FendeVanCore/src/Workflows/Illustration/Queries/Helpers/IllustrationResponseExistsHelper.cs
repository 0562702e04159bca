/*
 * Answers whether a stored illustration response for a policy meets a requested illustration
 * level, in sync and async forms. Both read only the IllustrationLevel of matching response
 * documents and return true at the first level that Compare ranks equal to or above the request,
 * and false if none does or no documents match.
 */
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Extensions;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System;
using System.Linq;
using System.Threading.Tasks;
using Tools = FendeVan.Core.Engines.Illustration.Responses.Tools.ResponseTools;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    [Bind]
    public class IllustrationResponseExistsHelper : IIllustrationResponseExistsHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IIllustrationLevelHierarchyHelper _illustrationLevelHierarchyHelper;

        public IllustrationResponseExistsHelper(IFendeVanDbContextFactory dbContextFactory,
            IIllustrationLevelHierarchyHelper illustrationLevelHierarchyHelper)
        {
            _dbContextFactory = dbContextFactory;
            _illustrationLevelHierarchyHelper = illustrationLevelHierarchyHelper;
        }

        /// <summary>
        /// Example: stored levels Scenario1FirstYearOnly and Scenario1Full with a request for
        /// Scenario1FirstYearOnly return true on the first, where Compare gives 0; a request for
        /// AllScenariosFull returns false, since Compare gives -1 for both.
        /// </summary>
        public bool Exists(IllustrationResponseInformation information, IFendeVanDbContext inputDbContext = null)
        {
            var illustrationLevelPropertyValues = (inputDbContext ?? _dbContextFactory.Get())
                .BinaryDocumentDefs.FilterDocumentData(information.PolicyId,
                                                       information.GetIllustrationResponseKey(),
                                                       BinaryDocumentType.IllustrationResponse)
                                                       .Select(bdd => bdd.IllustrationLevel).ToList();

            foreach (var illustrationLevel in illustrationLevelPropertyValues)
            {
                // Compare returns 1 when either level is null or empty, so a document without a
                // level, or a request without one, counts as a match whenever any document is
                // found.
                if(_illustrationLevelHierarchyHelper.Compare(illustrationLevel, information.IllustrationLevel) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        public async Task<bool> ExistsAsync(IllustrationResponseInformation information,
            IFendeVanDbContext inputDbContext = null)
        {
            // Same filter as Exists, with only the level column fetched and awaited through
            // ToListAsync.
            var illustrationLevelPropertyList = await ((inputDbContext ?? _dbContextFactory.Get())
                .BinaryDocumentDefs.FilterDocumentData(information.PolicyId,
                                                       information.GetIllustrationResponseKey(),
                                                       BinaryDocumentType.IllustrationResponse)
                                                       .Select(bdd => bdd.IllustrationLevel)).ToListAsync();

            foreach (var illustrationLevel in illustrationLevelPropertyList)
            {
                if (_illustrationLevelHierarchyHelper.Compare(illustrationLevel, information.IllustrationLevel) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
