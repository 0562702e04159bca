/*
 * Returns the last update date, which may be null when there is none.
 */
using System;

namespace FendeVan.Core.Engines.UpdateService.Responses
{
    public class GetLastUpdateDateResponse
    {
        public DateTime? LastUpdateDate { get; set; }
    }
}
