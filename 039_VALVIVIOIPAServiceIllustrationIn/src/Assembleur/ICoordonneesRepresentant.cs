/*
 * Declares a two-way mapping between a business-card record and the representant contact entity;
 * the reverse direction takes an existing business card along with the entity and returns a
 * business card.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Interface.Assembleur
{
    public interface ICoordonneesRepresentant
    {
        BusinessEntity.ICoordonneesRepresentant AssemblerCoordonneesRepresentant(IPABusinessCardEx businessCard);

        IPABusinessCardEx AssemblerCoordonneesRepresentantVersBusinessCard(BusinessEntity.ICoordonneesRepresentant representant, IPABusinessCardEx businessCard);
    }
}
