/*
 * Query asking for every IPAEntreprise attached to one policy. Its handler compares PoliceId with
 * IPA_PolicyId and returns the matches in an IPAEntreprisesQueryResponse.
 */
using System.Data.Entity;
using ShortBus;


using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries
{
    public class IPAEntreprisesQuery : IAsyncRequest<IPAEntreprisesQueryResponse>
    {
        /// <summary>
        /// Matched against IPAEntreprise.IPA_PolicyId; an id with no matches gives an empty list,
        /// not an error.
        /// </summary>
        public int PoliceId { get; set; }
    }
}
