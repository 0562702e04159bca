/*
 * Declares the savings operations for a policy: computing a default projection duration, reading
 * savings, specified deposits and lump-sum payments, and initializing, updating or deleting
 * savings. It also covers recording or deleting custom deposits, withdrawals and lump-sum
 * payments. Every result comes wrapped in a service response, and every member except the
 * projection-duration calculation is asynchronous.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IEpargne
    {

        ReponseService<ICalculerDureeProjectionParDefautReponse> CalculerDureeProjectionParDefaut(CalculerDureeProjectionParDefautRequete requete);

        Task<ReponseService<IObtenirEpargneReponse>> ObtenirEpargne(ObtenirEpargneRequete requete);

        Task<ReponseService<List<IObtenirDepotsSpecifiesReponse>>> ObtenirDepotsSpecifies(ObtenirDepotsSpecifiesRequete requete);

        Task<ReponseService<List<IObtenirVersementsForfaitairesReponse>>> ObtenirVersementsForfaitaires(ObtenirVersementsForfaitairesRequete requete);

        Task<ReponseService<IInitialiserEpargneReponse>> InitialiserEpargne(IInitialiserEpargneRequete requete);

        Task<ReponseService> MettreAJourEpargne(MettreAJourEpargneRequete requete);

        /// <summary>
        /// This takes the same request type as MettreAJourEpargne but is a separate entry point, so
        /// the caller chooses which update path applies.
        /// </summary>
        Task<ReponseService> MettreAJourEpargneTauxRendementInitialDuree(MettreAJourEpargneRequete requete);

        Task<ReponseService<ISupprimerEpargneReponse>> SupprimerEpargne(ISupprimerEpargneRequete requete);

        Task<ReponseService<bool>> CreerVersementRetrait(ICreerVersementRetraitRequete requete);
        Task<ReponseService<bool>> SupprimerDepotsPersonnalises(ISupprimerDepotsPersonnalisesRequete requete);
        /// <summary>
        /// The response carries a flag that reports whether lump-sum payments or withdrawals are
        /// present.
        /// </summary>
        Task<ReponseService<EnregistrerVersForfaitaireRetraitReponse>> EnregistrerVersForfaitaireRetrait(EnregistrerVersForfaitaireRetraitRequete requete);
        Task<ReponseService<bool>> SupprimerVersementsForfaitaires(ISupprimerVersementsForfaitairesRequete requete);
    }
}
