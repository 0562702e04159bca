/*
 * Query filters for binary document definitions that match a policy, a document key and a type,
 * with Pdf as the default type. Both methods return IQueryable, so each filter joins the query and
 * runs only when the query is enumerated.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Illustration.Extensions
{
    public static class BinaryDocumentDefsExtension
    {
        /// <summary>
        /// Projects each match to its bytes through BinaryDocumentData; the query can yield zero,
        /// one or several arrays.
        /// </summary>
        public static IQueryable<byte[]> FilterByDocumentKeyAndDocumentType(this IQueryable<BinaryDocumentDef> list, int policyId, string documentKey,
            BinaryDocumentType documentType = BinaryDocumentType.Pdf)
        {
            return list
                .Where(bdd => bdd.PolicyId == policyId && bdd.DocumentKey == documentKey && bdd.DocumentType == documentType)
                .Select(bdd => bdd.BinaryDocumentData.DocumentData);
        }

        /// <summary>
        /// Returns the matching definitions themselves instead of their bytes.
        /// </summary>
        public static IQueryable<BinaryDocumentDef> FilterDocumentData(this IQueryable<BinaryDocumentDef> list, int policyId, string documentKey,
            BinaryDocumentType documentType = BinaryDocumentType.Pdf)
        {
            return list
                .Where(bdd => bdd.PolicyId == policyId && bdd.DocumentKey == documentKey && bdd.DocumentType == documentType);
        }
    }
}
