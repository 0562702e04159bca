/*
 * Savings data for a policy: deposit mode, optional specified amount and duration, fund value and
 * duration, tax and transit rates, return rates, and inclusion flags.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class ObtenirEpargneReponse : Interface.BusinessEntity.Reponse.IObtenirEpargneReponse
    {
        public int EpargneId { get; set; }

        public ModeDepot ModeDepot { get; set; }

        /// <summary>
        /// The nullable amount, duration and fund fields stay null when not set.
        /// </summary>
        public decimal? MontantSpecifie { get; set; }

        public int? DureeDepot { get; set; }

        public decimal? ValeurFonds { get; set; }

        public int? DureeFonds { get; set; }

        public decimal TauxImpot { get; set; }

        public decimal TauxCompteTransitoire { get; set; }

        public bool ContientVersementForfaitaireOuRetrait { get; set; }

        public bool ContientDepotParPeriode { get; set; }

        public decimal TauxRendementInitial { get; set; }
        /// <summary>
        /// Nullable, unlike the initial rate, so a final rate may be missing while
        /// TauxRendementDuree still holds an int.
        /// </summary>
        public decimal? TauxRendementFinal { get; set; }

        public int TauxRendementDuree { get; set; }

        /// <summary>
        /// Three independent flags; none depends on another here.
        /// </summary>
        public bool InclureVersements { get; set; }

        public bool InclureRetraits { get; set; }

        public bool CalculerRetraitNet { get; set; }
    }
}
