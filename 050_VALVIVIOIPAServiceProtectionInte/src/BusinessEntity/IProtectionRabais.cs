/*
 * Shape of a protection weighed for a discount: its identifier, its insured persons and its
 * product family.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    public interface IProtectionRabais
    {
        int Id { get; set; }
        IEnumerable<IAssure> Assures { get; set; }
        PolicyProductType FamilleProduit { get; set; }
    }
}
