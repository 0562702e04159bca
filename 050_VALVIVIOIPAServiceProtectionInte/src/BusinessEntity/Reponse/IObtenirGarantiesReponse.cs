/*
 * Pairs a mutable List of CovOptionsInfo with a read-only IEnumerable of applicable
 * CovOptionProduct entries; the two types come from different namespaces.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;

using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface IObtenirGarantiesReponse
    {
        List<CovOptionsInfo> CovOptions { get; set; }
        IEnumerable<CovOptionProduct> ApplicableCovOptions { get; set; }
    }
}
