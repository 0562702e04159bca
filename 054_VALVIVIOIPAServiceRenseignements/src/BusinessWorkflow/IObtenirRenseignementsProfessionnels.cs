/*
 * Declares the workflow that reads a policy's occupational record as a full response entity. The
 * family is nullable, so callers may omit it, and the database context is passed in.
 */
using System;
using FendeVan.Clients.Quanedor.Core;
using BusinessEntityVM = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow
{
    public interface IObtenirRenseignementsProfessionnels
    {
        BusinessEntityVM.ReponseObtenirRenseignementsProfessionnels Obtenir(Int32 policeId, PolicyProductType? famille, IIPAFendeVanDbContext contexteBD);
    }
}
