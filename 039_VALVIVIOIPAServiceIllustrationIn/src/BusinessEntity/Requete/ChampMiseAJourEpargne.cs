namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Savings field targeted by an update; Vide, zero, stands for no field.
    /// </summary>
    public enum ChampMiseAJourEpargne
    {
        Vide = 0,
        ModeDepot,
        MontantSpecifie,
        DureeDepot,
        ValeurFonds,
        DureeFonds,
        TauxImpot,
        TauxCompteTransitoire,
        TauxRendementInitial,
        TauxRendementInitialDuree,
        TauxRendementFinal,
        InclureVersements,
        InclureRetraits,
        CalculerRetraitNet,
        CodeModeleFondsUniversel,
        DureeModeleFondsUniversel,
        TauxRendementDuree,
        // The names the web's AssembleurRequete gives the deposit fields: the amount, the period and
        // the deposit mode (sent as Echelon).
        Montant = MontantSpecifie,
        Periode = DureeDepot,
        Echelon = ModeDepot
    }
}
