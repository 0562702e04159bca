/*
 * Gets and updates a representative's contact details by forwarding each call unchanged to the
 * business-component service given to the constructor. It adds no validation or mapping, so
 * results and exceptions come straight from that service.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
	public class CoordonneesRepresentant : Interface.BusinessWorkflow.ICoordonneesRepresentant
	{
		private readonly Interface.BusinessComponent.ICoordonneesRepresentant serviceCoordonneesRepresentant;
		public CoordonneesRepresentant(Interface.BusinessComponent.ICoordonneesRepresentant serviceCoordonneesRepresentant)
		{
			this.serviceCoordonneesRepresentant = serviceCoordonneesRepresentant;
		}
		
		/// <summary>
		/// Awaits the service lookup for the agent named in the request and returns its result as
		/// is.
		/// </summary>
		public async Task<Interface.BusinessEntity.ICoordonneesRepresentant> ObtenirCoordonneesRepresentant(IObtenirBusinessCardParAgentIdRequete requete)
		{
			return await serviceCoordonneesRepresentant.ObtenirCoordonneesRepresentant(requete);
		}
		/// <summary>
		/// The service's response wrapper, including any failure it reports, reaches the caller
		/// unchanged.
		/// </summary>
		public async Task<ReponseService<Interface.BusinessEntity.ICoordonneesRepresentant>> ModifierCoordonneesRepresentant(Interface.BusinessEntity.ICoordonneesRepresentant representant)
		{
			return await serviceCoordonneesRepresentant.ModifierCoordonneesRepresentant(representant);
		}
	}
}
