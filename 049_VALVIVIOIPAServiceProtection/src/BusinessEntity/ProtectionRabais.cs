/*
 * Groups a protection id, its product family and the insureds attached to it.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity
{
    public class ProtectionRabais : IProtectionRabais
    {
        public ProtectionRabais()
        {
            // Assures starts as an empty list, so a new instance can be enumerated without a null
            // check.
            Assures = new List<IAssure>();
        }
        public int Id { get; set; }
        public IEnumerable<IAssure> Assures { get; set; }
        public PolicyProductType FamilleProduit { get; set; }
    }
}
