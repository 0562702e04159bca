/*
 * Copies the preneur flag, identifier, name and name type of a stored IPAEntreprise into a new
 * InfoPersonneMorale business entity. PersonneMorale.ObtenirPersonneMorales calls it once for each
 * legal entity attached to a policy.
 */
using VALVIVIO.IPA.Service.Client.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Client.Assembleur
{
    public class InfoPersonneMorale : Interface.Assembleur.IInfoPersonneMorale
    {
        public IInfoPersonneMorale AssemblerIPAPersonneMorale(IPAEntreprise ipaPersonneMorale)
        {
            return new BusinessEntity.InfoPersonneMorale
            {
                EstPreneur = ipaPersonneMorale.IPA_EstPreneur,
                PersonneMoraleId = ipaPersonneMorale.IPA_EntrepriseId,
                RaisonSocialeNom = ipaPersonneMorale.IPA_RaisonSocialeNom,
                TypeRaisonSociale = ipaPersonneMorale.IPA_TypeRaisonSociale
            };
        }
    }
}
