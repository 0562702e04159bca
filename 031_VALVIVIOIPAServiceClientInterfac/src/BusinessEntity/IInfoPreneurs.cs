using System.Collections.Generic;
using IPAPreneurMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurMorale;
using IPAPreneurPhysique = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurPhysique;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity
{
    /// <summary>
    /// Interface de contrat d'entité de preneurs.
    /// </summary>
    public interface IInfoPreneurs
    {
        /// <summary>
        /// Liste de preneurs morales.
        /// </summary>
        IEnumerable<IPAPreneurMorale> ListeInfoPreneursMorales { get; set; }

        /// <summary>
        /// Liste de preneurs physiques.
        /// </summary>
        IEnumerable<IPAPreneurPhysique> ListeInfoPreneursPhysiques { get; set; }
    }
}
