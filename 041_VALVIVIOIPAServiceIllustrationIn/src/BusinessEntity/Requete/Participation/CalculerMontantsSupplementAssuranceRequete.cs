/*
 * Input for an amount calculation, made of the policy, a new value and the field it targets.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public class CalculerMontantsSupplementAssuranceRequete
    {
        public IPAPolicyEx Police { get; set; }
        /// <summary>
        /// Typed as object, so its meaning depends on NomChamps.
        /// </summary>
        public object Valeur { get; set; }
        public ChampMiseAJourParticipation NomChamps { get; set; }
    }
}
