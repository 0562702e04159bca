/*
 * Declares one assembler contract that produces a new RenseignementProfessionnel record from a
 * given PolicyProduct.
 */
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Assembleur
{
    public interface IRenseignementsProfessionnels
    {
        RenseignementProfessionnel ObtenirNouveau(PolicyProduct produitPolice);
    }
}
