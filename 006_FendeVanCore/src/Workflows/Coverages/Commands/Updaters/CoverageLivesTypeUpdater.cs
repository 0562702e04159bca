/*
 * Changes whether a coverage covers one life or two, keeping its joint insured link in step. The
 * field value maps to a lives type, and an unchanged type returns early. A move to Single first
 * runs the insured coverage option cleaner. Then every joint insured row of the coverage is
 * deleted in the database, and for a joint type one other available insured is linked as joint.
 * The new type is set last.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
    [Bind("CoverageLivesType")]
    [Bind("CoverageType")]
    public class CoverageLivesTypeUpdater : ICoverageFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CoverageLivesTypeUpdater(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var newCoverageLivesType = GetValue(command.FieldValue);
            // Returning here skips the delete and re-link, so resending the current type changes
            // nothing.
            if (newCoverageLivesType == coverageToUpdate.CoverageLivesType)
                return new CoverageUpdaterInformation();

            if (newCoverageLivesType == CoverageLivesType.Single)
            {
                var cleanCoverageOptionsHelper = _fendeVanKernel.Get<ICleanInsuredCovOptionsHelper>();
                await cleanCoverageOptionsHelper.Clean(dbContext, command, null);
            }

            // DeleteAsync from Z.EntityFramework.Plus runs as one database delete without loading
            // rows, so joint rows already in InsuredCoverages stay in memory.
            await dbContext.InsuredCoverages
                .Where(c => c.CoverageId == command.EntityId && c.InsuredType == InsuredType.Joint)
                .DeleteAsync();

            if (newCoverageLivesType != CoverageLivesType.Single)
            {
                // The candidate must differ from the first linked insured and may not appear in
                // any non-joint link. Joint links are ignored because their rows were just
                // deleted. First requires at least one insured link. Example: primary A with joint
                // B, changing type "2" to "3": B passes this filter if it comes first, so its old
                // row is added back.
                var newInsured = coverageToUpdate.Policy.Insureds.AsQueryable()
                    .FilterByAvailableInsuredsForCoverages()
                    .FirstOrDefault(i => i.InsuredId != coverageToUpdate.InsuredCoverages.First().InsuredId
                                         && coverageToUpdate.InsuredCoverages.All(ic => ic.InsuredType == InsuredType.Joint || ic.InsuredId != i.InsuredId));
                // The bulk delete left the old joint row tracked; when its insured is picked again,
                // that row is inserted again, since adding a second row with its key fails.
                var oldJoint = newInsured == null ? null : coverageToUpdate.InsuredCoverages
                    .FirstOrDefault(ic => ic.InsuredType == InsuredType.Joint && ic.InsuredId == newInsured.InsuredId);
                if (oldJoint != null)
                {
                    dbContext.Entry(oldJoint).State = EntityState.Added;
                }
                else if (newInsured != null)
                {
                    var insuredCoverage = new InsuredCoverage
                    {
                        InsuredType = InsuredType.Joint,
                        CoverageId = coverageToUpdate.CoverageId,
                        InsuredId = newInsured.InsuredId
                    };

                    dbContext.InsuredCoverages.Add(insuredCoverage);
                }
            }

            // Set after the link work, so the early return above compares against the old type.
            coverageToUpdate.CoverageLivesType = newCoverageLivesType;

            return new CoverageUpdaterInformation
            {
                NotificationRuleSet = new List<string> {"Coverage_Duration"}
            };
        }

        /// <summary>
        /// "1", "2", "3" and "20" map to types, and anything else means Single. An unknown value on
        /// a joint coverage therefore removes its joint link.
        /// </summary>
        private CoverageLivesType GetValue(string fieldValue)
        {
            switch (fieldValue)
            {
                case "1":
                    return CoverageLivesType.Single;
                case "2":
                    return CoverageLivesType.JointFirstToDie;
                case "3":
                    return CoverageLivesType.JointLastToDie;
                case "20":
                    return CoverageLivesType.JointLastToDiePaidFirstDeath;
                default:
                    return CoverageLivesType.Single;
            }
        }
    }
}
