/*
 * Loads a stored illustration calculation response for a policy, choosing among saved binary
 * documents by illustration level and recency, converts the bytes to a CalcResponse and caches it
 * per policy. GetAsync and Get follow the same path: query the documents, return null when none
 * exist, pick one via GetMostRecentDocumentData, convert, cache a non-null result with the level
 * actually found, and return it. Selection relies on IIllustrationLevelHierarchyHelper.Compare, so
 * a stored level can satisfy a request for a lower one. Conversion and caching failures surface as
 * a HelperException.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Extensions;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.Tools;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Tools = FendeVan.Core.Engines.Illustration.Responses.Tools.ResponseTools;
using FendeVan.Core.Engines.Illustration.Responses.Caches;
using FendeVan.Core.Workflows.Illustration.Common;

namespace FendeVan.Core.Workflows.Illustration.Queries.Helpers
{
    [Bind]
    public class GetIllustrationResponseHelper : IGetIllustrationResponseHelper
    {
        private readonly IIllustrationLevelHierarchyHelper _illustrationLevelHierarchyHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IResponseTools _responseTools;
        private readonly ICalcResponseCache _calcResponseCache;

        public GetIllustrationResponseHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IIllustrationLevelHierarchyHelper illustrationLevelHierarchyHelper,
            IResponseTools responseTools,
            ICalcResponseCache calcResponseCache)
        {
            _illustrationLevelHierarchyHelper = illustrationLevelHierarchyHelper;
            _dbContextFactory = dbContextFactory;
            _responseTools = responseTools;
            _calcResponseCache = calcResponseCache;
        }

        /// <summary>
        /// When inputDbContext is null, the factory's default context is queried instead.
        /// </summary>
        public async Task<CalcResponse> GetAsync(
            GetIllustrationResponseInformation information,
            IFendeVanDbContext inputDbContext = null)
        {
            // Include eagerly loads each definition's BinaryDocumentData in the same query, which
            // GetMostRecentDocumentData reads for its DocumentData bytes.
            List<BinaryDocumentDef> binaryDocumentList = await ((inputDbContext ?? _dbContextFactory.Get())
                .BinaryDocumentDefs.FilterDocumentData(information.PolicyId,
                                                       information.GetIllustrationResponseKey(),
                                                       BinaryDocumentType.IllustrationResponse))
                                                      .Include(x => x.BinaryDocumentData).ToListAsync();

            // No stored response yields null and leaves the cache untouched.
            if (!binaryDocumentList.Any())
            {
                return null;
            }

            string resultingIllustrationLevel;
            // The chosen document's level comes back through the out parameter and may differ from
            // the requested one, e.g. Scenario1Full when Scenario1FirstYearOnly was asked for.
            // Exceptions from this selection are outside the try and propagate unchanged.
            var calcResultBytes = GetMostRecentDocumentData(binaryDocumentList,
                                                  information.IllustrationLevel,
                                                  out resultingIllustrationLevel);

            try
            {
                var response = _responseTools.ConvertByteArrayToCalcResponse(calcResultBytes);
                if (response != null)
                {
                    // The cache entry holds the level actually found, not the one requested; a
                    // null conversion result is returned without being cached.
                    _calcResponseCache.Set(information.PolicyId,
                                           new IllustrationResponseQueryResponse
                                           {
                                               CalcResponse = response,
                                               IllustrationLevel = resultingIllustrationLevel,
                                               CalcResponseKey = information.IllustrationResponseKey
                                           });
                }

                return response;
            }
            catch (Exception)
            {
                // Any exception from conversion or from the cache write is replaced by a
                // HelperException carrying a fixed error message, so callers see one error type.
                throw new HelperException(new Message("IllustrationResponseQuery", MessageSeverity.Error,
                "ErrorGeneratingCalcResponse"));
            }
        }

        /// <summary>
        /// Blocking counterpart of GetAsync with the same query parameters, selection, caching and
        /// error handling.
        /// </summary>
        public CalcResponse Get(
            GetIllustrationResponseInformation information,
            IFendeVanDbContext inputDbContext = null)
        {
            List<BinaryDocumentDef> binaryDocumentList = (inputDbContext ?? _dbContextFactory.Get())
                .BinaryDocumentDefs.FilterDocumentData(information.PolicyId,
                                                       information.GetIllustrationResponseKey(),
                                                       BinaryDocumentType.IllustrationResponse)
                                                       .ToList();

            if (!binaryDocumentList.Any())
            {
                return null;
            }

            string resultingIllustrationLevel;
            var calcResultBytes = GetMostRecentDocumentData(binaryDocumentList,
                                                  information.IllustrationLevel,
                                                  out resultingIllustrationLevel);

            try
            {
                var response = _responseTools.ConvertByteArrayToCalcResponse(calcResultBytes);
                if (response != null)
                {
                    _calcResponseCache.Set(information.PolicyId,
                                           new IllustrationResponseQueryResponse
                                           {
                                               CalcResponse = response,
                                               IllustrationLevel = resultingIllustrationLevel,
                                               CalcResponseKey = information.IllustrationResponseKey
                                           });
                }

                return response;
            }
            catch (Exception)
            {
                throw new HelperException(new Message("IllustrationResponseQuery", MessageSeverity.Error,
                "ErrorGeneratingCalcResponse"));
            }
        }

        /// <summary>
        /// Picks which stored document to return; the list must be non-empty, which both callers
        /// check before calling.
        /// </summary>
        private byte[] GetMostRecentDocumentData(List<BinaryDocumentDef> binaryDocumentList, string illustrationLevel,
                                                 out string documentIllustrationLevel)
        {
            // A single document is returned whatever its level, even if it ranks below the
            // requested one.
            if (binaryDocumentList.Count == 1)
            {
                var binaryDocument = binaryDocumentList.First();
                documentIllustrationLevel = binaryDocument.IllustrationLevel;
                return binaryDocumentList.First().BinaryDocumentData.DocumentData;
            }

            // order list by ModifiedDate time descending
            var illustrationLevelsOrderedByDateDictionary = binaryDocumentList.Where(x => x.IllustrationLevel != null)
                .GroupBy(bdd => bdd.IllustrationLevel)
                .Select(group => group.OrderByDescending(bdd => bdd.ModifiedDate).First())
                .ToList().ToDictionary(binaryDocument => binaryDocument.IllustrationLevel,
                                       binaryDocument => binaryDocument.ModifiedDate ?? binaryDocument.CreatedDate.GetValueOrDefault());

            // The query above keeps one entry per non-null level, dated by that level's
            // latest-modified document (ModifiedDate, else CreatedDate, else DateTime.MinValue);
            // this sorts the levels newest first. Example: AllScenariosFull at day 3,
            // Scenario1Full at day 5 and Scenario1FirstYearOnly at day 1 give Scenario1Full,
            // AllScenariosFull, Scenario1FirstYearOnly.
            var illustrationLevelOrderedByDateList = illustrationLevelsOrderedByDateDictionary
                .OrderByDescending(dd => dd.Value).Select(dd => dd.Key).ToList();

            // Without a requested level the search is skipped and the newest level is used.
            if (!string.IsNullOrEmpty(illustrationLevel))
            {
                // Attempt to get the illustration level at or higher than the one we requested.
                var illustrationLevelOrderedByDate = illustrationLevelOrderedByDateList
                    .FirstOrDefault(x => _illustrationLevelHierarchyHelper.Compare(x, illustrationLevel) >= 0);

                // Traced with the list above: requesting AllScenariosFull, Compare gives -1 for
                // Scenario1Full and 0 for AllScenariosFull, so AllScenariosFull is chosen;
                // requesting Scenario1FirstYearOnly, Compare gives 1 for Scenario1Full, the
                // newest, which wins. If nothing ranks at or above the request, control falls
                // through to the fallback.
                if (illustrationLevelOrderedByDate != null)
                {
                    // Takes the first document in list order that carries the chosen level.
                    var documentDatum = binaryDocumentList.First(bd => bd.IllustrationLevel == illustrationLevelOrderedByDate);
                    documentIllustrationLevel = documentDatum.IllustrationLevel;
                    return documentDatum.BinaryDocumentData.DocumentData;
                }
            }

            // fall back to the most recent if a valid result is not found.
            var binaryDocumentDef = binaryDocumentList
                .First(bd => bd.IllustrationLevel == illustrationLevelOrderedByDateList.FirstOrDefault());

            // Fallback: the newest level, even if it ranks lower than requested. When every
            // document has a null level the ordered list is empty, FirstOrDefault gives null, and
            // the first null-level document is returned.
            documentIllustrationLevel = binaryDocumentDef.IllustrationLevel;
            return binaryDocumentDef.BinaryDocumentData.DocumentData;
        }
    }
}
