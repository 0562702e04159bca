/*
 * Input to the update operations. The workflow update takes only this object, while the
 * component's update, validation and recalculation methods also take the policy as a separate
 * argument.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public class MettreAJourParticipationRequete
    {
        /// <summary>
        /// Nullable, unlike IdPolice in the other requests, so it may be absent.
        /// </summary>
        public int? IdPolice { get; set; }
        public IPAPolicyEx Police { get; set; }
        public IIPAFendeVanDbContext ContexteDB { get; set; }
        public ChampMiseAJourParticipation NomChamps { get; set; }
        /// <summary>
        /// Object-typed, interpreted according to NomChamps.
        /// </summary>
        public object Valeur { get; set; }
        public bool DoitEffectuerNotification { get; set; }
    }
}
