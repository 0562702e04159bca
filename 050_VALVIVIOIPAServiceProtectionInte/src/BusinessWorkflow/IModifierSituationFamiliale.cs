/*
 * Applies a family-situation change request inside the caller's database context, returning a
 * plain Task with no status object.
 */
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IModifierSituationFamiliale
    {
        Task Modifier(ModifierSituationFamilialeRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}
