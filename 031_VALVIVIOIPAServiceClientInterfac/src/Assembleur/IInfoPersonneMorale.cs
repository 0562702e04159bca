using IIPAPersonneMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPersonneMorale;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Client.Interface.Assembleur
{
    /// <summary>
    /// Interface de contrat pour assembleur d'entités de personne morale.
    /// </summary>
    public interface IInfoPersonneMorale
    {
        /// <summary>
        /// Builds a company entity from an IPAEntreprise model; the entity interface shares this
        /// interface's name, hence the IIPAPersonneMorale alias.
        /// </summary>
        IIPAPersonneMorale AssemblerIPAPersonneMorale(IPAEntreprise ipaPersonneMorale);
    }
}
