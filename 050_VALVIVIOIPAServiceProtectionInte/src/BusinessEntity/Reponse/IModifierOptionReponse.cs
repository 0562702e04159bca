/*
 * Extends IBaseReponse with the option coverage, an IPACoverageEx, returned after an option
 * change.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface IModifierOptionReponse : IBaseReponse
    {
        IPACoverageEx Option { get; set; }
    }
}
