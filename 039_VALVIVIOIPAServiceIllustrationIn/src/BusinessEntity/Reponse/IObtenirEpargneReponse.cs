/*
 * Full state of one savings record as returned by IEpargne.ObtenirEpargne: a ModeDepot, optional
 * amounts and durations, tax, transit and return rates, and boolean switches. Most of these
 * properties have a member of the same name in ChampMiseAJourEpargne.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    public interface IObtenirEpargneReponse
    {
        int EpargneId { get; set; }
        ModeDepot ModeDepot { get; set; }
        /// <summary>
        /// The nullable amounts, durations and final rate may be absent, while TauxImpot,
        /// TauxCompteTransitoire and TauxRendementInitial always hold a value.
        /// </summary>
        decimal? MontantSpecifie { get; set; }
        int? DureeDepot { get; set; }
        decimal? ValeurFonds { get; set; }
        int? DureeFonds { get; set; }
        decimal TauxImpot { get; set; }
        decimal TauxCompteTransitoire { get; set; }
        bool ContientVersementForfaitaireOuRetrait { get; set; }
        bool ContientDepotParPeriode { get; set; }
        decimal TauxRendementInitial { get; set; }
        decimal? TauxRendementFinal { get; set; }
        int TauxRendementDuree { get; set; }
        bool InclureVersements { get; set; }
        bool InclureRetraits { get; set; }
        bool CalculerRetraitNet { get; set; }
    }
}
