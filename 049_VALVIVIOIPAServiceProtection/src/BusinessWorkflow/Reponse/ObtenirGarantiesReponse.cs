/*
 * Returns applicable coverage option products as a sequence alongside a list of option info
 * entries.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse
{
    public class ObtenirGarantiesReponse : IObtenirGarantiesReponse
    {
        public IEnumerable<CovOptionProduct> ApplicableCovOptions { get; set; }
        public List<CovOptionsInfo> CovOptions { get; set; }
    }
}
