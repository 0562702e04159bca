/*
 * Declares a two-way mapping between the Insured database model and the client business entity,
 * one method per direction.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Core.Models;
using IIPAClient = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoClient;

namespace VALVIVIO.IPA.Service.Client.Interface.Assembleur
{
    public interface IInfoClient
    {
        IIPAClient AssemblerInsured(Insured entityInsured);

        Insured ExtraireInsured(IIPAClient client);
    }
}
