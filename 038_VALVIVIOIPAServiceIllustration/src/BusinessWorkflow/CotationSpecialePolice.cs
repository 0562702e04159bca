/*
 * Reads and updates a policy's special quotations by forwarding each request to the
 * business-component service given to the constructor. Nothing is checked or transformed here, so
 * the service's response wrapper and any exception reach the caller directly.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
	public class CotationSpecialePolice : Interface.BusinessWorkflow.ICotationSpecialePolice
	{
		private readonly Interface.BusinessComponent.ICotationSpecialePolice serviceCotationSpecialePolice;

		public CotationSpecialePolice(Interface.BusinessComponent.ICotationSpecialePolice serviceCotationSpecialePolice)
		{
			this.serviceCotationSpecialePolice = serviceCotationSpecialePolice;
		}
		public async Task<ReponseService> ModifierCotationSpecialePolice(IModifierCotationSpecialePoliceRequete requete)
		{
			// The request passes through untouched to the component's update method.
			return await serviceCotationSpecialePolice.ModifierCotationSpecialPolice(requete);
		}
		public async Task<ReponseService<IObtenirCotationSpecialePoliceReponse>> ObtenirCotationsSpecialesPolice(IObtenirCotationSpecialePoliceRequete requete)
		{
			// The service's wrapped response is returned as is.
			return await serviceCotationSpecialePolice.ObtenirCotationSpecialePolice(requete);
		}
	}
}
