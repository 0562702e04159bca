/*
 * Two rider lists: the available ones as option info records and the applicable ones as ACORD2
 * product entries; neither is initialized.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ObtenirAvenantsReponse
    {
        public List<CovOptionsInfo> AvenantsDisponibles { get; set; }
        public List<CovOptionProduct> AvenantsApplicables { get; set; }
    }
}
