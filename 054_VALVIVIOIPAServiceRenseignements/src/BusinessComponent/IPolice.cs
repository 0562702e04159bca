/*
 * Declares policy-level operations on occupational records: attaching, detaching and reading a
 * policy's RenseignementProfessionnel, checking its special-quote status and reading its product
 * family. Every method takes the policy id and an explicit IIPAFendeVanDbContext, so the caller
 * picks the context and can share it across calls.
 */
using System;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent
{
    public interface IPolice
    {
        void AttacherRenseignementsProfessionnels(Int32 policeId, RenseignementProfessionnel renseignementProfessionnel, IIPAFendeVanDbContext contexteBD);

        void DetacherRenseignementsProfessionnels(Int32 policeId, IIPAFendeVanDbContext contexteBD);

        RenseignementProfessionnel ObtenirRenseignementProfessionnel(Int32 policeId, IIPAFendeVanDbContext contexteBD);

        bool EstEnCotationSpeciale(Int32 policeId, IIPAFendeVanDbContext contexteBD);

        PolicyProductType ObtenirFamille(Int32 policeId, IIPAFendeVanDbContext contexteBD);
    }
}
