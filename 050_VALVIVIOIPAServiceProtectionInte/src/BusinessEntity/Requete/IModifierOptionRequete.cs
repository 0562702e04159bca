/*
 * Request to modify an option; unlike most requests here, its police id may be null.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IModifierOptionRequete
    {
        IOption Option { get; set; }
        int? PoliceId { get; set; }
    }
}
