/*
 * Declares calculation methods that each take decimal arguments and return a single decimal. The
 * interface holds no state, so every value an implementation uses arrives as an argument. Many
 * methods take other methods' results as arguments: T1 takes two parts, T1PartieA takes two parts,
 * and ValeurRachatBAL takes two parts. The caller must therefore compute these parts first and
 * pass them in, because nothing here enforces that order.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent
{
    public interface IFormulesGlobale
    {
		decimal AjustementTentative (decimal changementDirection, decimal derniereBorneSuperieure, decimal derniereBorneInferieure);
		decimal BALDividendeNetEclipseT1Duree1 (decimal dividendeNetEclipseT1, decimal taux, decimal valeurUniteTaux);
		/// <summary>
		/// Takes the same three inputs as BALDividendeNetEclipseT1Duree1 plus a bal argument, so
		/// the caller supplies the current bal on each call.
		/// </summary>
		decimal BAL (decimal bal, decimal dividendeNetEclipseT1, decimal taux, decimal valeurUniteTaux);
		decimal BeneficePayableAuDeces (decimal montantAssurance, decimal participationsCapitalisees, decimal bal, decimal t1);
		decimal ProblemeEclipse (decimal participationsAnnuelles, decimal bal, decimal tauxDeValeurRachatBAL, decimal valeurUniteTaux, decimal participationsCapitalisees);
		decimal IndicateurRachatBALC1 (decimal supplementAssurance, decimal bal, decimal participationsCapitalisees, decimal tauxCoutT1, decimal valeurUniteTaux, decimal primePayeeParParticipationsTotale);
		decimal IndicateurRachatBALC2 (decimal supplementAssurance, decimal bal, decimal participationsCapitalisees);
		/// <summary>
		/// CBRApresParticipations and CBRAvantParticipations each take the other's result as an
		/// argument. A caller needs one value already in hand to start with, and must then
		/// alternate between them in a fixed order.
		/// </summary>
		decimal CBRApresParticipations (decimal cBRAvantParticipations, decimal dispositionSurParticipations, decimal partieImposableDesParticipations);
		decimal CBRAvantParticipations (decimal cBRApresParticipations, decimal primeDeBasePourCBRPAR, decimal cNAPPAR);
		/// <summary>
		/// The parameter CBRTotal has the same name as the method, so inside an implementation that
		/// simple name refers to the argument.
		/// </summary>
		decimal CBRTotal (decimal CBRTotal, decimal primeDeBasePourCBRTotale, decimal CNAPTotal);
		decimal DividendeNetEclipseT1 (decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale, decimal tauxCoutT1, decimal valeurUniteTaux, decimal t1);
		/// <summary>
		/// MNARPARDureeUn and MNARPARDureeAutreQueUn share montantAssuranceFiscalite, valBAL and
		/// reserveTheoriqueTotalePAR, but differ in one argument: supplementAssurance here and
		/// valT1 there. The caller picks which one to call.
		/// </summary>
		decimal MNARPARDureeUn (decimal montantAssuranceFiscalite, decimal valBAL, decimal supplementAssurance, decimal reserveTheoriqueTotalePAR);
		decimal MNARPARDureeAutreQueUn (decimal montantAssuranceFiscalite, decimal valBAL, decimal valT1, decimal reserveTheoriqueTotalePAR);
		decimal NouveauDepot (decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale);
		decimal ParticipationsAnnuelles (decimal tauxDividende, decimal valeurUniteTaux, decimal montantAssurance, decimal tauxDividendeBAL, decimal bal, decimal tauxDeValeurRachatBal);
		/// <summary>
		/// Takes an existing participationsCapitalisees argument together with a nouveauDepot
		/// argument, the value NouveauDepot returns.
		/// </summary>
		decimal ParticipationsCapitalisees (decimal participationsCapitalisees, decimal nouveauDepot, decimal interetSurParticipationsCapitalisees);
		decimal PartieImposableAuRachat (decimal valeurRachatTotale, decimal valCBRApresParticipations, decimal valeurRachatParticipationsCapitalisees);
		/// <summary>
		/// Needs valCBRAvantParticipations, and its result is the partieImposableDesParticipations
		/// argument of CBRApresParticipations.
		/// </summary>
		decimal PartieImposableDesParticipations (decimal dispositionSurParticipations, decimal valCBRAvantParticipations);
		decimal PctDebourseCie (decimal debourseModalCieCumulAnnuel, decimal primeModaleCumulAnnuel);
		decimal PrimeDeBasePourCBRPAR (decimal primeOuvrantDroitAuxParticipations, decimal primePayeeParParticipationsTotale);
		decimal ReserveBAL (decimal valBAL, decimal valeurUnitaireFiscalite, decimal valTXR);
		decimal ReserveT1 (decimal valT1, decimal valeurUnitaireFiscalite, decimal reserveTheoriqueCouvertureT1);
		/// <summary>
		/// Combines the results of ReserveBAL and ReserveT1. Its own result is the
		/// reserveTheoriqueTotalePAR argument of both MNARPAR methods.
		/// </summary>
		decimal ReserveTheoriqueTotalePAR (decimal reserveTheoriqueCouverture, decimal reserveBAL, decimal reserveT1);
		decimal T1 (decimal partieA, decimal partieB);
		decimal T1PartieA (decimal partieC, decimal partieD);
		decimal T1PartieB (decimal supplementAssurance, decimal participationsCapitalisees, decimal bal, decimal vecteurTauxT1, decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale, decimal tauxCoutT1, decimal valeurUniteTaux);
		decimal T1PartieC (decimal montantAssuranceVieGaranti, decimal montantAssurance);
		decimal T1PartieD (decimal participationsAnnuelles, decimal primePayeeParParticipationsTotale, decimal bal, decimal tauxDeValeurRachatBAL, decimal valeurUniteTaux, decimal tauxCoutT1);
		decimal ValeurRachatBAL (decimal partieA, decimal partieB);
		decimal ValeurRachatBALPartieA (decimal tauxDeValeurRachatBAL, decimal valeurUniteTaux, decimal bal);
		decimal ValeurRachatBALPartieB (decimal dividendeNetEclipseT1, decimal tauxDeValeurRachatBAL, decimal tauxCoutBal);
		decimal ValeurRachatTotaleEnPctPrimeCumulative (decimal valeurRachatTotale, decimal primePayableClientCumulative);
		/// <summary>
		/// Takes the valeurRachatBAL argument, the value ValeurRachatBAL returns. Its result is an
		/// input of PartieImposableAuRachat and ValeurRachatTotaleEnPctPrimeCumulative.
		/// </summary>
		decimal ValeurRachatTotale (decimal valeurRachatGarantieTotale, decimal valeurRachatParticipationsCapitalisees, decimal valeurRachatBAL);
    }
}
