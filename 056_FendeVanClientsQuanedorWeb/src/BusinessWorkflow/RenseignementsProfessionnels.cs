/*
 * Serves the professional information modal of a policy. One method reads the saved profession
 * data and surrounds it with lists, defaults and income bounds for the given platform and product
 * family. Another saves the edited values, through a request assembler, to the professional
 * information service and returns the collected client callbacks as JSON. After the save it checks
 * the shared DummySignalR notification list and, when no summary refresh is queued there, posts a
 * full summary notification through the hub. Reading relies on the business component and the read
 * service, while saving uses the assembler, the service, the hub and the notification handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.DummySignalR;
using UIEnums = FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Notifications;
using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using Microsoft.AspNet.SignalR.Hubs;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using Newtonsoft.Json;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using IServiceRenseignementsProfessionnels = VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service.IRenseignementsProfessionnels;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Classe RenseignementsProfessionnels de type Business Workflow qui gere les renseignements professionnels.
    /// </summary>
    public class RenseignementsProfessionnels: Interface.IRenseignementsProfessionnels
    {
        /// <summary>
        /// Hub handed to the notification handler when the summary is refreshed after a save.
        /// </summary>
        private readonly IHub _hub;
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly BusinessComponents.Interface.IRenseignementsProfessionnels _serviceRenseignementProfessionnelsBC;
        private readonly IObtenirRenseignementsProfessionnels _obtenirRenseignementsProfessionnels;
        private readonly IServiceRenseignementsProfessionnels _renseignementsProfessionnels;
        private readonly IAssembleurRenseignementsProfessionnels _assembleurRenseignementsProfessionnels;

        /// <summary>
        /// Only stores the six collaborators; no call is made at construction.
        /// </summary>
        public RenseignementsProfessionnels(BusinessComponents.Interface.IRenseignementsProfessionnels serviceRenseignementProfessionnelsBC,
                                            IObtenirRenseignementsProfessionnels obtenirRenseignementsProfessionnels,
                                            IServiceRenseignementsProfessionnels renseignementsProfessionnels,
                                            IHub hub,
                                            IPostNotificationOperations postNotificationOperationsHandler,
                                            IAssembleurRenseignementsProfessionnels assembleurRenseignementsProfessionnels)
        {
            _serviceRenseignementProfessionnelsBC = serviceRenseignementProfessionnelsBC;
            _obtenirRenseignementsProfessionnels = obtenirRenseignementsProfessionnels;
            _renseignementsProfessionnels = renseignementsProfessionnels;
            _hub = hub;
            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _assembleurRenseignementsProfessionnels = assembleurRenseignementsProfessionnels;
        }

        /// <summary>
        /// Methode <see cref="RenseignementsProfessionnels.ObtenirViewModel" />.
        /// </summary>
        /// <param name="policeId">The policy identifier.</param>
        /// <param name="famille">Famille du produit.</param>
        /// <param name="plateforme">La plateforme du produit.</param>
        /// <returns>Le modele de la modale des renseignements professionnels.</returns>
        public async Task<RenseignementsProfessionnelsModaleViewModel> ObtenirViewModel(int policeId, FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType famille, string plateforme)
        {
            // Nothing in this method is awaited, so it runs synchronously and the returned task is
            // already finished; the saved data is read once, and every Donnees field below comes
            // from this single result.
            var profession = _obtenirRenseignementsProfessionnels.Obtenir(policeId, famille);

            // The profession and industry names are dictionaries keyed by the two-letter language
            // of the current culture; when the dictionary itself is null the label is an empty
            // string. The lists, default class, default hours, pregnancy default and income bounds
            // come from the business component, keyed by plateforme and famille, while the
            // selected values come from the saved data. Revenu is cast to int when present and
            // stays null otherwise.
            var model = new RenseignementsProfessionnelsModaleViewModel
            {
                ClasseSelectionnee = profession.Donnees.ClasseProfession,
                ProfessionSelectionneeId = profession.Donnees.ProfessionId,
                ProfessionSelectionnee = profession.Donnees.ProfessionNoms?[LocalizationHelper.GetTwoLetterLanguageFromCulture()] ?? string.Empty,
                IndustrieSelectionnee = profession.Donnees.IndustrieNoms?[LocalizationHelper.GetTwoLetterLanguageFromCulture()] ?? string.Empty,
                Famille = famille,
                ListeProfessions = _serviceRenseignementProfessionnelsBC.ObtenirProfessions(policeId, famille, LocalizationHelper.GetTwoLetterLanguageFromCulture()),
                ListeClasses = _serviceRenseignementProfessionnelsBC.ObtenirClasses(plateforme, famille),
                ClasseDefaut = _serviceRenseignementProfessionnelsBC.ObtenirClasseParDefaut(plateforme, famille),
                AdmissibiliteNombreHeureDefaut = _serviceRenseignementProfessionnelsBC.ObtenirNombreHeuresDefaut(plateforme, famille),
                FemmeEnceinteDefaut = _serviceRenseignementProfessionnelsBC.ObtenirFemmeEnceinteDefaut(plateforme, famille),
                ChoixHeureSemaine = profession.Donnees.ChoixHeureSemaine,
                EstParental = profession.Donnees.EstParental,
                ClasseReleve = profession.Donnees.ClasseRelevee,
                Revenu = profession.Donnees.Revenu == null ? (int?)null : (int)profession.Donnees.Revenu,
                Majoration = profession.Donnees.MajorationRevenu,
                Situation = profession.Donnees.SituationEmploi,
                RevenuMax = _serviceRenseignementProfessionnelsBC.ObtenirRevenuMax(plateforme, famille),
                RevenuMin = _serviceRenseignementProfessionnelsBC.ObtenirRevenuMin(plateforme, famille),
                ChoixTravailDomicile = profession.Donnees.ChoixTravailDomicile,
                RecoitClientele = profession.Donnees.RecoitClientele,
                RegroupeContrat = profession.Donnees.RegroupeContrat,
                CouvertAssuranceEmploi = profession.Donnees.CouvertAssuranceEmploi,
                CouvertRegimeIndemnisation = profession.Donnees.CouvertRegimeIndemnisation,
                AdmissibiliteSoloEssentiel = profession.Donnees.AdmissibiliteEssentiel,
            };

            return model;
        }

        /// <summary>
        ///Méthode qui sauvegarde les modifications du renseignements professionnels
        /// </summary>
        /// <returns>Json result</returns>
        public async Task<JsonResult> Sauvegarder(
            int policeId,
            int? professionId,
            string classeId,
            bool? estParental,
            int? choixHeureSemaine,
            string classeReleveId,
            int situation,
            int? revenu,
            bool? majoration,
            int? choixTravailDomicile,
            bool? recoitClientele,
            bool? regroupeContrat,
            bool? couvertAssuranceEmploi,
            bool? couvertRegimeIndemnisation,
            bool indicateurMajRentes,
            int famille,
            int? admissibiliteEssentiel)
        {
            // sauvegarde des données des renseignements professionnels
            await _renseignementsProfessionnels.Modifier(
                _assembleurRenseignementsProfessionnels.AssemblerRenseignementsProfessionnelsRequete(
                    policeId, professionId, classeId, estParental, choixHeureSemaine, classeReleveId, situation, revenu,
                    majoration, choixTravailDomicile, recoitClientele, regroupeContrat, couvertAssuranceEmploi,
                    couvertRegimeIndemnisation, indicateurMajRentes, famille, admissibiliteEssentiel));

            // Looks for a queued callback whose name contains RefreshSommaire, using a
            // case-sensitive substring test; the full summary notification is posted only when no
            // such callback is already in the list.
            if (!Infrastructure.Ninject.DummySignalR.Notifications.Obtenir().Any(x => x.Nom.Contains("RefreshSommaire")))
            {
                await AfficherSommaireComplet(policeId);
            }

            // The list is read again rather than reusing the earlier check, so the returned
            // callbacks reflect the collection as it stands after any summary notification.
            IEnumerable<CallbackInfo> callbacks = Infrastructure.Ninject.DummySignalR.Notifications.Obtenir();

            // The client receives an object with a single Callbacks property that holds that list.
            return new JsonResult
            {
                Data = new { Callbacks = callbacks }
            };
        }

        private async Task AfficherSommaireComplet(int policyId)
        {
            var sommaireParams = new NotificationParam { PolicyId = policyId, ConnectionId = null };
            // No connection id is given, and the summary is requested for the message zone section
            // of the case summary.
            await _postNotificationOperationsHandler.ExecuteNotification(
                _hub,
                sommaireParams, false, Infrastructure.Types.UIEnums.CaseSummarySection.ZoneMessages);
        }

        /// <summary>
        /// Splits a bit-flag value into the value of each set bit, in ascending order, and 0 gives
        /// an empty list. For example, situation 13 (binary 1101) has bits 0, 2 and 3 set, so the
        /// loop adds 1, 4 and 8.
        /// </summary>
        private List<int> AssemblerSituation(int situation)
        {
            List<int> listToReturn = new List<int>();

            for (int i = 0; i < 32; i++)
            {
                if ((situation & (1 << i)) != 0)
                {
                    listToReturn.Add((int)Math.Pow(2, i));
                }
            }

            return listToReturn;

        }
    }
}
