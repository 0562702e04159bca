/*
 * Adds an optional benefit to a policy through the guarantee service, then rebuilds the list of
 * eligible benefits and pushes freshly rendered HTML to a SignalR client. The steps run in a fixed
 * order. The add call is awaited before ObtenirGaranties reads the list. The list is assembled
 * into a view model and filtered down to the added product code. It is then combined with a
 * plan-limit flag from a mediator query and rendered through a partial view. No state is kept
 * between calls beyond the injected services.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using ShortBus;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class AjouterGarantieBC : IAjouterGarantieBC
    {
        private readonly IGarantie _serviceGarantie;
        private readonly IProtectionViewModel _assembleurProtection;
        private readonly IMediator _mediator;
        private readonly IHub _hub;

        public AjouterGarantieBC(IGarantie serviceGarantie, 
            IProtectionViewModel assembleurProtection, 
            IMediator mediator, 
            IHub hub)
        {
            _serviceGarantie = serviceGarantie;
            _assembleurProtection = assembleurProtection;
            _mediator = mediator;
            _hub = hub;
        }

        public async Task AjouterGarantie(FieldChangeInputModel fieldChangeModel)
        {
            // RootCovOptionId is optional: null maps to a null root id, otherwise it must parse as
            // an int, for example "42" gives 42. A non-numeric string makes int.Parse throw before
            // the service is called.
            await _serviceGarantie.AjouterGarantie(new AjouterGarantieRequete
            {
                PoliceId = fieldChangeModel.PolicyId,
                ProductCode = fieldChangeModel.UniqueIdentifier,
                RootGarantieId = (fieldChangeModel.RootCovOptionId != null)
                        ? int.Parse(fieldChangeModel.RootCovOptionId)
                        : (int?)null,
                ClientId = fieldChangeModel.ClientId
            });
            var garantiesAdmissibles = await _serviceGarantie.ObtenirGaranties(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ObtenirGarantiesRequete { PoliceId = fieldChangeModel.PolicyId });
            var vmGarantie = _assembleurProtection.AssemblerGaranties(garantiesAdmissibles.Donnees);
            // Walks backward so that RemoveAt(i) does not shift the indexes still to visit; a
            // forward loop would skip the element after each removal. UniqueIdentifier is parsed
            // on every pass, so it must be numeric.
            for (var i = vmGarantie.OptionalBenefits.Count-1; i >= 0; i--)
            {
                // Filtre assureur secondaire.
                switch (fieldChangeModel.UniqueIdentifier)
                {
                    // For this one identifier the filter keeps two product codes, the identifier
                    // itself and 1037419009, and removes every other entry.
                    case "1037419010":
                    {
                        if (vmGarantie.OptionalBenefits[i].ProductCode != int.Parse(fieldChangeModel.UniqueIdentifier) && vmGarantie.OptionalBenefits[i].ProductCode != 1037419009)
                        {
                            vmGarantie.OptionalBenefits.RemoveAt(i);
                        }
                        break;
                    }
                    // For any other identifier only benefits whose ProductCode equals the parsed
                    // identifier survive; for example identifier "500" keeps entries with code 500
                    // and drops the rest.
                    default:
                    {
                        if (vmGarantie.OptionalBenefits[i].ProductCode != int.Parse(fieldChangeModel.UniqueIdentifier))
                        {
                            vmGarantie.OptionalBenefits.RemoveAt(i);
                        }
                        break;
                    }
                }
            }

            var planLimitsInformation = await _mediator.RequestThrowAsync(new IPAPolicyLimitQuery { PolicyId = fieldChangeModel.PolicyId });
            // The view is told the maximum is reached when either the insured limit or the
            // combined client-enterprise sum limit is hit.
            var nbMaxAssureAtteint = planLimitsInformation.Data.InsuredMaxReached || planLimitsInformation.Data.SumClientEntrepriseMaxReached;

            // The partial view receives the filtered model, the limit flag and a context whose
            // selected illustration is the policy id.
            string html = ViewHelper.RenderPartialView("PartialView", "~/Views/OptionalBenefit/_OptionalBenefits.cshtml",
               vmGarantie, 
                new System.Web.Mvc.ViewDataDictionary
                {
                    { "NbMaxAssureAtteint",  nbMaxAssureAtteint},
                    { "ContexteVue", new ContexteViewModel { IllustrationSelectionnee = fieldChangeModel.PolicyId } }
                });

            _hub.Clients.Client(null)
                .AjouterGarantie(html, int.Parse(fieldChangeModel.UniqueIdentifier));
        }
    }
}
