/*
 * Options for a protection, split into applicable ACORD2 product entries and option info records;
 * both are unset by default.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ObtenirOptionsReponse
    {
        public IEnumerable<CovOptionProduct> OptionsApplicables { get; set; }
        public IEnumerable<CovOptionsInfo> Options { get; set; }
    }
}
