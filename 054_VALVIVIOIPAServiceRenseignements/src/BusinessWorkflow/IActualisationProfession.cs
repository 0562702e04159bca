/*
 * Declares the asynchronous workflow that refreshes a policy's profession data for a platform and
 * product family. It uses the caller's database context and yields a ReponseService when done.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow
{
    public interface IActualisationProfession
    {
        Task<ReponseService> Actualiser(
            Int32 policeId, string plateforme,
            PolicyProductType famille,
            IIPAFendeVanDbContext contexteBD
        );
    }
}
