/*
 * Offers two protection operations. The first asks the protection workflow to run age-based
 * processing for a policy. The second fetches the short-name list for one protection. Age
 * processing turns a ServiceException into a failed ReponseService carrying its messages. The
 * short-name call reports success purely on whether data came back. The assembler is only stored
 * and exposed through a property.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Protection.Services
{
    public class Protection : Interface.Services.IProtection
    {
        #region Fields

        private readonly IListeShortNames _listeShortNamesBC;
            
        /// <summary>
        /// Set only in the constructor and read through ProtectionAssembleur, although the field is
        /// not declared readonly.
        /// </summary>
        private Interface.Assembleur.IProtection _protectionAssembleur;

        public Interface.Assembleur.IProtection ProtectionAssembleur
        {
            get { return _protectionAssembleur; }
        }

        private Interface.BusinessWorkflow.IProtection _protectionBW;

        public Interface.BusinessWorkflow.IProtection ProtectionBW
        {
            get { return _protectionBW; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur de la classe qui instancie les dépendances de la classe.
        /// </summary>
        /// <param name="protectionAssembleur">Objet de classe assembleur de protection.</param>
        /// <param name="protectionBW">Classe contenant le BWorkflow de protection.</param>
        /// <param name="listeShortNamesBC">Classe contenant le BComponent de la liste de chainnes de carractères </param>
        public Protection(
            Interface.Assembleur.IProtection protectionAssembleur,
            Interface.BusinessWorkflow.IProtection protectionBW, 
            IListeShortNames listeShortNamesBC)
        {
            _listeShortNamesBC = listeShortNamesBC; 
            // The assembler and workflow are required and throw ArgumentNullException when null;
            // listeShortNamesBC is stored without a check.
            _protectionAssembleur = (protectionAssembleur ?? throw new ArgumentNullException(nameof(protectionAssembleur)));
            _protectionBW = (protectionBW ?? throw new ArgumentNullException(nameof(protectionBW)));
        }
        #endregion
        #region Methodes
        public async Task<ReponseService> DeclencherTraitementsSelonAge(int? policeId, int? insuredId)
        {
            // 0 means success; it becomes 1 only in the ServiceException handler, and EstSucces is
            // derived from it below.
            var codeRetour = 0;
            var messages = new List<Message>();

            try
            {
                // policeId.Value throws InvalidOperationException when policeId is null, and that
                // is not a ServiceException, so it escapes the catch. Client status update and
                // duration reset are always requested; insuredId may stay null.
                var resultatBc = await _protectionBW.DeclencherTraitementsSelonAge(
                    new DeclencherTraitementsSelonAgeRequete
                    {
                        PoliceId = policeId.Value,
                        MettreAJourSatutClients = true,
                        ReinitialiserDuree = true,
                        InsuredId = insuredId
                    });

                // Success here depends only on whether a ServiceException was thrown. The workflow
                // result's own success flag is not read, only its messages are kept.
                messages.AddRange(resultatBc.Messages);
            }
            catch (ServiceException exception)
            {
                // Only ServiceException is caught; any other exception type propagates to the
                // caller.
                messages.AddRange(exception.Messages);
                codeRetour = 1;
            }

            return new ReponseService
            {
                EstSucces = codeRetour == 0,
                Messages = messages
            };
        }

        public async Task<ReponseService<IEnumerable<ShortNameInfo>>> ObtenirListeShortNameInfo(int protectionId)
        {
            var donnees = await _listeShortNamesBC.Obtenir(protectionId);
            // For example, an empty list gives EstSucces true with no items, while a null result
            // gives EstSucces false and Donnees null.
            return ConstruireReponse(donnees);
        }
        #endregion

        #region Methodes privees
        /// <summary>
        /// Generic helper: success means only that donnees is not null; no messages are set.
        /// </summary>
        private static ReponseService<T> ConstruireReponse<T>(T donnees)
        {
            return new ReponseService<T>
            {
                EstSucces = donnees != null,
                Donnees = donnees
            };
        }
        #endregion
    }
}
