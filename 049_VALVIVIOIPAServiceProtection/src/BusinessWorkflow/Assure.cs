/*
 * Forwards requests to change an insured person to the business component and hands back its
 * service response.
 */
namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    using System;
    using System.Threading.Tasks;
    using Interface.BusinessEntity.Requete;
    using FendeVan.Clients.Quanedor.Core.Types.Services;

    public class Assure : Interface.BusinessWorkflow.IAssure
    {
        private readonly Interface.BusinessComponent.IAssure assureBC;
        public Assure(Interface.BusinessComponent.IAssure assureBC)
        {
            this.assureBC = assureBC;
        }

        public async Task<ReponseService> ModifierAssure(IModifierAssureRequete requete)
        {
            // Adds no logic of its own, so any validation or exception comes from the business
            // component.
            return await assureBC.ModifierAssure(requete);
        }
    }
}
