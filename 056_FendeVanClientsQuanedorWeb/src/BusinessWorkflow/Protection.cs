/*
 * Connects a web client's coverage screens to the back-end protection, prestation, illustration,
 * client and health-care services. It converts their responses into view models and pushes changes
 * to the browser through a SignalR hub. Reads load a coverage and the current policy, then pass
 * both to the view-model assembler. Create methods call a workflow and then reuse those readers
 * with the returned CoverageId. Field edits and insured replacements branch on the platform code
 * carried by the input model, and each branch calls a different service. In the second platform
 * branch, a write is usually followed by a hub notification. Every collaborator arrives through
 * the constructor and is kept in a readonly field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Client.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using FendeVan.Core.Models.Constants;
using Microsoft.AspNet.SignalR.Hubs;

using VALVIVIO.IPA.Service.Produit.Interface.Service;

using FendeVan.Clients.Quanedor.Web.Notifications.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Repositories.Services;


using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types;

using IProtectionBW = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IPrestationBW = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IPrestation;
using IPrestation = VALVIVIO.IPA.Service.Protection.Interface.Services.IPrestation;
using IIllustrationBW = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;
using ICreerProtectionRequete = VALVIVIO.IPA.Service.Protection.Interface.Assembleur.ICreerProtectionRequete;
using ProtectionViewModel = FendeVan.Clients.Quanedor.Web.Models.ProtectionViewModel;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Implements IProtection for the web layer. It holds no state of its own beyond the injected
    /// services, so each call works only from its arguments and the current information service.
    /// </summary>
    public class Protection : IProtection
    {
        /// <summary>
        /// Used for reading, creating and deleting coverages, while _serviceProtection, of the same
        /// interface type, receives modify and replace requests.
        /// </summary>
        private readonly IProtectionBW businessWorkflowProtection;
        private readonly IPrestationBW _servicePrestationBW;
        /// <summary>
        /// Held as the concrete client workflow class rather than an interface. ObtenirClients is
        /// called on it with one or three arguments.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Client.BusinessWorkflow.Client _clientService;
        private readonly IIllustrationBW serviceIllustration;
        private readonly IProtectionViewModel assembleurProtection;
        private readonly ICreerProtectionRequete assembleurCreerProtectionRequete;
        private readonly IPrestation _servicePrestation;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IAssembleurRequete _assembleurRequete;
        private readonly IProtectionBW _serviceProtection;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IPostNotificationOperations _postNotificationOperationsHandler;
        private readonly ISoinsSante _serviceSoinsSante;
        private readonly IHub _hub;

        /// <summary>
        /// Assigns each dependency to its field as given, with no null checks.
        /// </summary>
        public Protection(IProtectionBW businessWorkflowProtection, IProtectionViewModel assembleurProtection,
            ICurrentInformationService currentInformationService, VALVIVIO.IPA.Service.Client.BusinessWorkflow.Client clientService,
            ICreerProtectionRequete assembleurCreerProtectionRequete,
            IIllustrationBW serviceIllustration, IPrestation servicePrestation,
            IAssembleurRequete assembleurRequete, IProtectionBW serviceProtection,
            IProduitProtection serviceProduitProtection, IPrestationBW servicePrestationBW,
            IPostNotificationOperations postNotificationOperationsHandler,
            ISoinsSante serviceSoinsSante, IHub hub)
        {
            this.businessWorkflowProtection = businessWorkflowProtection;
            this.assembleurProtection = assembleurProtection;
            this.currentInformationService = currentInformationService;
            _clientService = clientService;
            this.assembleurCreerProtectionRequete = assembleurCreerProtectionRequete;
            this.serviceIllustration = serviceIllustration;
            _servicePrestation = servicePrestation;
            _assembleurRequete = assembleurRequete;
            _serviceProtection = serviceProtection;
            _serviceProduitProtection = serviceProduitProtection;
            _servicePrestationBW = servicePrestationBW;

            _postNotificationOperationsHandler = postNotificationOperationsHandler;
            _serviceSoinsSante = serviceSoinsSante;
            _hub = hub;
        }


        /// <summary>
        /// The policy id comes from the current information service, not from the coverage, so the
        /// result pairs the coverage with whatever policy is current.
        /// </summary>
        public async Task<ProtectionViewModel> ObtenirViewModel(int protectionId)
        {
            var protection = await businessWorkflowProtection.ObtenirProtection(protectionId);
            // The two trailing nulls are passed as-is for the client lookup's optional filters.
            var clients = _clientService.ObtenirClients((int)currentInformationService.GetPolicyId(), null, null);

            var police = serviceIllustration.ObtenirPolice((int)currentInformationService.GetPolicyId()).Donnees;

            // A null SituationFamiliale is sent as 0. The other policy values are passed through
            // unchanged.
            return await assembleurProtection.AssemblerProtection(protection.Donnees, clients
                , police.DateEffective, police.EstCotationSpeciale, police.Plateforme,
                police.SituationFamiliale ?? 0, police.CodeProvince, police.AppliquerRabais);
        }

        /// <summary>
        /// Builds the prestation view. The product is looked up from the coverage's ProductCode
        /// together with the policy's special-quotation flag. Its OLifEExtension is then handed to
        /// the assembler with the coverage and policy.
        /// </summary>
        public async Task<PrestationViewModel> ObtenirViewModelPrestation(int protectionId)
        {
            var protection = await businessWorkflowProtection.ObtenirProtection(protectionId);

            var police = serviceIllustration.ObtenirPolice((int)currentInformationService.GetPolicyId()).Donnees;

            var produit = _serviceProduitProtection.ObtenirProduit(protection.Donnees.ProductCode, police.EstCotationSpeciale).Donnees;

            var prestationViewModel = await assembleurProtection.AssemblerPrestation(protection.Donnees, police, produit.OLifEExtension);
            return prestationViewModel;
        }

        /// <summary>
        /// Creates a prestation and returns its view model. When assureId is null or empty, the
        /// first client of the policy supplies InsuredId, and First throws
        /// InvalidOperationException if there is none. Otherwise assureId must parse as an int, or
        /// int.Parse throws FormatException. For example, "42" becomes AssureId 42.
        /// </summary>
        public async Task<PrestationViewModel> CreerPrestation(int policeId, string assureId)
        {
            var reponse = await _servicePrestationBW.CreerPrestation(new CreerPrestationRequete
            {
                PoliceId = policeId,
                AssureId = string.IsNullOrEmpty(assureId) ? _clientService.ObtenirClients(policeId).First().InsuredId : int.Parse(assureId)
            });

            // The view is reloaded through the reader using the new CoverageId. That reader takes
            // the policy from the current information service rather than from policeId.
            return await ObtenirViewModelPrestation(reponse.Donnees.CoverageId);
        }

        /// <summary>
        /// Returns a list that holds exactly one view model, the newly created health-care
        /// coverage.
        /// </summary>
        public async Task<List<ProtectionViewModel>> CreerProtectionSoinsSante(int policeId, string connectionId)
        {
            var retour = new List<ProtectionViewModel>();

            // The request assembler receives the policy id, the connection id, two empty strings
            // and true.
            var protection = await businessWorkflowProtection.CreerProtection(
                                           assembleurCreerProtectionRequete.AssemblerCreerProtectionRequete(
                                               policeId, connectionId, string.Empty, string.Empty, true));
            retour.Add(await ObtenirViewModel(protection.Donnees.CoverageId));

            // After the view is built, the hub client method DisableAddCoverageButton is invoked
            // with false.
            _hub.Clients.Client(null).DisableAddCoverageButton(false);

            return retour;
        }

        /// <summary>
        /// Performs the same creation as CreerProtectionSoinsSante, but returns the single view
        /// model and sends nothing over the hub.
        /// </summary>
        public async Task<ProtectionViewModel> CreerProtection(int policeId, string connectionId)
        {
            var protection = await businessWorkflowProtection.CreerProtection(
                assembleurCreerProtectionRequete.AssemblerCreerProtectionRequete(
                    policeId, connectionId, string.Empty, string.Empty, true));
            return await ObtenirViewModel(protection.Donnees.CoverageId);
        }

        /// <summary>
        /// Routes a single field change. Which services are called depends first on the Plateforme
        /// string and then on FieldName. Any other Plateforme falls to the generic modify request.
        /// </summary>
        public async Task ModifierProtection(FieldChangeInputModel fieldChangeModel)
        {
            // For this platform code, three field names map to dedicated prestation-service calls,
            // and any other name goes through the generic modify request.
            if (fieldChangeModel.Plateforme == "1037400004")
            {
                switch (fieldChangeModel.FieldName)
                {
                    case "FamilleSelectionnee":
                        // FieldValue must parse as an int. The number is cast directly to
                        // PolicyProductType, so "3" becomes (PolicyProductType)3.
                        await _servicePrestation.ReinitialiserPrestations(new ReinitialiserPrestationsRequete
                        {
                            PoliceId = fieldChangeModel.PolicyId,
                            AssureId = fieldChangeModel.ClientId,
                            FamilleId = (PolicyProductType)int.Parse(fieldChangeModel.FieldValue)
                        });
                        break;
                    case "ProduitSelectionne":
                        // Changes the premium structure for the whole policy. Only PolicyId and
                        // the product code cast from FieldValue are sent, with no client id.
                        await _servicePrestation.ModifierStructurePrime(new ModifierStructurePrimeRequete
                        {
                            PoliceId = fieldChangeModel.PolicyId,
                            ProductCode = (CoverageProductCode)int.Parse(fieldChangeModel.FieldValue)
                        });
                        break;
                    case "GroupeProduitSelectionne":
                        // The group number is sent as a plain int, without an enum cast.
                        await _servicePrestation.DefinirProtectionsAccidentMaladie(new DefinirProtectionsAccidentMaladieRequete
                        {
                            PoliceId = fieldChangeModel.PolicyId,
                            GroupeProduit = int.Parse(fieldChangeModel.FieldValue)
                        });
                        break;
                    default:
                        var requete = _assembleurRequete.AssemblerModifierProtectionRequete(fieldChangeModel);
                        await _serviceProtection.ModifierProtection(requete);
                        break;
                }
            }
            else if (fieldChangeModel.Plateforme == "1037400005")
            {
                // Only three field names are handled for this platform code. Any other FieldName
                // leaves the method without calling a service.
                switch (fieldChangeModel.FieldName)
                {
                    case "ProduitSelectionne":
                        // After the protection regime changes, a policy-wide notification is run
                        // through the hub with a null ConnectionId.
                        await _serviceSoinsSante.ModifierRegimeProtection(new ModifierRegimeProtectionRequete
                        {
                            PoliceId = fieldChangeModel.PolicyId,
                            RegimeProtection = (CoverageProductCode)int.Parse(fieldChangeModel.FieldValue)
                        });

                        await _postNotificationOperationsHandler.ExecuteNotification(_hub,
                            new NotificationParam
                            {
                                PolicyId = fieldChangeModel.PolicyId,
                                ConnectionId = null
                            });
                        break;
                    case "SituationFamiliale":
                        // Unlike the other two cases in this branch, no notification follows this
                        // update.
                        await _serviceSoinsSante.ModifierSituationFamiliale(new ModifierSituationFamilialeRequete
                        {
                            PoliceId = fieldChangeModel.PolicyId,
                            SituationFamiliale = int.Parse(fieldChangeModel.FieldValue)
                        });
                        break;
                    case "AssureEnfant":
                        // Convert.ToBoolean accepts "true" or "false" in any letter case and
                        // returns false for null. Any other text throws FormatException.
                        if (Convert.ToBoolean(fieldChangeModel.FieldValue))
                        {
                            // Creates a child health-care coverage for ClientId. Its result is
                            // kept so that its Donnees can be sent to the browser after the
                            // notification.
                            var resultat = await _serviceSoinsSante.Creer(new CreationSoinsSanteRequete
                            {
                                PoliceId = fieldChangeModel.PolicyId,
                                TypeAssure = InsuredType.Child,
                                AssureId = fieldChangeModel.ClientId
                            });
                            await _postNotificationOperationsHandler.ExecuteNotification(_hub,
                                new NotificationParam
                                {
                                    PolicyId = fieldChangeModel.PolicyId,
                                    ConnectionId = null
                                });
                            // Sends the child's client id as a string together with the created
                            // coverage data, so the page can link the two.
                            _hub.Clients.Client(null).SetProtectionIDClientEnfant(fieldChangeModel.ClientId.ToString(), resultat.Donnees);
                        }
                        else
                        {
                            // Unchecking deletes the coverage named by ProtectionId with
                            // effectuerNotification false. The explicit notification that follows
                            // is then the one that runs.
                            await SupprimerProtection(fieldChangeModel.PolicyId, fieldChangeModel.ProtectionId, fieldChangeModel.ConnectionId, false);
                            await _postNotificationOperationsHandler.ExecuteNotification(_hub,
                                new NotificationParam
                                {
                                    PolicyId = fieldChangeModel.PolicyId,
                                    ConnectionId = null
                                });
                        }

                        break;
                }
            }
            else
            {
                // Platforms other than the two codes above use the generic assembled modify
                // request.
                var requete = _assembleurRequete.AssemblerModifierProtectionRequete(fieldChangeModel);
                await _serviceProtection.ModifierProtection(requete);
            }
        }

        /// <summary>
        /// FieldValue carries the replacement insured id. How it is used depends on the platform
        /// code, just as in ModifierProtection.
        /// </summary>
        public async Task RemplacerAssure(FieldChangeInputModel fieldChangeModel)
        {
            if (fieldChangeModel.Plateforme == "1037400004")
            {
                // For this platform, replacement resets the prestations for the new insured.
                // FieldValue must parse as an int.
                await _servicePrestation.ReinitialiserPrestations(new ReinitialiserPrestationsRequete
                {
                    PoliceId = fieldChangeModel.PolicyId,
                    AssureId = int.Parse(fieldChangeModel.FieldValue)
                });
            }
            else if (fieldChangeModel.Plateforme == "1037400005")
            {
                await _serviceSoinsSante.RemplacerAssure(_assembleurRequete.AssemblerRemplacerAssureSoinsSanteRequete(fieldChangeModel));

                // The first argument is true only when FieldName equals
                // "modelInfoAssurePrincipal". It is sent with the raw FieldValue before the
                // notification runs.
                _hub.Clients.Client(null).SetClientIDRemplacementSoinsSante(fieldChangeModel.FieldName == "modelInfoAssurePrincipal", fieldChangeModel.FieldValue);
                await _postNotificationOperationsHandler.ExecuteNotification(_hub,
                    new NotificationParam
                    {
                        PolicyId = fieldChangeModel.PolicyId,
                        ConnectionId = null
                    });
            }
            else
            {
                var requete = _assembleurRequete.AssemblerRemplacerAssureRequete(fieldChangeModel);
                await _serviceProtection.RemplacerAssure(requete);
            }
        }

        /// <summary>
        /// Deletes a coverage through the protection workflow. The inner update command always sets
        /// EffectuerNotifications to true, while the outer request's flag follows
        /// effectuerNotification.
        /// </summary>
        public async Task SupprimerProtection(int policeId, int protectionId, string connectionId, bool effectuerNotification)
        {
            await businessWorkflowProtection.SupprimerProtection(new SupprimerProtectionRequete
            {
                PoliceId = policeId,
                ProtectionId = protectionId,
                command = new Core.Workflows.Coverages.Commands.UpdateCoverageCommand
                {
                    ConnectionId = connectionId,

                    EffectuerNotifications = true
                },
                EffectuerNotifications = effectuerNotification

            });
        }


    }
}
