/*
 * Declares an asynchronous contract for four operations, each taking a request object and
 * returning a task of a service response. Every operation has two overloads, one of which also
 * accepts an IIPAFendeVanDbContext so the caller supplies the database context used.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.Services
{

    public interface ISoinsSante
    {
        /// <summary>
        /// Creation is the only operation whose response is the generic
        /// ReponseService&lt;string&gt;, so it carries a string value back to the caller.
        /// </summary>
        Task<ReponseService<string>> Creer(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.CreationSoinsSanteRequete requete);
        Task<ReponseService<string>> Creer(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.CreationSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService> ModifierSituationFamiliale(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierSituationFamilialeRequete requete);
        Task<ReponseService> ModifierSituationFamiliale(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierSituationFamilialeRequete requete, IIPAFendeVanDbContext contexteBD);
        /// <summary>
        /// Here the overload taking the context comes first; implementers must still supply both
        /// forms.
        /// </summary>
        Task<ReponseService> ModifierRegimeProtection(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierRegimeProtectionRequete requete, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService> ModifierRegimeProtection(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierRegimeProtectionRequete requete);
        Task<ReponseService> RemplacerAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.RemplacerAssureSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService> RemplacerAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.RemplacerAssureSoinsSanteRequete requete);
    }
}
