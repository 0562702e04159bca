/*
 * Treats two insured coverages as equal when their insured ids and coverage ids both match, so
 * sets and distinct queries keep one entry per pair.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Infrastructure.Comparers
{
    public class InsuredCoverageComparer : IEqualityComparer<InsuredCoverage>
    {
        public bool Equals(InsuredCoverage x, InsuredCoverage y)
        {
            return x.InsuredId == y.InsuredId && x.CoverageId == y.CoverageId;
        }

        public int GetHashCode(InsuredCoverage obj)
        {
            if (obj == null)
                return 0;
            // Joins both ids with an underscore, so ids 5 and 12 hash "5_12", the same for any two
            // entries Equals matches.
            return (obj.InsuredId.ToString() + "_" + obj.CoverageId.ToString()).GetHashCode();
        }
    }
}
