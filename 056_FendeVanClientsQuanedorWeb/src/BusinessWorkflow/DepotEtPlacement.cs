using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Reponse;
using IServicePlacement = VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow.IPlacement;
using IServiceEpargne = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IEpargne;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Classe qui implemente l'interface Depot et placement
    /// </summary>
    public class DepotEtPlacement : IDepotEtPlacement
    {
        #region Attributes

        /// <summary>
        /// Dependencies are set once by the constructor and never reassigned, so one instance
        /// always talks to the same placement and savings services.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IServicePlacement _servicePlacement;
        private readonly IServiceEpargne _serviceEpargne;
        private readonly IDepotEtPlacementViewModel _asDepotEtPlacement;

        #endregion

        #region Constructeurs

        public DepotEtPlacement(ICurrentInformationService currentInformationService,
            IServicePlacement bwPlacement, IDepotEtPlacementViewModel asDepotEtPlacement, IServiceEpargne serviceEpargne)
        {
            _currentInformationService = currentInformationService;
            _servicePlacement = bwPlacement;
            _asDepotEtPlacement = asDepotEtPlacement;
            _serviceEpargne = serviceEpargne;
        }

        #endregion

        #region Methodes publiques

        /// <summary> Suppression d'un fonds sans divulgation si le fonds n'a plus de division. </summary>
        /// <param name="idPolice"> Identifiant unique de la police. </param>
        /// <param name="idPlacement"> Identifiant du Placement. </param>
        public async Task SupprimerFonds(int idPolice, int? idPlacement)
        {
            // EffectuerNotification is always true here, so every fund removal made through this
            // method asks the placement service to notify.
            var requeteService = new SupprimerFondPlacementRequete
            {
                IdPolice = idPolice,
                IdPlacement = idPlacement,
                EffectuerNotification = true,
            };

            ReponseService<SupprimerFondPlacementReponse> repSupprimerFondPlacement = await _servicePlacement.SupprimerFondPlacement(requeteService);
            // On success nothing is returned; the caller gets no data back from the removal, only
            // the absence of an exception.
            if (repSupprimerFondPlacement.EstSucces) return;

            // A failed removal always ends in an exception, so callers never see a silent failure.
            GestionErreur(repSupprimerFondPlacement.Messages, "Erreur lors de l'appel du service SupprimerFondPlacement.");
        }

        /// <summary> Methode d'assemblage du fond. </summary>
        /// <param name="idPolice"> Identifant de la police. </param>
        /// <returns> ViewModel du fond. </returns>
        public async Task<FondViewModel> AjouterFondViewModel(int idPolice)
        {
            var reqAjoutFond = new AjouterFondPlacementRequete { IdPolice = idPolice };
            ReponseService<AjouterFondPlacementReponse> repAjoutFond = await _servicePlacement.AjouterFondPlacement(reqAjoutFond);

            // If the add fails, GestionErreur throws, so the code below never reads Donnees from a
            // failed response.
            if (!repAjoutFond.EstSucces) GestionErreur(repAjoutFond.Messages, "Erreur lors de l'appel du service AjouterFondPlacement.");

            // Req/Rep pour obtenir la liste des fonds disponible.
            string codeLangue = LocalizationHelper.GetTwoLetterLanguageFromCulture();
            var reqObtenirFondDisponible = new ObtenirFondDisponibleRequete { Langue = codeLangue };
            // This call is synchronous even inside an async method, so the request thread waits
            // for the list of available funds.
            ReponseService<ObtenirFondDisponibleReponse> repObtenirFondDispo = _servicePlacement.ObtenirFondsDisponibles(reqObtenirFondDisponible);
            // The available-funds list is fetched in the current UI language so that the fund
            // names given to the assembler match the screen.
            if (!repObtenirFondDispo.EstSucces) GestionErreur(repObtenirFondDispo.Messages, "Erreur lors de l'appel du service ObtenirFondsDisponibles.");

            // Assemblage du fond.
            FondViewModel vmFond = _asDepotEtPlacement.AssemblerFond(repAjoutFond.Donnees.Placement, repObtenirFondDispo.Donnees.ListeFondsDisponibles, codeLangue);

            return vmFond;
        }

        /// <summary> Methode qui initialise les fonds (Placement). </summary>
        /// <param name="idPolice"> Identifiant unique de la police. </param>
        /// <param name="codePortefeuille"> Identifant du portefeuille de la police. </param>
        /// <returns> View du portefeuille. </returns>
        public async Task<PortefeuilleViewModel> ChangementPortefeuilleViewModel(int idPolice, int? codePortefeuille)
        {
            string codeLangue = LocalizationHelper.GetTwoLetterLanguageFromCulture();

            // Req/Rep pour obtenir les fonds.
            var requeteService = new InitialiserFondPlacementRequete
            {
                IdPolice = idPolice,
                CodePortefeuille = codePortefeuille
            };
            // InitialiserFondPlacement is called before the available funds are read, so the
            // assembled portfolio reflects the funds just created for the new portfolio code.
            ReponseService<InitialiserFondPlacementReponse> repInitFondPlacement = await _servicePlacement.InitialiserFondPlacement(requeteService);
            // A null codePortefeuille is passed through as is; what the service does with it is
            // decided there.
            if (!repInitFondPlacement.EstSucces) GestionErreur(repInitFondPlacement.Messages, "Erreur lors de l'appel du service InitialiserFondPlacement.");

            // Req/Rep pour obtenir la liste des fonds disponible.
            var reqObtenirFondDisponible = new ObtenirFondDisponibleRequete { Langue = codeLangue };
            ReponseService<ObtenirFondDisponibleReponse> repObtenirFondDispo = _servicePlacement.ObtenirFondsDisponibles(reqObtenirFondDisponible);
            if (!repObtenirFondDispo.EstSucces) GestionErreur(repObtenirFondDispo.Messages, "Erreur lors de l'appel du service ObtenirFondsDisponibles.");

            // Assemblage du fonds.
            PortefeuilleViewModel vmPortefeuille = _asDepotEtPlacement.AssemblerPortefeuille(repInitFondPlacement.Donnees.ListePlacement, repObtenirFondDispo.Donnees.ListeFondsDisponibles, codeLangue);

            return vmPortefeuille;
        }

        /// <summary> Methode qui obtient les fonds (Placement). </summary>
        /// <param name="idPolice"> Identifiant unique de la police. </param>
        /// <returns> View du portefeuille. </returns>
        public PortefeuilleViewModel ObtenirViewPortefeuille(int idPolice)
        {
            // Req/Rep pour obtenir les fonds.
            string codeLangue = LocalizationHelper.GetTwoLetterLanguageFromCulture();
            var requeteService = new ObtenirFondsPlacementRequete { IdPolice = idPolice, Langue = codeLangue};
            // The placements are read in the same language code as the available-funds list, so
            // both lists given to AssemblerPortefeuille use one language.
            ReponseService<ObtenirFondsPlacementReponse> repObtenirFondPlacement = _servicePlacement.ObtenirFondPlacement(requeteService);

            if (!repObtenirFondPlacement.EstSucces) GestionErreur(repObtenirFondPlacement.Messages, "Erreur lors de l'appel du service ObtenirFondPlacement.");

            // Req/Rep pour obtenir la liste des fonds disponible.
            var reqObtenirFondDisponible = new ObtenirFondDisponibleRequete { Langue = codeLangue };
            ReponseService<ObtenirFondDisponibleReponse> repObtenirFondDispo = _servicePlacement.ObtenirFondsDisponibles(reqObtenirFondDisponible);
            if (!repObtenirFondDispo.EstSucces) GestionErreur(repObtenirFondDispo.Messages, "Erreur lors de l'appel du service ObtenirFondsDisponibles.");

            // Assemblage du fonds.
            PortefeuilleViewModel vmPortefeuille = _asDepotEtPlacement.AssemblerPortefeuille(repObtenirFondPlacement.Donnees.ListePlacement, repObtenirFondDispo.Donnees.ListeFondsDisponibles, codeLangue);

            return vmPortefeuille;
        }

        /// <summary> Methode qui modifie un champ d'un fonds (Placement). </summary>
        public async Task ModifierFond(FieldChangeInputModel fieldChangeModel)
        {
            // Any field name other than "Fond" or "Repartition" is sent as Vide, with the value
            // still attached; the match is exact and case-sensitive.
            ChampMiseAJourPlacement champs = ChampMiseAJourPlacement.Vide;
            switch (fieldChangeModel.FieldName)
            {
                case "Fond":
                    champs = ChampMiseAJourPlacement.Fond;
                    break;
                case "Repartition":
                    champs = ChampMiseAJourPlacement.Repartition;
                    break;
                default:
                    champs = ChampMiseAJourPlacement.Vide;
                    break;
            }

            var reqMAJFonds = new MettreAJourFondPlacementRequete
            {
                IdPolice = fieldChangeModel.PolicyId,
                IdPlacement = fieldChangeModel.PlacementId,
                NomChamps = champs,
                Valeur = fieldChangeModel.FieldValue
            };
            // The raw FieldValue string is forwarded unchanged; any parsing of it depends on
            // NomChamps.
            ReponseService<MettreAJourFondPlacementReponse> repMAJFonds = await _servicePlacement.MettreAJourFondPlacement(reqMAJFonds);
            if (!repMAJFonds.EstSucces) GestionErreur(repMAJFonds.Messages, "Erreur lors de l'appel du service MettreAJourFondPlacement.");
        }

        #region private

        /// <summary>
        /// This method never returns normally; it always throws, so callers can treat each call as
        /// the end of the failing path.
        /// </summary>
        private void GestionErreur(ICollection<Message> listeMessageErreur, string erreurPersonalise)
        {
            // Service messages take priority over the fixed text; the fixed text is used only when
            // the message list is empty. A null list would throw ArgumentNullException from Any
            // instead.
            if (listeMessageErreur.Any())
            {
                // The messages are joined with single spaces through their ToString, so their
                // wording comes out exactly as the service wrote them.
                throw new Exception(string.Join(" ", listeMessageErreur));
            }

            throw new Exception(erreurPersonalise);
        }

        #endregion

        #endregion
    }
}
