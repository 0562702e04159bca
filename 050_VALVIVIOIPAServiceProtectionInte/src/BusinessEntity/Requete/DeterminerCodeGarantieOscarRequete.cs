/*
 * Coverage entity and regime text from which an Oscar guarantee code is determined.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class DeterminerCodeGarantieOscarRequete
    {
        public IPACoverageEx Protection { get; set; }

        public string Regime { get; set; }
    }
}
