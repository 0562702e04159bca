/*
 * Removes a policy's child protections once any insured on them is older than the product's
 * maximum child age. The child protections come from the workflow layer, and each protection's
 * product is looked up for its age limit, which is a separate value when the policy is under
 * special quotation. The ids of ineligible protections are collected first. Then they are deleted
 * one by one through the business component, and one message is added to the response. When
 * nothing is ineligible, an empty response comes back and nothing is deleted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using IBWProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class ActualisationProtectionsEnfants : IActualisationProtectionsEnfants
    {
        private readonly IBWProtection _protectionBW;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection _protectionBC;
        private readonly IProduitPolice _produitPolice;

        public ActualisationProtectionsEnfants(IBWProtection protectionBW,
            VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection protectionBC,
            IProduitPolice produitPolice)
        {
            _protectionBW = protectionBW;
            _protectionBC = protectionBC;
            _produitPolice = produitPolice;
        }
        
        public async Task<ReponseService> Actualiser(IPAPolicyEx police)
        {
            var protectionsEnfant = (await _protectionBW.ObtenirProtections(new ObtenirProtectionsRequete
            {
                PoliceId = police.PolicyId,
                TypeAssure = InsuredType.Child
            })).Donnees;

            var protectionsInadmissibles = new List<int>();
            // All ineligible ids are gathered before any deletion, so nothing is removed while the
            // fetched protections are still being enumerated.
            foreach (var protection in protectionsEnfant)
            {
                // The cast assumes the product's OLifEExtension is an
                // IPAPolicyProductOLifEExtension; any other type throws InvalidCastException here.
                var ipaSoinsSante = ((IPAPolicyProductOLifEExtension)_produitPolice.ObtenirProduitPourProductCode(protection.ProductCode).Donnees.OLifEExtension).IPASoinsSante;
                var ageMaxEnfant = police.EstCotationSpeciale ? ipaSoinsSante.IPAMaxAgeEnfantCotation : ipaSoinsSante.IPAMaxAgeEnfant;
                // The test is strictly greater. With a limit of 21, an insured aged 22 makes the
                // protection ineligible, but one aged 21 does not. One overage insured is enough
                // to drop the whole protection.
                if (protection.Assures.Any(x => x.Age > ageMaxEnfant))
                {
                    protectionsInadmissibles.Add(protection.Id);
                }
            }

            var reponse = new ReponseService();
            if (protectionsInadmissibles.Any())
            {
                // One request object is reused, with only ProtectionId changing per pass, and each
                // deletion is awaited before the next.
                var request = new SupprimerProtectionRequete
                {
                    PoliceId = police.PolicyId
                };
                foreach (var id in protectionsInadmissibles)
                {
                    request.ProtectionId = id;
                    await _protectionBC.SupprimerProtection(request);
                }
                
                // This message is added once, however many protections were removed.
                reponse.Messages.Add(new Message
                {
                    Description = "message.IPA0274"
                });
            }

            return reponse;
        }
    }
}
