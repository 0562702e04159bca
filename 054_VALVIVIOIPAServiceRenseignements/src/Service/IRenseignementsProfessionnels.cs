/*
 * Declares the service contract for creating, modifying, deleting and refreshing a policy's
 * occupational record, with each result wrapped in ReponseService. Every operation comes in a
 * pair: one overload accepts an IIPAFendeVanDbContext so several calls can share a context, and
 * the other omits it. Modifier and Actualiser return tasks to await, whereas Creer and Supprimer
 * are synchronous.
 */
using RequeteGeneriqueVM = VALVIVIO.IPA.Service.Core.Models;
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Net.Http;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service
{
    public interface IRenseignementsProfessionnels
    {
        ReponseService Creer(Int32 policeId, string plateforme, PolicyProductType famille, IIPAFendeVanDbContext contexteBD);
        ReponseService Creer(Int32 policeId, string plateforme, PolicyProductType famille);

        /// <summary>
        /// Takes the whole RenseignementsProfessionnelsRequete, whose PoliceId identifies the
        /// policy to modify.
        /// </summary>
        Task<ReponseService> Modifier(RenseignementsProfessionnelsRequete requete, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService> Modifier(RenseignementsProfessionnelsRequete requete);

        ReponseService Supprimer(Int32 policeId, IIPAFendeVanDbContext contexteBD);
        ReponseService Supprimer(Int32 policeId);

        Task<ReponseService> Actualiser(
            Int32 policeId, string plateforme,
            PolicyProductType famille,
            IIPAFendeVanDbContext contexteBD
        );

        Task<ReponseService> Actualiser(
            Int32 policeId, string plateforme,
            PolicyProductType famille
        );
    }
}
