/*
 * Builds the request that deletes a coverage from its policy, carrying the policy and coverage IDs
 * and a coverage command whose action is Delete.
 */
using FendeVan.Clients.Quanedor.Core.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    public class AssembleurRequeteServiceProtection : IAssembleurRequeteServiceProtection
    {
        /// <summary>
        /// Notifications are sent unless the caller passes false. reinitialiserDuree is copied to
        /// the request as given.
        /// </summary>
        public SupprimerProtectionRequete AssemblerSupprimerProtectionRequete(Coverage protection, bool reinitialiserDuree, bool effectuerNotifications = true)
        {
            // The command carries only the action type; no other coverage fields are set.
            var requeteSupprimerProtection = new SupprimerProtectionRequete
            {
                PoliceId = protection.PolicyId,
                ProtectionId = protection.CoverageId,
                command = new UpdateCoverageCommand()
                {
                    ActionType = CommandActionType.Delete
                },
                EffectuerNotifications = effectuerNotifications,
                ReinitialiserDuree = reinitialiserDuree
            }    ;
            return requeteSupprimerProtection;
        }
    }
}
