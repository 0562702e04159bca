using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface d'obtenir la liste des protections ayant droit au rabais
    /// </summary>
    public interface IObtenirProtectionsRabais
    {
        /// <summary>
        /// Vérifier si le rabais est désactivé manuellement
        /// </summary>
        /// <param name="policyId">Police</param>
        /// <returns>Vrai si rabais désactivé</returns>
        bool VerifierRabaisDesactive(int policyId);

        /// <summary>
        /// Récupérer la liste des protections ayant droit à un rabais
        /// </summary>
        /// <param name="plateforme">Plateforme actuelle</param>
        /// <param name="protectionPrincipales">Les protections principales de la police</param>
        /// <returns>Retourne la liste des protections ayant droit à un rabais</returns>
        IEnumerable<IProtectionRabais> ObtenirProtectionAyantDroitRabais(string plateforme, IEnumerable<BusinessEntity.Protection> protectionPrincipales, bool estCotationSpeciale);

        /// <summary>
        /// Vérifier s'il y a des protections temporaires afin de les désactiver
        /// </summary>
        /// <param name="protectionsRabais">La liste des protections admissibles au rabais</param>
        /// <returns>Retourne la liste des protections temporaires</returns>
        List<int> ListeProtectionAvecTemporaire(IEnumerable<IProtectionRabais> protectionsRabais);

        /// <summary>
        /// Récupérer les protections ayant droit au rabais et leur pourcentage
        /// </summary>
        /// <param name="protectionsRabais">Les protections ayant droit au rabais</param>
        /// <param name="listAssureProtectionTemporaire">La liste des protections temporaires</param>
        /// <returns>Retourne un dictionnaire d'assuré-protections avec le pourcentage de rabais associé</returns>
        Dictionary<int, int> ListeProtectionRabaisApplicable(IEnumerable<IProtectionRabais> protectionsRabais, List<int> listAssureProtectionTemporaire);

        /// <summary>
        /// Récupérer les protections admissibles aux rabais
        /// </summary>
        /// <param name="protectionsRabais">Les protections ayant droit au rabais</param>
        /// <param name="dictAssureProtectionRabaisApplicable">Les protections rabais ayant droit au rabais</param>
        /// <returns>Retourne une liste de protections admissibles aux rabais</returns>
        List<int> ObtenirCouverturesAvecRabais(
            IEnumerable<IProtectionRabais> protectionsRabais,
            Dictionary<int, int> dictAssureProtectionRabaisApplicable);
    }
}
