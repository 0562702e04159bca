/*
 * Decides whether the coverage product given by code can be added to a policy by checking the
 * primary insured's age against the issue-age bounds of that product's underwriting classes. The
 * policy's protections come from the protection workflow first, and the product guarantee service
 * is queried only if a primary insured is found. The method is synchronous and returns false
 * unless an age match is found.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Linq;
using System.Threading.Tasks;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class AdmissibiliteSoinsSante : IAdmissibiliteSoinsSante
    {
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IProtection _protectionBW;

        public AdmissibiliteSoinsSante(IProduitGarantie serviceProduitGarantie, IProtection protectionBw)
        {
            _serviceProduitGarantie = serviceProduitGarantie;
            _protectionBW = protectionBw;
        }

        public bool AvenantEstAdmissible(IPAPolicyEx police, CoverageProductCode avenantProductCode)
        {
            var estAdmissible = false;

            // Runs the asynchronous lookup on the thread pool and blocks on Result, so callers get
            // a plain bool; the request already asks only for primary insureds.
            var reponseProtections = Task.Run(() => _protectionBW.ObtenirProtections(new ObtenirProtectionsRequete
            {
                PoliceId = police.PolicyId,
                TypeAssure = InsuredType.Primary
            })).Result;

            var protections = reponseProtections.Donnees;

            // Flattens the insureds of every returned protection and keeps the first primary one;
            // with none, estAdmissible stays false.
            var assurePrincipal = protections.SelectMany(x=> x.Assures).FirstOrDefault(x => x.TypeAssure == InsuredType.Primary);

            if (assurePrincipal != null)
            {
                var classes = _serviceProduitGarantie
                    .ObtenirGarantie(police.PolicyProductCode, avenantProductCode, police.EstCotationSpeciale).Donnees
                    .UnderwritingClassProductList;

                // A null bound counts as open. Example: age 40 passes a class with MinIssueAge 18
                // and MaxIssueAge null but fails one bounded 18 to 35; one passing class is
                // enough.
                estAdmissible = classes.Any(x =>
                        (x.MinIssueAge <= assurePrincipal.Age || x.MinIssueAge == null) &&
                        (x.MaxIssueAge >= assurePrincipal.Age || x.MaxIssueAge == null)
                );
            }

            return estAdmissible;
        }
    }
}
