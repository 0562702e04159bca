/*
 * Declares the workflow that deletes a policy's occupational record using the caller's database
 * context.
 */
using System;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow
{
    public interface ISupprimerRenseignementsProfessionnels
    {
        void Supprimer(Int32 policeId, IIPAFendeVanDbContext contexteBD);
    }
}
