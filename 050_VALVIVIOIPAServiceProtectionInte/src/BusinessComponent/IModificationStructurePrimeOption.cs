/*
 * Contract for asynchronously modifying a protection's option, given a family passed as a string,
 * a first-protection flag and the caller's database context.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    public interface IModificationStructurePrimeOption
    {
        Task ModifierOption(IPACoverageEx protection, string famille, bool estPremiereProtection, IIPAFendeVanDbContext contexteBD);
    }
}
