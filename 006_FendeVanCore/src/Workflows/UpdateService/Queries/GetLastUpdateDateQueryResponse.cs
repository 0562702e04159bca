/*
 * Result holding the newest update date found; the nullable type allows an empty value.
 */
using FendeVan.Core.Models;
using System;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetLastUpdateDateQueryResponse
    {
        public DateTime? LastUpdateDate { get; set; }
    }
}
