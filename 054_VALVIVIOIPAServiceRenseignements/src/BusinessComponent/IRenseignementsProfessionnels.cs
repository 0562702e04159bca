/*
 * Declares update and delete operations on an existing RenseignementProfessionnel record.
 * MettreAJour applies a request's values and takes no database context, while Supprimer takes one,
 * so only deletion uses a context the caller supplies.
 */
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Models;
using RenseignementsProfessionnelsRequete = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete.RenseignementsProfessionnelsRequete;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessComponent
{
    public interface IRenseignementsProfessionnels
    {
        void MettreAJour(
            RenseignementProfessionnel enregistrement, RenseignementsProfessionnelsRequete renseignementsProfessionnelsRequete);

        void Supprimer(
            RenseignementProfessionnel enregistrement, IIPAFendeVanDbContext contexteBD);
    }
}
