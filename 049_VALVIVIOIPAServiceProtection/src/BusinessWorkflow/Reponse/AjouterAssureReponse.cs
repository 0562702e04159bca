/*
 * Returns the insured-coverage record produced by adding an insured.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse
{
    public class AjouterAssureReponse : IAjouterAssureReponse
    {
        public IPAInsuredCoverageEx IPAInsuredCoverageEx { get; set; }
    }
}
