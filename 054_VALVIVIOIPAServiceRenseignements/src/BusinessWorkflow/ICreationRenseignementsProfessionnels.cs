/*
 * Declares the workflow that creates a policy's occupational record for a platform and product
 * family within the caller's database context, returning nothing.
 */
using System;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow
{
    public interface ICreationRenseignementsProfessionnels
    {
        void Creer(Int32 policeId, string plateforme, PolicyProductType famille, IIPAFendeVanDbContext contexteBD);
    }
}
