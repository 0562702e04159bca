/*
 * Adds to the shared base response a single coverage record exposed as Option.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse
{
    public class ModifierOptionReponse : BaseReponse, IModifierOptionReponse
    {
        public IPACoverageEx Option { get; set; }
    }
}
