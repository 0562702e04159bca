/*
 * Expands a grouping CoverageLivesType value into the specific lives types it stands for. A value
 * that is not a grouping comes back on its own, and every call returns a new list.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Common.Helpers
{
    [Bind((string)null)]
    public class ApplicableCoverageLivesTypesHelper : IApplicableCoverageLivesTypesHelper
    {
        public List<CoverageLivesType> Retrieve(CoverageLivesType coverageLivesType)
        {
            // Both expands to all four specific types, including Single.
            if (coverageLivesType == CoverageLivesType.Both)
            {
                return new List<CoverageLivesType>
                {
                    CoverageLivesType.Single,
                    CoverageLivesType.JointFirstToDie,
                    CoverageLivesType.JointLastToDie,
                    CoverageLivesType.JointLastToDiePaidFirstDeath
                };
            }

            // BothJoints gives the same set as Both, but without Single.
            if (coverageLivesType == CoverageLivesType.BothJoints)
            {
                return new List<CoverageLivesType>
                {
                    CoverageLivesType.JointFirstToDie,
                    CoverageLivesType.JointLastToDie,
                    CoverageLivesType.JointLastToDiePaidFirstDeath
                };
            }

            // Like BothJoints, but this set also leaves out JointLastToDiePaidFirstDeath.
            if (coverageLivesType == CoverageLivesType.BothJointsWithoutPaidFirstDeath)
            {
                return new List<CoverageLivesType>
                {
                    CoverageLivesType.JointFirstToDie,
                    CoverageLivesType.JointLastToDie
                };
            }

            // Any other value, including an already specific one, is wrapped alone. For example,
            // Single gives [Single].
            return new List<CoverageLivesType> {coverageLivesType};
        }
    }
}
