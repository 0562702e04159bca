/*
 * Removes health-care riders that are no longer eligible for a policy. ActualiserAvenants loads
 * the policy from the caller's context and throws a ServiceException when it is missing. Unless
 * the policy is under special quotation, it passes each option coverage held by the primary
 * insured to ActualiserAvenant. That method asks the eligibility component about the coverage's
 * product code. If the code is ineligible, it deletes the coverage through the rider service and
 * reports the code. The codes of removed riders are returned in a successful response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using System.Data.Entity;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    public class ActualiserAvenantsSoinsSante : IActualiserAvenantsSoinsSante
    {
        private readonly IAdmissibiliteSoinsSante _admissibiliteSoinsSante;
        private readonly Interface.Services.IAvenant _serviceAvenant;

        public ActualiserAvenantsSoinsSante(IAdmissibiliteSoinsSante admissibiliteSoinsSante,
            Interface.Services.IAvenant serviceAvenant)
        {
            _admissibiliteSoinsSante = admissibiliteSoinsSante;
            _serviceAvenant = serviceAvenant;
        }

        /// <summary>
        /// The lookup runs on the contexteBD passed in; a special-quotation policy yields a
        /// successful response with an empty list.
        /// </summary>
        public async Task<ReponseService<IEnumerable<CoverageProductCode>>> ActualiserAvenants(int policeId,
            IIPAFendeVanDbContext contexteBD)
        {
            var police = await contexteBD.IPAPolicyEx.FirstOrDefaultAsync(x => x.PolicyId == policeId);
            if (police == null)
            {
                throw new ServiceException(Resources.journal_0004);
            }

            var productCodes = new List<CoverageProductCode>();

            if (!police.EstCotationSpeciale)
            {
                // A coverage qualifies only if its type is Option and at least one of its
                // InsuredCoverages is of type Primary. Riders held only by other insureds are left
                // untouched.
                var avenantsAssurePrincipal =
                    police.Coverages.Where(
                        x =>
                            x.CoverageType == CoverageType.Option &&
                            x.InsuredCoverages.Any(ic => ic.InsuredType == InsuredType.Primary));

                foreach (var avenant in avenantsAssurePrincipal)
                {
                    // A null Donnees means the rider was kept, so only the codes of removed riders
                    // are collected.
                    var productCode = (await ActualiserAvenant(avenant)).Donnees;
                    if (productCode != null)
                    {
                        productCodes.Add(productCode.Value);
                    }
                }
            }

            return new ReponseService<IEnumerable<CoverageProductCode>>
            {
                EstSucces = true,
                Donnees = productCodes
            };
        }

        /// <summary>
        /// This can also be called alone for a single coverage. avenant.Policy must be an
        /// IPAPolicyEx or the cast throws. EstSucces is always true, and Donnees is non-null only
        /// when the coverage was deleted.
        /// </summary>
        public async Task<ReponseService<CoverageProductCode?>> ActualiserAvenant(Coverage avenant)
        {
            var resultat = new ReponseService<CoverageProductCode?>
            {
                EstSucces = true,
                Donnees = null
            };
            var police = (IPAPolicyEx)avenant.Policy;

            // The special-quotation check is repeated here so that direct callers also leave such
            // policies alone.
            if (!police.EstCotationSpeciale)
            {
                if (!_admissibiliteSoinsSante.AvenantEstAdmissible(police, avenant.ProductCode))
                {
                    // The product code is recorded in the result before the deletion is awaited.
                    resultat.Donnees = avenant.ProductCode;
                    await _serviceAvenant.SupprimerAvenant(new SupprimerAvenantRequete
                    {
                        CoverageId = avenant.CoverageId
                    });
                }
            }

            return resultat;
        }
    }
}
