/*
 * Declares how both ends of a policyholder query are assembled: the request is built from a policy
 * id, and the response from the combined policyholder information.
 */
using IIPAPreneurMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurMorale;
using IIPAPreneurPhysique = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurPhysique;
using IIPAClient = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoClient;
using IIPAPersonneMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPersonneMorale;
using IIPAPreneurs = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurs;
using FendeVan.Clients.Quanedor.Core.Models;
using IIPARequettePreneurs = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete.IObtenirPreneursRequete;
using IIPAReponsePreneurs = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse.IObtenirPreneursReponse;

namespace VALVIVIO.IPA.Service.Client.Interface.Assembleur
{
    /// <summary>
    /// Classe commune pour assemblage des preneurs.
    /// </summary>
    public interface IPreneurs
    {
        /// <summary>
        /// The IInfoPreneurs passed in holds separate lists of legal-person and natural-person
        /// policyholders, and the response exposes it through its InfoPreneur property.
        /// </summary>
        IIPAReponsePreneurs AssemblerObtenirPreneursReponse(IIPAPreneurs infoPreneur);
        /// <summary>
        /// A policy id is all the request needs, since IObtenirPreneursRequete carries only
        /// PoliceId.
        /// </summary>
        IIPARequettePreneurs AssemblerObtenirPreneurRequete(int policeId);
    }
}
